/*
 * Registers the "MainPlayerInfo" view with the GUI manager, optionally showing it at once, and
 * unregisters it by the same name; the frame's event hooks set and clear the static Instance
 * through which other code reaches it.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The local player's head-up info (view "MainPlayerInfo"); PVP unregisters it when it ends.
    /// </summary>
    class MainPlayerInfoFrame : GUIFrame
    {
        public static MainPlayerInfoFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<MainPlayerInfoFrame>("MainPlayerInfo");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("MainPlayerInfo", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MainPlayerInfo", false);
        }

        public override void RegisterEvents()
        {
            // Instance stays null until this frame's events are registered.
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }
    }
}
