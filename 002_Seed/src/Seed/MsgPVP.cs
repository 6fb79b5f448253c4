using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of pvp.
    /// </summary>
    public class MsgPVP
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
        /// Reports that the player fell off the arena.
        /// </summary>
        public static void SendFallingOffCliff()
        {
            NetClient.Instance.Send(Cmd.Pvp_FallingOffCliff, new core.Empty());
        }

        /// <summary>
        /// Leaves the pvp room.
        /// </summary>
        public static void SendLeaveRoom()
        {
            NetClient.Instance.Send(Cmd.Pvp_LeaveRoom, new core.Empty());
        }

        /// <summary>
        /// Asks for the single pvp.
        /// </summary>
        public static void SendSinglePvp()
        {
            NetClient.Instance.Send(Cmd.Pvp_SinglePvp, new core.Empty());
        }
    }
}
