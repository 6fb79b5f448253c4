using System;
using ClientNet;
using UnityEngine;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of scenes.
    /// </summary>
    public class MsgScene
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Scene_LeaveCityReply, OnLeaveCityReply);
            NetClient.Instance.Register(Cmd.Scene_LoadingSceneSuccessReply, OnLoadingSceneSuccessReply);
            NetClient.Instance.Register(Cmd.Pve_LeaveRoomReply, OnLeaveBattleReply);
            NetClient.Instance.Register(Cmd.Samsara_LeaveRoomReply, OnLeaveBattleReply);
            NetClient.Instance.Register(Cmd.Pass_LeaveReply, OnLeaveBattleReply);
            NetClient.Instance.Register(Cmd.Pvp_LeaveRoomReply, OnLeaveBattleReply);
            NetClient.Instance.Register(Cmd.Boss_WorldBossExitReply, OnLeaveBattleReply);
        }

        /// <summary>
        /// A battle is left (a PVE, samsara, pass or PVP room, the world boss map): its result
        /// frames close and the main city is entered as at the start.
        /// </summary>
        private static void OnLeaveBattleReply(byte[] body)
        {
            if (BattleAccountsFrame.Instance != null)
            {
                BattleAccountsFrame.Instance.ReturnVillage();
            }
            ActivityFinishFrame.UnRegister();
            ConnectingFrame.EndConnect();
            App.game.sceneMgr.enterScene(new NpcSceneState("maincity", App.game.sceneMgr));
        }

        /// <summary>
        /// Leaves the city.
        /// </summary>
        public static void SendLeaveCity()
        {
            NetClient.Instance.Send(Cmd.Scene_LeaveCity, new core.Empty());
        }

        /// <summary>
        /// The city is left for the ranking scene (main city "rank"): the reply holds the
        /// leaderboard's players, who stand on the podium and fill the list.
        /// </summary>
        private static void OnLeaveCityReply(byte[] body)
        {
            ranking.RankingModelResponse msg = NetClient.Parse<ranking.RankingModelResponse>(body);
            RankSceneState state = App.game.sceneMgr.State as RankSceneState;
            if (state == null)
            {
                return;
            }
            state.InitData(msg);
            if (RankingUIFrame.Instance != null)
            {
                RankingUIFrame.Instance.ShowRanking(msg);
            }
        }

        /// <summary>
        /// Reports that the scene has loaded.
        /// </summary>
        public static void SendLoadingSceneSuccess()
        {
            NetClient.Instance.Send(Cmd.Scene_LoadingSceneSuccess, new core.Empty());
        }

        /// <summary>
        /// The scene is ready: the monsters of the samsara floor come into it.
        /// </summary>
        private static void OnLoadingSceneSuccessReply(byte[] body)
        {
            proto.scene.LoadingSceneSuccessResponse msg = NetClient.Parse<proto.scene.LoadingSceneSuccessResponse>(body);
            SamsaraSceneState state = App.game.sceneMgr.State as SamsaraSceneState;
            if (state == null)
            {
                return;
            }
            foreach (proto.scene.LoadingSceneSuccessResponse.Monster monster in msg.monsters)
            {
                state.CreateMonster(monster.net_id, monster.npc_id, new Vector3(monster.x, monster.y, monster.z), monster.group, monster.hp);
            }
        }
    }
}
