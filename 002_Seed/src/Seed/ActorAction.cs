using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Moves and stops an actor from the player's input.
    /// </summary>
    public class ActorAction
    {
        /// <summary>
        /// Starts the actor moving along direction (a unit vector) and turns it that way.
        /// </summary>
        public static void Move(int id, Vector3 direction, bool isAuto, bool isSend)
        {
            PlayerObject obj = ObjectContainer.GetPlayerObject(id);
            if (obj == null)
            {
                return;
            }
            GameAction action = new GameAction();
            action.tag = "run";
            action.stateId = 2;
            obj.SetGameAction(action);
            obj.Rotation = Quaternion.LookRotation(direction);
        }

        public static void StopMove(int id, Vector3 position, Quaternion rotation)
        {
            PlayerObject obj = ObjectContainer.GetPlayerObject(id);
            if (obj == null)
            {
                return;
            }
            obj.Position = position;
            GameAction action = new GameStopMoveAction(position, rotation);
            action.tag = "breath";
            obj.SetGameAction(action);
        }
    }
}
