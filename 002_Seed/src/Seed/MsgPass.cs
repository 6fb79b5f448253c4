using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the pass (cross gate) maps.
    /// </summary>
    public class MsgPass
    {
        /// <summary>
        /// Asks for the cross gate.
        /// </summary>
        public static void SendFindCrossGate()
        {
            NetClient.Instance.Send(Cmd.Pass_FindCrossGate, new core.Empty());
        }

        /// <summary>
        /// Leaves the pass map (the callers pass false).
        /// </summary>
        public static void SendLeave(bool flag)
        {
            NetClient.Instance.Send(Cmd.Pass_Leave, new proto.pass.LeaveRequest() { flag = flag });
        }
    }
}
