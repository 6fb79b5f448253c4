using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the player's own guild.
    /// </summary>
    public class MsgMyGuild
    {
        /// <summary>
        /// Enters the player's guild.
        /// </summary>
        public static void SendEnterGroup()
        {
            NetClient.Instance.Send(Cmd.MyGuild_EnterGroup, new core.Empty());
        }
    }
}
