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
        /// Asks for the tournament.
        /// </summary>
        public static void SendContestShow()
        {
            NetClient.Instance.Send(Cmd.Tournament_ContestShow, new core.Empty());
        }
    }
}
