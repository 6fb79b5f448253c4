/*
 * Tracks one actor in the scene: its ids, its model and a cached position and rotation. Setting
 * the position writes through to the model's base transform when one exists, and the constructor
 * reads the starting position from that transform. The current action decides the state id, and a
 * stop-move action also sets the rotation. The title, navigation, AI, ground and born-effect
 * methods only log with the server id.
 */
using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A player or monster in the scene: its server id, its model and its fight values.
    /// </summary>
    public class PlayerObject
    {
        /// <summary>
        /// Key for this actor's blood bar and for every log line below.
        /// </summary>
        private int serverId;
        private int templateId;
        private int type;
        public Model model;
        public ActorData actorData = new ActorData();

        /// <summary>
        /// Stays Vector3.zero when the model or its baseModel is null at construction.
        /// </summary>
        private Vector3 position = Vector3.zero;
        private Quaternion rotation;
        private GameAction action = null;

        public PlayerObject(int serverId, int templateId, int type, Model model)
        {
            this.serverId = serverId;
            this.templateId = templateId;
            this.type = type;
            this.model = model;
            // Either may be null; then the cached position keeps its zero default.
            if (model != null && model.baseModel != null)
            {
                position = model.baseModel.transform.position;
            }
        }

        public Vector3 Position
        {
            get { return position; }
            set
            {
                // The cached value is always updated, so the getter returns what was set even when
                // there is no model to move.
                position = value;
                if (model != null && model.baseModel != null)
                {
                    model.baseModel.transform.position = value;
                }
            }
        }

        public Quaternion Rotation
        {
            get { return rotation; }
            // Only stored; nothing here applies the rotation to the model's transform.
            set { rotation = value; }
        }

        /// <summary>
        /// The state of the current action: 1 standing, 2 moving.
        /// </summary>
        public int GetCurrentStateId()
        {
            // With no action yet, the actor counts as standing (1).
            return action != null ? action.stateId : 1;
        }

        public void SetGameAction(GameAction action)
        {
            this.action = action;
            // Only a GameStopMoveAction carries a rotation; any other action leaves Rotation as it
            // was.
            GameStopMoveAction stop = action as GameStopMoveAction;
            if (stop != null)
            {
                Rotation = stop.rotation;
            }
        }

        /// <summary>
        /// Takes the monster's template values.
        /// </summary>
        public void InitData(int npcId)
        {
            // Only the template id is replaced; the fight values in actorData are left as they
            // were.
            templateId = npcId;
        }

        /// <summary>
        /// Adds the head-up blood bar of this actor.
        /// </summary>
        public void AddInfomation()
        {
            // The bar is skipped when there is no blood frame instance or no model.
            if (ActorBloodFrame.Instance != null && model != null)
            {
                ActorBloodFrame.Instance.AddActorBlood(serverId, model.baseModel, type, 1f, 0, 2.3f);
            }
        }

        public void AddTitle(int titleId, bool isShow)
        {
            Debuger.Log("title " + titleId + " for " + serverId);
        }

        public void SetNavigation()
        {
            Debuger.Log("navigation on for " + serverId);
        }

        public void EnableAI(bool enable)
        {
            Debuger.Log("AI " + (enable ? "on" : "off") + " for " + serverId);
        }

        public void FindGround()
        {
            Debuger.Log("find ground for " + serverId);
        }

        public void PlayBornEffectDelay(Vector3 pos, float delay)
        {
            Debuger.Log("born effect for " + serverId + " after " + delay);
        }
    }
}
