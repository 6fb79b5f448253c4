/*
 * Registers the GuildStatus window with the GUI manager and can show it at once. It tears the
 * window down when either the GUILD_STATUS_CLOSE event or the manager's close action for that
 * window fires. Both paths go through UnRegister, which removes the frame by the same name it was
 * registered under.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class GuildStatusFrame : GUIFrame
    {
        public static GuildStatusFrame Instance = null;

        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<GuildStatusFrame>("GuildStatus");

            // Without isopen the frame is only registered, and a later ShowFrame with the same
            // name is needed to display it.
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("GuildStatus", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GuildStatus", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("GUILD_STATUS_CLOSE", GUILD_STATUS_CLOSE);

            // The named event and the window's close action share one handler, so a close button
            // and the manager's close both unregister the frame.
            App.game.guiMgr.RegisterCloseEvent("GuildStatus", GUILD_STATUS_CLOSE);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("GUILD_STATUS_CLOSE");

            App.game.guiMgr.UnRegisterCloseEvent("GuildStatus");
        }

        public override void Start()
        {
            base.Start();
            items = new List<GuildStatusView.StatusInfo>();
        }

        public override void Update()
        {
            base.Update();
        }

        void GUILD_STATUS_CLOSE(string msg)
        {
            GuildStatusFrame.UnRegister();
        }

        List<GuildStatusView.StatusInfo> items;
    }
}
