/*
 * Binds the single-player map view "SinglePveMap" to this frame class. SinglePveMapMgr.ShowMap
 * shows it, so Register must have run first, and closing it by message or close event closes the
 * view and then unregisters it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The single-player map (view "SinglePveMap"); the caller shows it.
    /// </summary>
    class SinglePveMapFrame : GUIFrame
    {
        public static SinglePveMapFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<SinglePveMapFrame>("SinglePveMap");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("SinglePveMap", false);
        }

        public override void RegisterEvents()
        {
            // Set here and cleared in UnRegisteEvents, so other code can reach the live frame only
            // while its events are registered.
            Instance = this;
            App.game.guiMgr.RegisterEvent("SinglePveMap_Close", SinglePveMap_Close);
            App.game.guiMgr.RegisterCloseEvent("SinglePveMap", SinglePveMap_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("SinglePveMap_Close");
            App.game.guiMgr.UnRegisterCloseEvent("SinglePveMap");
        }

        private void SinglePveMap_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("SinglePveMap");
            UnRegister();
        }
    }
}
