using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The main city: its Start shows the city's function frame; leaving the city closes it.
    /// </summary>
    public class NpcSceneState : SceneState
    {
        /// <summary>
        /// The city map the player is in.
        /// </summary>
        public int MapId = 0;

        public NpcSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }

        public override void Start()
        {
            base.Start();
            MainCityFuncFrame.Register();
            App.game.guiMgr.ShowFrame("MainCityFunc", false);
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            MainCityFuncFrame.UnRegister();
        }
    }
}
