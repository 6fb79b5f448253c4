using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The leaderboards of the ranking scene (view "RankingUI"). nowType is the leaderboard shown;
    /// the scene gives each ranked player the title of that leaderboard, and the list (Ranking)
    /// shows one row a ranked player. Closing it goes back to the city map the player left for
    /// the ranking.
    /// </summary>
    class RankingUIFrame : GUIFrame
    {
        public static RankingUIFrame Instance = null;
        public ranking.RankingType nowType = ranking.RankingType.LEVEL;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<RankingUIFrame>("RankingUI");
            if (isShow)
            {
                App.game.guiMgr.ShowFrame("RankingUI", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("RankingUI", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("RankingUI_Close", RankingUI_Close);
            App.game.guiMgr.RegisterCloseEvent("RankingUI", RankingUI_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("RankingUI_Close");
            App.game.guiMgr.UnRegisterCloseEvent("RankingUI");
        }

        /// <summary>
        /// Shows the leaderboard's players in rank order, one row each: rank, name and the value
        /// ranked by; the local player's row is marked.
        /// </summary>
        public void ShowRanking(ranking.RankingModelResponse dataMsg)
        {
            Dictionary<int, RankingUIInfo.RankInfo> infoDic = new Dictionary<int, RankingUIInfo.RankInfo>();
            for (int i = 0; i < dataMsg.list.Count; i++)
            {
                RankingUIInfo.RankInfo info = new RankingUIInfo.RankInfo();
                info.uiId = i;
                info.isBase = true;
                info.level = i + 1;
                info.isMine = dataMsg.list[i].role_id == App.game.localUserData.UserID;
                info.nickName = dataMsg.list[i].nickname;
                info.value1 = dataMsg.list[i].value.ToString();
                info.value2 = string.Empty;
                infoDic.Add(i, info);
            }
            Ranking.instance.SetUI(infoDic, (int)nowType - 1, App.game.multiLangMgr.GetText("ranking_" + nowType.ToString().ToLower()), string.Empty);
        }

        private void RankingUI_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("RankingUI");
            UnRegister();
            NpcSceneState state = new NpcSceneState("maincity", App.game.sceneMgr);
            state.MapId = App.game.sceneMgr.SceneLastNpcMapId;
            App.game.sceneMgr.enterScene(state);
        }
    }
}
