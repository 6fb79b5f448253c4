/*
 * Binds the settings view "Seting" to this frame class: Register and UnRegister add and remove it,
 * and while it is registered, both its close message and its close event run one handler that
 * closes the view and then unregisters it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The settings (view "Seting"); the caller shows it.
    /// </summary>
    class SetingFrame : GUIFrame
    {
        public static SetingFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SetingFrame>("Seting");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Seting", false);
        }

        public override void RegisterEvents()
        {
            // Instance is non-null only between RegisterEvents and UnRegisteEvents.
            Instance = this;
            App.game.guiMgr.RegisterEvent("Seting_Close", Seting_Close);
            App.game.guiMgr.RegisterCloseEvent("Seting", Seting_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Seting_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Seting");
        }

        private void Seting_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Seting");
            UnRegister();
        }
    }
}
