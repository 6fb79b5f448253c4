using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Stops the actor where it is, facing the given rotation.
    /// </summary>
    public class GameStopMoveAction : GameAction
    {
        internal Vector3 position;
        internal Quaternion rotation;

        public GameStopMoveAction(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
            stateId = 1;
        }
    }
}
