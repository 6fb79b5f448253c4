/*
 * Runs the end-of-battle result screen. InitFrameInfo turns the server's reward response into
 * WinGift entries, stores the star count and builds three goal text lines from the map's goal
 * condition. ShowFrame then opens the frame and passes these values, with the win flag, to
 * BattleAccounts.Instance.Init, so InitFrameInfo has to run first. Start plays a win or loss clip
 * on the "main" AudioSource. After ShowFrame, Update counts down autoEnsure and then calls the
 * Ensure handler with "auto", which sends the leave message for the current scene type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class BattleAccountsFrame : GUIFrame
    {
        public int LotteryTimes = 0;          
		private int starNumb = 0;
		private int mineTime = 0;
		private int targetTime2 = 0;
		private int targetTime3 = 0;
		/// <summary>
		/// Set by ShowFrame and cleared when the countdown fires, so the automatic Ensure runs at
		/// most once per countdown.
		/// </summary>
		private bool showFlag = false;

		/// <summary>
		/// Filled by InitFrameInfo, with the extra reward first when there is one, and passed as a
		/// whole to BattleAccounts.Init.
		/// </summary>
		private System.Collections.Generic.List<BattleAccounts.WinGift> list = new System.Collections.Generic.List<BattleAccounts.WinGift>();

        /// <summary>
        /// The three goal lines stay empty when the map's goal condition matches neither branch in
        /// InitFrameInfo.
        /// </summary>
        private string targetStr0 = String.Empty;
		private string targetStr1 = String.Empty;
		private string targetStr2 = String.Empty;
		
		//auto chonse Ensure()
	    float autoEnsure = 10;
		
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents, so it is null whenever the frame's
        /// events are not registered.
        /// </summary>
        public static BattleAccountsFrame Instance = null;
 	    public static void Register()
        {
            App.game.guiMgr.RegisterFrame<BattleAccountsFrame>("BattleAccounts");
        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("BattleAccounts", false);
        }

        public override void RegisterEvents() 
        {
            Instance = this;

            App.game.guiMgr.RegisterEvent("BattleAccounts_Ensure", BattleAccounts_Ensure);
            App.game.guiMgr.RegisterEvent("BattleAccounts_ClickItem", BattleAccounts_ClickItem);
            App.game.guiMgr.RegisterEvent("BattleAccounts_Knife", BattleAccounts_Knife);
            App.game.guiMgr.RegisterEvent("BattleAccounts_Star", BattleAccounts_Star);
            App.game.guiMgr.RegisterEvent("BattleAccounts_Reward", BattleAccounts_Reward);
        }

        public override void UnRegisteEvents() 
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Ensure");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_ClickItem");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Knife");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Star");
            App.game.guiMgr.UnRegisterEvent("BattleAccounts_Reward");
        }

        /// <summary>
        /// Appends to list instead of replacing it. It takes the bonus item first, then each
        /// regular item in server order, and then picks the goal texts from the map's table row.
        /// </summary>
        public void InitFrameInfo(pve.RequestRewardResponse data)
		{
			starNumb = data.star;
			
			//extra
			if(data.extra != null)
			{
				BattleAccounts.WinGift winGift = new BattleAccounts.WinGift();
				winGift.itemId = data.extra.item_id;
				winGift.itemType = (int)data.extra.type;
				
				// Non-pet items are always kept. A pet is kept only when s_item_info has a row for
				// its id; otherwise it is left out of the result screen.
				if(data.extra.type != lib.ItemType.PET || (data.extra.type == lib.ItemType.PET && s_item_info.GetDataById(data.extra.item_id) != null))
				{
					winGift.bgName = CommonTools.GetPackageQualityBg(winGift.itemId);
					winGift.iconName = CommonTools.GetPackageResIconName((int)data.extra.type, data.extra.item_id);
					winGift.itemName = CommonTools.GetPackageResName((int)data.extra.type, data.extra.item_id);
					
					winGift.numb = data.extra.num;
					winGift.fragmentFlag = CommonTools.ItemIsFragment(winGift.itemId);
					// Marks this entry as the bonus reward, as opposed to the regular list entries
					// below, which get false.
					winGift.extra = true;
					list.Add(winGift);
				}
			}
			
			for(int i=0; i< data.list.Count; i++)
			{
				BattleAccounts.WinGift winGift = new BattleAccounts.WinGift();
				winGift.itemId = data.list[i].item_id;
				winGift.itemType = (int)data.list[i].type;
				
				if(data.list[i].type != lib.ItemType.PET || (data.list[i].type == lib.ItemType.PET && s_item_info.GetDataById(data.list[i].item_id) != null))
				{
					winGift.bgName = CommonTools.GetPackageQualityBg(winGift.itemId);
					winGift.iconName = CommonTools.GetPackageResIconName((int)data.list[i].type, data.list[i].item_id);
					winGift.itemName = CommonTools.GetPackageResName((int)data.list[i].type, data.list[i].item_id);
					
					winGift.numb = data.list[i].num;
					winGift.fragmentFlag = CommonTools.ItemIsFragment(winGift.itemId);
					winGift.extra = false;
					list.Add(winGift);
				}
			}
			//for pve_5
			s_pve_info.s_pve_info_data pvedata = s_pve_info.GetDataById(data.map_id);
			// The goal condition is the last comma-separated field of the map's goal string. For
			// example, "3,5,12" gives 12. A non-numeric last field makes int.Parse throw.
			int condition = int.Parse(pvedata.goal.Split(new char[]{Convert.ToChar(",")})[pvedata.goal.Split(new char[]{Convert.ToChar(",")}).Length-1]);
			if(condition == (int)PveCondition.finish_time_with_star_three || condition == (int)PveCondition.finish_time_with_star_three_and_death)
			{
				// The first line shows the elapsed map time cast to whole seconds, so 83.7 becomes
				// "83". The other two lines format the table's two time thresholds into their
				// texts.
				targetStr0 = App.game.multiLangMgr.GetText(700654, new string[]{((int)App.game.simulationMgr.SinglePveDataIns.mapTime).ToString()});
				targetStr1 = App.game.multiLangMgr.GetText(pvedata.text02, new string[]{pvedata.time01.ToString()});
				targetStr2 = App.game.multiLangMgr.GetText(pvedata.text03, new string[]{pvedata.time02.ToString()});
			}
			else if(condition == (int)PveCondition.kill_all_monsters_and_finish_time)
			{
				// The kill-all goal copies its first line from the BattleTask label when that
				// frame exists; otherwise targetStr0 stays as it was.
				if(BattleTask.Instance != null)
				{
					targetStr0 = BattleTask.Instance.baseLab.text;
				}
				targetStr1 = App.game.multiLangMgr.GetText(pvedata.text02, new string[]{pvedata.time01.ToString()});
				targetStr2 = App.game.multiLangMgr.GetText(pvedata.text03, new string[]{pvedata.time02.ToString()});
			}
        }

        /// <summary>
        /// Opens the frame before calling Init, because BattleAccounts.Instance is used right after
        /// ShowFrame. It then starts the auto-confirm countdown.
        /// </summary>
        public void ShowFrame()
        {
			App.game.guiMgr.ShowFrame("BattleAccounts");
			BattleAccounts.Instance.Init(list, MsgPVE.g_MsgPveIsWin,starNumb,targetStr0,targetStr1,targetStr2);
			if(App.game.sceneMgr.State is PveSceneState)
			{
				PveSceneState s = App.game.sceneMgr.State as PveSceneState;
				// On PVE map 1 the player time and target time objects are hidden by scaling them
				// to zero rather than by deactivating them.
				if(s.MapID == 1)
				{
					BattleAccounts.Instance.mineTimeObj.transform.localScale=Vector3.zero;
					BattleAccounts.Instance.targetTimeObj.transform.localScale=Vector3.zero;
				}
			}
			showFlag = true;
        }

		/// <summary>
		/// Chooses the leave message from the current scene state. Single-player PVE sends true and
		/// the other cases send false. Any other state sends nothing. The connecting frame is shown
		/// for a player click, but the "auto" call from Update skips it.
		/// </summary>
		void BattleAccounts_Ensure( string msg )
		{
			if(App.game.sceneMgr.State is PveSceneState)//pve
			{
				if(App.game.sceneMgr.State is PveSceneState)//pve
				{
					if((App.game.sceneMgr.State as PveSceneState).isSingle)//pve single
					{
						MsgPVE.SendLeaveRoom(true);
					}else//pve other
					{
						MsgPVE.SendLeaveRoom(false);
					}
				}
			}else if(App.game.sceneMgr.State is SamsaraSceneState)
			{
				MsgSamsara.SendLeaveRoom(false);
				
			}else if(App.game.sceneMgr.State is PassSceneState)
			{
				MsgPass.SendLeave(false);
				
			}
			if(msg.CompareTo("auto") != 0)
			{
				ConnectingFrame.StartConnect(string.Empty);
			}
		}

		/// <summary>
		/// The message is "id,index,quality". For example, "1001,2,3" shows tips for item 1001 at
		/// the position of giftObjList[2] with quality 3. Fewer than three fields, or a non-numeric
		/// field, makes this throw.
		/// </summary>
		void BattleAccounts_ClickItem( string msg )
		{
			int id = int.Parse(msg.Split(new char[]{Convert.ToChar(",")})[0]);
			int index = int.Parse(msg.Split(new char[]{Convert.ToChar(",")})[1]);
			int quality = int.Parse(msg.Split(new char[]{Convert.ToChar(",")})[2]);
			ToolTipsMgr.Instance.CreateItemTips(id, BattleAccounts.Instance.giftObjList[index].transform.position, quality);
		}

		public void ReturnVillage()
		{
			// Closes the frame before unregistering it.
			App.game.guiMgr.CloseFrame("BattleAccounts");
			UnRegister();
		}
		
		public override void Start()
        {
            base.Start();
			
			//for pve open
			stopAllActions();
			
			//add music
			AudioClip clip = null;
			// The win flag chooses between the two clips; the clip is assigned but not played
			// here.
			if(MsgPVE.g_MsgPveIsWin)
			{
				clip = Resources.Load("ui_shengli") as AudioClip;
			}
			else
			{
				clip = Resources.Load("ui_shibai") as AudioClip;
			}
			AudioSource uiSource = GameObject.Find("main").GetComponent<AudioSource>();
			uiSource.loop = false;
			uiSource.clip = clip;
			// Switching an enabled source off and on again makes Unity re-apply its enable-time
			// behaviour, such as play on awake, with the new clip. A disabled source stays
			// disabled.
			if(uiSource.enabled)
			{
				uiSource.enabled = false;
				uiSource.enabled = true;
			}
        }
		
		public override void Update()
        {
            base.Update();
			
			//auto chonse
			if(autoEnsure > 0 && showFlag)
			{
				// Counts down by real frame time. Starting from 10 at 60 fps, this takes about 600
				// frames.
				autoEnsure -= Time.deltaTime;
				
				// Once the countdown reaches zero, autoEnsure stays at or below zero, so a later
				// ShowFrame does not start a second countdown. Open tooltips are closed before the
				// automatic leave.
				if(autoEnsure <= 0.0f)
				{
					showFlag = false;
					if(ToolTipsFrame.Instance != null) ToolTipsFrame.Instance.tooltips_close("");
					
					BattleAccounts_Ensure("auto");
				}
			}
        }
		
		

		void stopAllActions()
		{
		}
		
		
		//audio
		void BattleAccounts_Knife( string msg )
		{
			// These three handlers only play menu sounds, looked up by the given key strings.
			App.game.guiMgr.PlayMenuSound("BattleAccountsKinfe");
		}
		void BattleAccounts_Star( string msg )
		{
			App.game.guiMgr.PlayMenuSound("BattleAccountsStar");
		}
		void BattleAccounts_Reward( string msg )
		{
			App.game.guiMgr.PlayMenuSound("BattleAccounts_Reward");
		}

    }
}
