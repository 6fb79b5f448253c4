using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The popup that shows a change of fight power (view "FightTip"); the caller shows it.
    /// </summary>
    class FightTipFrame : GUIFrame
    {
        public static FightTipFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<FightTipFrame>("FightTip");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("FightTip", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("FightTip", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("FightTip_Close", FightTip_Close);
            App.game.guiMgr.RegisterCloseEvent("FightTip", FightTip_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("FightTip_Close");
            App.game.guiMgr.UnRegisterCloseEvent("FightTip");
        }

        private void FightTip_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("FightTip");
            UnRegister();
        }

        /// <summary>
        /// Shows the fight power going from oldPower to newPower.
        /// </summary>
        public void ShowTip(int oldPower, int newPower)
        {
            Debuger.Log("FightTip " + oldPower + " -> " + newPower);
        }

        /// <summary>
        /// Which head the tip shows (2 a pet).
        /// </summary>
        public void SetHead(int headType)
        {
            Debuger.Log("FightTip head " + headType);
        }
    }
}
