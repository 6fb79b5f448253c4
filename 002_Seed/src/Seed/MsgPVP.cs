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
            NetClient.Instance.Register(Cmd.Pvp_SinglePvpReply, OnSinglePvpReply);
            NetClient.Instance.Register(Cmd.Pvp_CupsReportReply, OnCupsReportReply);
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

        /// <summary>
        /// Enters the match's map (s_pvp_info, its scene in s_scene_list) with the player's head-up
        /// info.
        /// </summary>
        private static void OnSinglePvpReply(byte[] body)
        {
            proto.pvp.SinglePvpResponse msg = NetClient.Parse<proto.pvp.SinglePvpResponse>(body);
            s_pvp_info.s_pvp_info_data map = s_pvp_info.GetDataById(msg.map_id);
            s_scene_list.s_scene_list_data scene = map != null ? s_scene_list.GetDataById(map.scene) : null;
            if (scene == null)
            {
                return;
            }
            PvpSceneState state = new PvpSceneState(scene.scene, App.game.sceneMgr);
            state.MapID = msg.map_id;
            state.battleModel = msg.battle_model;
            App.game.sceneMgr.enterScene(state);
            MainPlayerInfoFrame.Register(true);
        }

        /// <summary>
        /// The match is over: the cups report shows the cups won or lost and the reward.
        /// </summary>
        private static void OnCupsReportReply(byte[] body)
        {
            proto.pvp.CupsReportResponse msg = NetClient.Parse<proto.pvp.CupsReportResponse>(body);
            PVPCupsReportFrame.Register();
            PVPCupsReportFrame frame = (PVPCupsReportFrame)App.game.guiMgr.getFrame("PVPCupsReport");
            frame.currentcups = msg.cups;
            frame.rewardcups = msg.reward_cups;
            App.game.guiMgr.ShowFrame("PVPCupsReport");
            frame.SetRewardDenounce(msg.denounce);
            frame.SetTotalCups(msg.cups + msg.reward_cups);
        }
    }
}
