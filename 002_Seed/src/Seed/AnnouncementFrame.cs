/*
 * Registers the announcement popup with the GUI manager under the view name "Announcement" and can
 * show it at once. When the frame's events are registered, it becomes Instance. Both its close
 * button and the view's close event lead to Announcement_Close, which closes the view and then
 * unregisters the frame.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The game's announcement popup (view "Announcement").
    /// </summary>
    class AnnouncementFrame : GUIFrame
    {
        public static AnnouncementFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<AnnouncementFrame>("Announcement");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("Announcement", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Announcement", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Announcement_Close", Announcement_Close);
            App.game.guiMgr.RegisterCloseEvent("Announcement", Announcement_Close);
        }

        public override void UnRegisteEvents()
        {
            // Instance is cleared with the events, so it is non-null only while the frame's events
            // are registered.
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Announcement_Close");
            App.game.guiMgr.UnRegisterCloseEvent("Announcement");
        }

        private void Announcement_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Announcement");
            UnRegister();
        }
    }
}
