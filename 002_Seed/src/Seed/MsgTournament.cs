using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the tournament.
    /// </summary>
    public class MsgTournament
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
        /// Asks for the tournament.
        /// </summary>
        public static void SendContestShow()
        {
            NetClient.Instance.Send(Cmd.Tournament_ContestShow, new core.Empty());
        }
    }
}
