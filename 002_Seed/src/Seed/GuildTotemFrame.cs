/*
 * Drives the guild totem window. Start fills the illustration text from the multilingual table.
 * Clicks on the two side tabs request a battle report for our side (true) or the rival side
 * (false), unless the matching HasFetched flag is already set. The flags are public and nothing
 * here sets them, so while they stay false every click sends a new request. Closing by event or by
 * the manager's close action unregisters the frame.
 */
using UnityEngine;

namespace Seed
{
    class GuildTotemFrame : GUIFrame
    {
        public static GuildTotemFrame Instance = null;

        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<GuildTotemFrame>("GuildTotem");

            if (isopen)
            {
                App.game.guiMgr.ShowFrame("GuildTotem", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("GuildTotem", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("TOTEM_OUR_SIDE", OnOurSideClick);
            App.game.guiMgr.RegisterEvent("TOTEM_OPPOSITE_SIDE", OnOppositeSideClick);
            App.game.guiMgr.RegisterEvent("TOTEM_ILLUSTRATION", OnIllustrationClick);
            // Guild_Close is bound both to this named event and, below, to the window's close
            // action.
            App.game.guiMgr.RegisterEvent("Guild_Close", Guild_Close);

            App.game.guiMgr.RegisterCloseEvent("GuildTotem", Guild_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("TOTEM_OUR_SIDE");
            App.game.guiMgr.UnRegisterEvent("TOTEM_OPPOSITE_SIDE");
            App.game.guiMgr.UnRegisterEvent("TOTEM_ILLUSTRATION");
            App.game.guiMgr.UnRegisterEvent("Guild_Close");

            App.game.guiMgr.UnRegisterCloseEvent("GuildTotem");
        }

        public override void Start()
        {
            base.Start();
            // GuildTotemView.Instance must exist before Start runs, because the text is written to
            // it directly.
            GuildTotemView.Instance.UpdateIllustration(App.game.multiLangMgr.GetText(700631));
        }

        void OnOurSideClick(string msg)
        {
            // The true argument selects our own side's report; the rival handler passes false.
            if (!HasFetchedTeamInfo)
            {
                MsgGuildBattle.SendBattleReport(true);
            }
        }

        void OnOppositeSideClick(string msg)
        {
            if (!HasFetchedRivalInfo)
            {
                MsgGuildBattle.SendBattleReport(false);
            }
        }
        void OnIllustrationClick(string msg)
        {
        }

        void Guild_Close(string msg)
        {
            GuildTotemFrame.UnRegister();
        }

        public bool HasFetchedTeamInfo = false;
        public bool HasFetchedRivalInfo = false;
    }
}
