/*
 * Registers the "MyGuild" frame with the GUI manager and, while it is registered, routes both its
 * "MyGuild_Close" button event and the manager's close event to one handler. Instance points to
 * the live frame between RegisterEvents and UnRegisteEvents.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The player's guild (view "MyGuild"); the caller shows it.
    /// </summary>
    class MyGuildFrame : GUIFrame
    {
        public static MyGuildFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<MyGuildFrame>("MyGuild");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MyGuild", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("MyGuild_Close", MyGuild_Close);
            App.game.guiMgr.RegisterCloseEvent("MyGuild", MyGuild_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MyGuild_Close");
            App.game.guiMgr.UnRegisterCloseEvent("MyGuild");
        }

        /// <summary>
        /// Either close path runs this: it closes the frame first, then unregisters it, so the view
        /// is unregistered after each close.
        /// </summary>
        private void MyGuild_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("MyGuild");
            UnRegister();
        }
    }
}
