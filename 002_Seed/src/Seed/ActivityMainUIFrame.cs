/*
 * Registers the "ActivityMainUI" view with guiMgr and can show it at once. Instance holds the live
 * frame only between RegisterEvents and UnRegisteEvents, and is null before and after.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The battle head-up display of the activity maps (view "ActivityMainUI").
    /// </summary>
    class ActivityMainUIFrame : GUIFrame
    {
        public static ActivityMainUIFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<ActivityMainUIFrame>("ActivityMainUI");
            if (isShow)
            {
                // Shown only when the caller asks; otherwise it is only registered.
                App.game.guiMgr.ShowFrame("ActivityMainUI", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ActivityMainUI", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
        }
    }
}
