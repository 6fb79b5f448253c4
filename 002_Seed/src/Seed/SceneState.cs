using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// One scene of the game. SceneMgr.enterScene calls PreloadRes, RegisterRes, Start and
    /// LoadingFinish in that order, Update every frame, and UnRegisterRes when the next scene is
    /// entered.
    /// </summary>
    public class SceneState
    {
        public string sceneName;

        /// <summary>
        /// The battle scene id of the current map; the battle states set it in Start.
        /// </summary>
        public int BattleSceneID = 0;

        /// <summary>
        /// The states reach their manager through App.game.sceneMgr, so mgr is not kept.
        /// </summary>
        public SceneState(string name, SceneMgr mgr)
        {
            sceneName = name;
        }

        internal void Enter()
        {
            PreloadRes();
            RegisterRes();
            Start();
            LoadingFinish();
        }

        protected virtual void PreloadRes()
        {
        }

        public virtual void RegisterRes()
        {
        }

        public virtual void UnRegisterRes()
        {
        }

        public virtual void Start()
        {
            Debuger.Log("scene start " + sceneName);
        }

        public virtual void Update()
        {
        }

        public virtual void LoadingFinish()
        {
        }
    }
}
