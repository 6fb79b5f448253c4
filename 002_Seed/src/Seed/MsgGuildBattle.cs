using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the guild battle.
    /// </summary>
    public class MsgGuildBattle
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.GuildBattle_BattleEnterReply, OnBattleEnterReply);
            NetClient.Instance.Register(Cmd.GuildBattle_BattleReportReply, OnBattleReportReply);
            NetClient.Instance.Register(Cmd.GuildBattle_BattleEndReply, OnBattleEndReply);
            NetClient.Instance.Register(Cmd.GuildBattle_BattleLeaveReply, OnBattleLeaveReply);
        }

        /// <summary>
        /// In the battle: its status and the totems of both sides are shown.
        /// </summary>
        static void OnBattleEnterReply(byte[] body)
        {
            GuildStatusFrame.Register(true);
            GuildTotemFrame.Register(true);
        }

        /// <summary>
        /// A side's report arrived: that side is not asked for again.
        /// </summary>
        static void OnBattleReportReply(byte[] body)
        {
            proto.guildbattle.BattleReportResponse r = NetClient.Parse<proto.guildbattle.BattleReportResponse>(body);
            if (GuildTotemFrame.Instance == null)
            {
                return;
            }
            if (r.our_side)
            {
                GuildTotemFrame.Instance.HasFetchedTeamInfo = true;
            }
            else
            {
                GuildTotemFrame.Instance.HasFetchedRivalInfo = true;
            }
        }

        /// <summary>
        /// The battle is over (sent by the server): the reward is shown; its confirm leaves the battle.
        /// </summary>
        static void OnBattleEndReply(byte[] body)
        {
            App.game.guiMgr.RegisterFrame<GuildOnlineRewardFrame>("GuildOnlineReward");
            App.game.guiMgr.ShowFrame("GuildOnlineReward", false);
        }

        /// <summary>
        /// Out of the battle: its frames are closed.
        /// </summary>
        static void OnBattleLeaveReply(byte[] body)
        {
            App.game.guiMgr.UnRegisterFrame("GuildOnlineReward", false);
            App.game.guiMgr.UnRegisterFrame("GuildOnlineRecover", false);
            GuildTotemFrame.UnRegister();
            GuildStatusFrame.UnRegister();
        }

        /// <summary>
        /// Enters the guild battle.
        /// </summary>
        public static void SendBattleEnter()
        {
            NetClient.Instance.Send(Cmd.GuildBattle_BattleEnter, new core.Empty());
        }

        /// <summary>
        /// Leaves the guild battle.
        /// </summary>
        public static void SendBattleLeave()
        {
            NetClient.Instance.Send(Cmd.GuildBattle_BattleLeave, new core.Empty());
        }

        /// <summary>
        /// Asks for the battle report of our side, or of the rival.
        /// </summary>
        public static void SendBattleReport(bool ourSide)
        {
            NetClient.Instance.Send(Cmd.GuildBattle_BattleReport, new proto.guildbattle.BattleReportRequest() { our_side = ourSide });
        }

        /// <summary>
        /// Joins the guild challenge.
        /// </summary>
        public static void SendChallengeJoin()
        {
            NetClient.Instance.Send(Cmd.GuildBattle_ChallengeJoin, new core.Empty());
        }
    }
}
