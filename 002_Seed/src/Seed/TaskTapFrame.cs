/*
 * Binds the daily task window to the view name "WinTap", the same view name and event names
 * WingTapFrame uses; registering adds it, and a close message or close event closes the view and
 * then unregisters it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The daily task window: the tabbed window "WinTap" with the task tabs; the caller shows it.
    /// </summary>
    class TaskTapFrame : GUIFrame
    {
        public static TaskTapFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<TaskTapFrame>("WinTap");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WinTap", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WinTap_Close", WinTap_Close);
            App.game.guiMgr.RegisterCloseEvent("WinTap", WinTap_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WinTap_Close");
            App.game.guiMgr.UnRegisterCloseEvent("WinTap");
        }

        private void WinTap_Close(string msg)
        {
            // UnRegister runs after CloseFrame, so each close undoes the Register that came before
            // it.
            App.game.guiMgr.CloseFrame("WinTap");
            UnRegister();
        }
    }
}
