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
            ObjectContainer.DestroyAllPlayers();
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
        /// The server is told the scene has loaded; its reply brings the player and the map's
        /// monsters.
        /// </summary>
        public override void LoadingFinish()
        {
            base.LoadingFinish();
            MsgScene.SendLoadingSceneSuccess();
        }

        /// <summary>
        /// A monster the server puts on the map, in its group.
        /// </summary>
        public virtual void CreateMonster(long netId, int npcId, Vector3 position, int group, int hp)
        {
            PlayerObject pobj = ObjectFact.CreateMonsters(netId, npcId);
            pobj.Position = position;
            pobj.AddInfomation();
            pobj.actorData.Group = group;
            pobj.actorData.HP = pobj.actorData.HPMAX = hp;
            if (!npcGroupDic.ContainsKey(group))
            {
                npcGroupDic.Add(group, new NPCGroup());
            }
            npcGroupDic[group].playerObjects.Add((int)netId);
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
