/*
 * Runs the battle activity list panel. Register can show the frame at once. RegisterEvents
 * connects the button and close events, and it hooks MoveFinish to the panel's movement callback,
 * so BattleActivity.Instance must already exist at that point. The Attend handler reads an
 * activity id, looks up its table row and sends the request named by the row's function string.
 * Some activities close the panel and others leave it open. Introduction fills the
 * ActivityIntroductionFrame with the activity's text and rewards.
 */
using UnityEngine;

namespace Seed
{
    class BattleActivityFrame : GUIFrame
    {
        public static BattleActivityFrame Instance = null;

        public static void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<BattleActivityFrame>("BattleActivity");
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("BattleActivity");
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleActivity", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("BattleActivity_ClickBg", BattleActivity_ClickBg);
            App.game.guiMgr.RegisterEvent("BattleActivity_Close", BattleActivity_Close);
            App.game.guiMgr.RegisterEvent("BattleActivity_Attend", BattleActivity_Attend);
            App.game.guiMgr.RegisterEvent("BattleActivity_Introduction", BattleActivity_Introduction);
            App.game.guiMgr.RegisterEvent("BattleActivity_Guide", BattleActivity_Guide);
            // Closing through the GUI manager goes through the same handler as the close button,
            // so every close path only unregisters the frame.
            App.game.guiMgr.RegisterCloseEvent("BattleActivity", this.BattleActivity_Close);

            BattleActivity.Instance.uiPanelController.finishEventCallBack = MoveFinish;
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("BattleActivity_ClickBg");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Close");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Attend");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Introduction");
            App.game.guiMgr.UnRegisterEvent("BattleActivity_Guide");
            App.game.guiMgr.UnRegisterCloseEvent("BattleActivity");
        }

        public override void Start()
        {
            base.Start();
        }
        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Runs when the panel's movement finishes. If a GUIModel child exists and its UpCount is
        /// not zero, UpCount is reset to zero.
        /// </summary>
        public void MoveFinish()
        {
            if (BattleActivity.Instance.GetComponentInChildren<GUIModel>() != null && BattleActivity.Instance.GetComponentInChildren<GUIModel>().UpCount != 0)
            {
                BattleActivity.Instance.GetComponentInChildren<GUIModel>().UpCount = 0;
            }
        }

        /// <summary>
        /// A click on the background behaves exactly like the close button.
        /// </summary>
        void BattleActivity_ClickBg(string msg)
        {
            BattleActivity_Close(msg);
        }

        void BattleActivity_Close(string msg)
        {
            UnRegister();
        }

        /// <summary>
        /// The message is a numeric activity id; int.Parse throws on anything else. An id with no
        /// table row, or a function string not listed below, does nothing.
        /// </summary>
        void BattleActivity_Attend(string msg)
        {
            int id = int.Parse(msg);
            s_battle_activities_info.s_battle_activities_info_data data = s_battle_activities_info.GetDataById(id);
            if (data != null)
            {
                // boss, pve, wanted, samsara and pass send their request and unregister the panel.
                // pvp, dig, guild_challenge, guild_pvp, pvp_biwu and boss_one send their request
                // and keep the panel open.
                switch (data.function)
                {
                    case "boss":
                        MsgBoss.SendWorldBossMapEnter();
                        UnRegister();
                        break;
                    case "pve":
                        MsgPVE.SendGetChallengeInfo();
                        UnRegister();
                        break;
                    case "pvp":
                        MsgPVP.SendSinglePvp();
                        break;
                    case "wanted":
                        MsgWanted.SendWantedListInfo();
                        UnRegister();
                        break;
                    case "samsara":
                        MsgSamsara.SendGetSamsara();
                        UnRegister();
                        break;
                    case "dig":
                        MsgDig.SendFindDig();
                        break;
                    case "pass":
                        MsgPass.SendFindCrossGate();
                        UnRegister();
                        break;
                    case "guild_challenge":
                        MsgGuildBattle.SendChallengeJoin();
                        break;
                    case "guild_pvp":
                        MsgGuildBattle.SendBattleEnter();
                        break;
                    case "pvp_biwu":
                        MsgTournament.SendContestShow();
                        break;
                    case "boss_one":
                        // The entry count comes from a config string and goes through int.Parse,
                        // so a missing or non-numeric value throws here.
                        int activityCount = int.Parse(SysDef.GetConfig("boss_oneplayer_ui_paihang_renshu"));
                        MsgExceedLimit.SendEnterLimit(activityCount, MsgExceedLimit.PersonalExceedActivityType.LimitTimeBossActivity); 
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Register must set ActivityIntroductionFrame.Instance, because the next two calls use it
        /// at once. Unknown ids open nothing.
        /// </summary>
        void BattleActivity_Introduction(string msg)
        {
            int id = int.Parse(msg);
            s_battle_activities_info.s_battle_activities_info_data data = s_battle_activities_info.GetDataById(id);
			
			if(data != null)
			{
                ActivityIntroductionFrame.Register();
                ActivityIntroductionFrame.Instance.SetActivityInfo(App.game.multiLangMgr.GetText(data.details));
				ActivityIntroductionFrame.Instance.AddItems(data.rewards);
            }
        }

        void BattleActivity_Guide(string msg)
        {

        }

    }
}
