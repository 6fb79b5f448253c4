/*
 * Controller of the GoogleActivity view: Register only adds it to guiMgr, so the caller shows it;
 * showing sets Instance and binds the close handler, and closing removes the view and the
 * registration.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The user centre on the google channel (view "GoogleActivity"); the caller shows it.
    /// </summary>
    class GoogleActivityFrame : GUIFrame
    {
        public static GoogleActivityFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<GoogleActivityFrame>("GoogleActivity");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GoogleActivity", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GoogleActivity_Close", GoogleActivity_Close);
            App.game.guiMgr.RegisterCloseEvent("GoogleActivity", GoogleActivity_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GoogleActivity_Close");
            App.game.guiMgr.UnRegisterCloseEvent("GoogleActivity");
        }

        private void GoogleActivity_Close(string msg)
        {
            // CloseFrame unbinds the events and clears Instance; UnRegister then only removes the
            // frame, so showing it again needs Register first.
            App.game.guiMgr.CloseFrame("GoogleActivity");
            UnRegister();
        }
    }
}
