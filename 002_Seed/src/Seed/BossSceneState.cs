using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The world boss battle. autoRevive is the player's choice to revive by itself, shown and
    /// changed on the battle player info frame.
    /// </summary>
    public class BossSceneState : BattleSceneState
    {
        public bool autoRevive = false;

        public BossSceneState(string name, SceneMgr mgr)
            : base(name, mgr)
        {
        }

        public override void UnRegisterRes()
        {
            base.UnRegisterRes();
            App.game.guiMgr.UnRegisterFrame("PlayerInfo");
        }
    }
}
