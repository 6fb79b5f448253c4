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
        /// Asks for the dig state.
        /// </summary>
        public static void SendFindDig()
        {
            NetClient.Instance.Send(Cmd.Dig_FindDig, new core.Empty());
        }
    }
}
