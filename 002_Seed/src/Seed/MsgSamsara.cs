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
            NetClient.Instance.Register(Cmd.Samsara_GetSamsaraReply, OnGetSamsaraReply);
        }

        /// <summary>
        /// Asks for the samsara tower; the reply shows the tower with the player on the floor reached.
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

        private static void OnGetSamsaraReply(byte[] body)
        {
            SamsaraTowerFrame.Register();
            App.game.guiMgr.ShowFrame("SamsaraTower", false);
            SamsaraTowerFrame.Instance.Show(NetClient.Parse<proto.samsara.GetSamsaraResponse>(body));
        }

        /// <summary>
        /// Enters the tower's battle on a floor (the one tapped in the tower), with the floor and
        /// its time limit counting down on the battle name panel.
        /// </summary>
        public static void EnterFloor(int floorId, int floorReward, int lastHp)
        {
            s_samsara_tower_floor.s_samsara_tower_floor_data floor = s_samsara_tower_floor.GetDataById(floorId);
            if (floor == null)
            {
                return;
            }
            SamsaraSceneState state = new SamsaraSceneState(SamsaraSceneState.MapName, App.game.sceneMgr);
            state.floorCurrent = floorId;
            state.floorReward = floorReward;
            state.floorLastHp = lastHp;
            App.game.sceneMgr.enterScene(state);
            BattleNameFrame.NowFloor = floorId;
            BattleNameFrame.Register();
            BattleNameFrame.Instance.BattleTime = floor.timeLimit;
        }
    }
}
