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
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Pass_FindCrossGateReply, OnFindCrossGateReply);
            NetClient.Instance.Register(Cmd.Pass_ChallengeReply, OnChallengeReply);
        }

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

        /// <summary>
        /// Asks to enter the pass the player has reached; the reply names it.
        /// </summary>
        public static void SendChallenge()
        {
            NetClient.Instance.Send(Cmd.Pass_Challenge, new core.Empty());
        }

        /// <summary>
        /// The cross gate opens its map on the cell reached.
        /// </summary>
        private static void OnFindCrossGateReply(byte[] body)
        {
            PassFrame.Register();
            App.game.guiMgr.ShowFrame("Pass");
            PassFrame.Instance.SetMap(NetClient.Parse<proto.pass.FindCrossGateResponse>(body).cur_id);
        }

        /// <summary>
        /// Enters the pass's battle scene, as the pve challenge enters its map.
        /// </summary>
        private static void OnChallengeReply(byte[] body)
        {
            s_pass_info.s_pass_info_data data = s_pass_info.GetDataById(NetClient.Parse<proto.pass.ChallengeResponse>(body).pass_id);
            App.game.sceneMgr.enterScene(new PassSceneState(data.resName, App.game.sceneMgr));
        }
    }
}
