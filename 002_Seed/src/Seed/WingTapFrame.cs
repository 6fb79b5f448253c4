/*
 * Binds the wing window to the view name "WinTap", which TaskTapFrame also uses with the same
 * event names; while it is registered, a close message or close event runs WinTap_Close, which
 * closes the view and unregisters it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The wing window: the tabbed window "WinTap" with the wing tabs; the caller shows it.
    /// </summary>
    class WingTapFrame : GUIFrame
    {
        public static WingTapFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<WingTapFrame>("WinTap");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("WinTap", false);
        }

        public override void RegisterEvents()
        {
            // Instance stays set until UnRegisteEvents clears it.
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
            App.game.guiMgr.CloseFrame("WinTap");
            UnRegister();
        }
    }
}
