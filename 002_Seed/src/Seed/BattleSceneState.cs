using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Base of the battle scenes: the map being fought on and its monster groups. Leaving the
    /// scene closes the HUD frames the battles show.
    /// </summary>
    public class BattleSceneState : SceneState
    {
        public int MapID = 0;

        /// <summary>
        /// The map's monster groups by group id.
        /// </summary>
        public Dictionary<int, NPCGroup> npcGroupDic = new Dictionary<int, NPCGroup>();

        public BattleSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }

        protected override void PreloadRes()
        {
            base.PreloadRes();
        }

        public override void RegisterRes()
        {
            base.RegisterRes();
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            npcGroupDic.Clear();
            ActorBloodFrame.UnRegister();
            BattlePlayerInfoFrame.UnRegister();
            ComboFrame.UnRegister();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The number of monsters in all groups of the map.
        /// </summary>
        public int GetNPCCount()
        {
            int count = 0;
            foreach (NPCGroup grp in npcGroupDic.Values)
            {
                count += grp.playerObjects.Count;
            }
            return count;
        }

        /// <summary>
        /// Reports that the player fell off the map; PVP sends it to the server.
        /// </summary>
        protected virtual void SendFallingOffCliff()
        {
            Debuger.Log("falling off cliff in " + sceneName);
        }
    }
}
