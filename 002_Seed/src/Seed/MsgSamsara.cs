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
        /// Asks for the samsara tower; the reply puts the player on the floor reached.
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

        /// <summary>
        /// Enters the tower on the player's floor, with the floor and its time limit counting
        /// down on the battle name panel.
        /// </summary>
        private static void OnGetSamsaraReply(byte[] body)
        {
            proto.samsara.GetSamsaraResponse msg = NetClient.Parse<proto.samsara.GetSamsaraResponse>(body);
            s_samsara_tower_floor.s_samsara_tower_floor_data floor = s_samsara_tower_floor.GetDataById(msg.floor);
            if (floor == null)
            {
                return;
            }
            SamsaraSceneState state = new SamsaraSceneState(SamsaraSceneState.MapName, App.game.sceneMgr);
            state.floorCurrent = msg.floor;
            state.floorReward = msg.floor_reward;
            state.floorLastHp = msg.last_hp;
            App.game.sceneMgr.enterScene(state);
            BattleNameFrame.NowFloor = msg.floor;
            BattleNameFrame.Register();
            BattleNameFrame.Instance.BattleTime = floor.timeLimit;
        }
    }
}
