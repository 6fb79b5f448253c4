using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The leaderboards of the ranking scene (view "RankingUI"). nowType is the leaderboard shown;
    /// the scene gives each ranked player the title of that leaderboard. Closing it goes back to
    /// the city map the player left for the ranking.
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
