using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of digging.
    /// </summary>
    public class MsgDig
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
        /// Asks for the dig state.
        /// </summary>
        public static void SendFindDig()
        {
            NetClient.Instance.Send(Cmd.Dig_FindDig, new core.Empty());
        }
    }
}
