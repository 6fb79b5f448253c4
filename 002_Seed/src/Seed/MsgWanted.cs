using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of wanted tasks.
    /// </summary>
    public class MsgWanted
    {
        /// <summary>
        /// Asks for the wanted list.
        /// </summary>
        public static void SendWantedListInfo()
        {
            NetClient.Instance.Send(Cmd.Wanted_WantedListInfo, new core.Empty());
        }
    }
}
