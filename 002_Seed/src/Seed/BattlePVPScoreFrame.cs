/*
 * Registers the PVP score frame and shows it at once. The frame is reachable through Instance
 * between event registration and unregistration, and its only work is a log line in Start.
 */
using UnityEngine;

namespace Seed
{
    class BattlePVPScoreFrame : GUIFrame
    {
        public static BattlePVPScoreFrame Instance = null;
        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattlePVPScoreFrame>("Battle_PVP_Score");
            App.game.guiMgr.ShowFrame("Battle_PVP_Score");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Battle_PVP_Score", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            Debuger.Log("-----------> BattlePVPScoreFrame");
        }

        public override void Update()
        {
            base.Update();
        }
    }
}
