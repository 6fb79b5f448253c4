using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the samsara tower.
    /// </summary>
    public class MsgSamsara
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
        /// Asks for the samsara tower.
        /// </summary>
        public static void SendGetSamsara()
        {
            NetClient.Instance.Send(Cmd.Samsara_GetSamsara, new core.Empty());
        }

        /// <summary>
        /// Leaves the tower room (the callers pass false).
        /// </summary>
        public static void SendLeaveRoom(bool flag)
        {
            NetClient.Instance.Send(Cmd.Samsara_LeaveRoom, new proto.samsara.LeaveRoomRequest() { flag = flag });
        }
    }
}
