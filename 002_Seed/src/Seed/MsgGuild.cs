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
        /// Asks for a page of the guild list.
        /// </summary>
        public static void FindGroupAll(int start, int count, bool refresh)
        {
            NetClient.Instance.Send(Cmd.Guild_FindGroupAll, new proto.guild.FindGroupAllRequest() { start = start, count = count, refresh = refresh });
        }
    }
}
