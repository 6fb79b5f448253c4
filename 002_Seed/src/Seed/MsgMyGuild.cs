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
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            // No reply handled yet: the handlers that open frames register here.
        }

        /// <summary>
        /// Enters the player's guild.
        /// </summary>
        public static void SendEnterGroup()
        {
            NetClient.Instance.Send(Cmd.MyGuild_EnterGroup, new core.Empty());
        }
    }
}
