/*
 * Registers the battle task frame and shows it at once. Instance is available while its events are
 * registered. CloseDialog closes the frame and then unregisters it.
 */
using UnityEngine;

namespace Seed
{
    class BattleTaskFrame : GUIFrame
    {
        public static BattleTaskFrame Instance = null;
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<BattleTaskFrame>("BattleTask");
            App.game.guiMgr.ShowFrame("BattleTask");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleTask", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }

        public void CloseDialog()
        {
			App.game.guiMgr.CloseFrame("BattleTask");
            UnRegister();
        }

		public override void Start()
        {
            base.Start();
        }
		
		public override void Update()
        {
            base.Update();
        }
    }
}
