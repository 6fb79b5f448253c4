/*
 * Registers the "NewPackage" frame with the GUI manager and, while it is registered, sends both
 * its "NewPackage_Close" button event and the manager's close event to one handler. Instance is
 * set in RegisterEvents and cleared in UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The recharge gift packages (view "NewPackage"); the caller shows it.
    /// </summary>
    class NewPackageFrame : GUIFrame
    {
        public static NewPackageFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<NewPackageFrame>("NewPackage");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("NewPackage", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("NewPackage_Close", NewPackage_Close);
            App.game.guiMgr.RegisterCloseEvent("NewPackage", NewPackage_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("NewPackage_Close");
            App.game.guiMgr.UnRegisterCloseEvent("NewPackage");
        }

        /// <summary>
        /// Both close paths end here: the frame is closed before it is unregistered, so every close
        /// also unregisters the view.
        /// </summary>
        private void NewPackage_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("NewPackage");
            UnRegister();
        }
    }
}
