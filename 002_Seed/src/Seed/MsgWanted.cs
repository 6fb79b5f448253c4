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
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            // No reply handled yet: the handlers that open frames register here.
        }

        /// <summary>
        /// Asks for the wanted list.
        /// </summary>
        public static void SendWantedListInfo()
        {
            NetClient.Instance.Send(Cmd.Wanted_WantedListInfo, new core.Empty());
        }
    }
}
