using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of pve maps.
    /// </summary>
    public class MsgPVE
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Pve_RequestRewardReply, OnRequestRewardReply);
        }

        /// <summary>
        /// Whether the last pve battle was won.
        /// </summary>
        public static bool g_MsgPveIsWin = false;
        public static pve.RequestRewardResponse lastReward = null;

        /// <summary>
        /// Asks for the challenge maps.
        /// </summary>
        public static void SendGetChallengeInfo()
        {
            NetClient.Instance.Send(Cmd.Pve_GetChallengeInfo, new core.Empty());
        }

        /// <summary>
        /// Leaves the pve room; single for a single-player map.
        /// </summary>
        public static void SendLeaveRoom(bool single)
        {
            NetClient.Instance.Send(Cmd.Pve_LeaveRoom, new pve.LeaveRoomRequest() { single = single });
        }

        /// <summary>
        /// Asks for the resource maps.
        /// </summary>
        public static void SendResourceChallenge()
        {
            NetClient.Instance.Send(Cmd.Pve_ResourceChallenge, new core.Empty());
        }

        private static void OnRequestRewardReply(byte[] body)
        {
            pve.RequestRewardResponse msg = NetClient.Parse<pve.RequestRewardResponse>(body);
            lastReward = msg;
            // Frames: BattleAccountsFrame.Instance.InitFrameInfo(msg) here.
        }
    }
}
