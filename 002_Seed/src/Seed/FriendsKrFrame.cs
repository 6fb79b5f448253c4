/*
 * Controller of the FriendsKr view: Register adds it to guiMgr and can show it at once; showing
 * sets Instance and binds its close handler, and closing drops both the view and the registration.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The friends list (view "FriendsKr").
    /// </summary>
    class FriendsKrFrame : GUIFrame
    {
        public static FriendsKrFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            // guiMgr ignores a name it already holds, so registering twice is harmless.
            App.game.guiMgr.RegisterFrame<FriendsKrFrame>("FriendsKr");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("FriendsKr", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("FriendsKr", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("FriendsKr_Close", FriendsKr_Close);
            App.game.guiMgr.RegisterCloseEvent("FriendsKr", FriendsKr_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("FriendsKr_Close");
            App.game.guiMgr.UnRegisterCloseEvent("FriendsKr");
        }

        private void FriendsKr_Close(string msg)
        {
            // CloseFrame clears Instance and unbinds the events; UnRegister then finds the view
            // gone and only removes the frame.
            App.game.guiMgr.CloseFrame("FriendsKr");
            UnRegister();
        }
    }
}
