using System;
using ClientNet;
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
    }
}
