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
            // No reply handled yet: the handlers that open frames register here.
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
