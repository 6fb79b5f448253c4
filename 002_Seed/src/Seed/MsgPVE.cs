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
            NetClient.Instance.Register(Cmd.Pve_GetChallengeInfoReply, OnGetChallengeInfoReply);
            NetClient.Instance.Register(Cmd.Pve_ResourceChallengeReply, OnResourceChallengeReply);
            NetClient.Instance.Register(Cmd.Pve_RequestRewardReply, OnRequestRewardReply);
        }

        /// <summary>
        /// Whether the last pve battle was won.
        /// </summary>
        public static bool g_MsgPveIsWin = false;

        /// <summary>
        /// Asks to enter the challenge; the reply names the map the player is put on.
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

        /// <summary>
        /// Asks to enter a resource map (s_resource_fuben_info id); the reply is the challenge's.
        /// </summary>
        public static void SendResourceEnter(int mapId)
        {
            NetClient.Instance.Send(Cmd.Pve_ResourceEnter, new pve.ResourceEnterRequest() { map_id = mapId });
        }

        /// <summary>
        /// Enters the map's battle scene with the map's goals, and starts its clock from the
        /// map's time limit.
        /// </summary>
        private static void OnGetChallengeInfoReply(byte[] body)
        {
            pve.ChallengeInfoResponse msg = NetClient.Parse<pve.ChallengeInfoResponse>(body);
            s_pve_info.s_pve_info_data data = s_pve_info.GetDataById(msg.map_id);
            if (data == null)
            {
                return;
            }
            App.game.simulationMgr.singlePveData.curMapId = msg.map_id;
            App.game.simulationMgr.singlePveData.map_type = data.type;
            PveSceneState state = new PveSceneState(data.scene, App.game.sceneMgr);
            state.MapID = msg.map_id;
            state.isSingle = msg.single;
            state.InitGoal(msg.map_id);
            App.game.sceneMgr.enterScene(state);
            BattleTimeFrame.Register();
            BattleTime.Instance.SetTime(data.limitedTime);
        }

        /// <summary>
        /// The resource maps open the resource dungeons' screen.
        /// </summary>
        private static void OnResourceChallengeReply(byte[] body)
        {
            ResourcePVEFrame.Register();
            App.game.guiMgr.ShowFrame("ResourcePVE");
            ResourcePVEFrame.Instance.SetMaps(NetClient.Parse<pve.ResourceChallengeResponse>(body));
        }

        /// <summary>
        /// The battle is over: the result screen shows the stars and rewards; a battle with no
        /// star is lost.
        /// </summary>
        private static void OnRequestRewardReply(byte[] body)
        {
            pve.RequestRewardResponse msg = NetClient.Parse<pve.RequestRewardResponse>(body);
            g_MsgPveIsWin = msg.star > 0;
            if (BattleTime.Instance != null)
            {
                App.game.simulationMgr.SinglePveDataIns.mapTime = BattleTime.Instance.usedTime;
            }
            BattleAccountsFrame.Register();
            BattleAccountsFrame frame = (BattleAccountsFrame)App.game.guiMgr.getFrame("BattleAccounts");
            frame.InitFrameInfo(msg);
            frame.ShowFrame();
        }
    }
}
