using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of guilds seen from outside.
    /// </summary>
    public class MsgGuild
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
        /// Asks for a page of the guild list.
        /// </summary>
        public static void FindGroupAll(int start, int count, bool refresh)
        {
            NetClient.Instance.Send(Cmd.Guild_FindGroupAll, new proto.guild.FindGroupAllRequest() { start = start, count = count, refresh = refresh });
        }
    }
}
