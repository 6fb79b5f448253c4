/*
 * Runs the recharge-activity window. It turns the server's ActivityShowResponse into tag, briefing
 * and reward view models for RechargeActivity, and sends tag, receive and banner clicks back to
 * the server. SetUIInfo takes in server data, and GetTagUI stores the type and id of the shown
 * activity; GetBriefingUI, GetGiftUI and later requests all use those values. Update drives the
 * end-time countdown, and the online award listener refreshes the window when its timer ends. The
 * growth fund popup checks the player's VIP level and blue diamonds before it is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace Seed
{
	internal class ActivityFrame : GUIFrame
	{
		public static ActivityFrame Instance = null;

        /// <summary>
        /// Set when ShowGrowthFundPop had to request VIP data because the player's level was below
        /// the required one.
        /// </summary>
        public bool isFindVip = false; 

        private int activityType; //当前活动类型
        private int activityId;   //当前活动ID
		/// <summary>
		/// Sum of the number field over all subjects from the last GetTagUI; CloseDialog turns it
		/// into the menu badge value.
		/// </summary>
		private int canReceiveNumb;
        /// <summary>
        /// Passed to SetRewardInfo; UpdateUI clears it for one refresh, and SetUIInfo sets it back
        /// to true afterwards.
        /// </summary>
        private bool resetRewardPos = true;
        /// <summary>
        /// True while an end time is being counted down; GetBriefingUI sets it, and UpdateCountdown
        /// clears it once the end time has passed.
        /// </summary>
        private bool countdownFlag = false; 
        /// <summary>
        /// End time of the current timed activity, read by UpdateCountdown.
        /// </summary>
        private DateTime objTime; 
		
		public static void Register()
		{
			App.game.guiMgr.RegisterFrame<ActivityFrame>("Activity");
		}
		
		public static void UnRegister()
		{
			App.game.guiMgr.UnRegisterFrame("Activity");
		}
		
		public override void RegisterEvents()
		{
			Instance = this;
			App.game.guiMgr.RegisterEvent("Activity_ClickBg", Activity_ClickBg);
			App.game.guiMgr.RegisterEvent("Activity_Close", Activity_Close);
			App.game.guiMgr.RegisterEvent("Activity_Tag", Activity_Tag);
			App.game.guiMgr.RegisterEvent("Activity_Tooltips", Activity_Tooltips);
			App.game.guiMgr.RegisterEvent("Activity_Recharge", Activity_Recharge);
			App.game.guiMgr.RegisterEvent("Activity_Purchase", Activity_Purchase);
			App.game.guiMgr.RegisterEvent("Activity_Receive", Activity_Receive);

            App.game.guiMgr.RegisterCloseEvent("Activity", Activity_Close);

			App.game.guiMgr.RegisterEvent("Activity_GF_Close", Activity_GF_Close);
			App.game.guiMgr.RegisterEvent("Activity_GF_Recharge", Activity_GF_Recharge);
			App.game.guiMgr.RegisterEvent("Activity_GF_Purchase", Activity_GF_Purchase);

            // The online award module reports its timer text through OnlineAwardTimeChanged while
            // these events are registered.
            OnlineAwardModule.Instance.RegisterListener(OnlineAwardTimeChanged);

            App.game.guiMgr.RegisterCloseEvent("Activity", Activity_GF_Close);

            // A payment sync calls UpdateUI, which asks the server again for the current
            // activity's contents.
            MsgPayment.RegisterSyncLab(UpdateUI);
		}
		
		public override void UnRegisteEvents()
		{
			Instance = null;
			App.game.guiMgr.UnRegisterEvent("Activity_ClickBg");
			App.game.guiMgr.UnRegisterEvent("Activity_Close");
			App.game.guiMgr.UnRegisterEvent("Activity_Tag");
			App.game.guiMgr.UnRegisterEvent("Activity_Tooltips");
			App.game.guiMgr.UnRegisterEvent("Activity_Recharge");
			App.game.guiMgr.UnRegisterEvent("Activity_Purchase");
			App.game.guiMgr.UnRegisterEvent("Activity_Receive");

            App.game.guiMgr.UnRegisterCloseEvent("Activity");
			
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Close");
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Recharge");
			App.game.guiMgr.UnRegisterEvent("Activity_GF_Purchase");

            OnlineAwardModule.Instance.UnregisterListener(OnlineAwardTimeChanged);

            MsgPayment.UnRegisterSyncLab(UpdateUI);
		}

	    public override void Start()
		{
			base.Start();
		}
		
		public override void Update()
		{
			base.Update();

			UpdateCountdown();
		}

		private void CloseDialog()
		{
			// Any positive count shows as 1 on the Activity menu entry, otherwise 0; e.g. tag
			// numbers of 2 and 1 give a count of 3, which sets 1.
			if (this.canReceiveNumb > 0)
			{
                App.game.localUserData.menuMgr.SetMenuInfoNum("Activity", 1);
			}
			else
			{
                App.game.localUserData.menuMgr.SetMenuInfoNum("Activity", 0);
			}

			App.game.guiMgr.CloseFrame("Activity");
			UnRegister();
		}
		
		private void Activity_Close(string msg)
		{
			CloseDialog();
		}
		
		private void Activity_ClickBg(string msg)
		{
			CloseDialog();
		}

        private void Activity_Tooltips(string msg)
        {
            // msg holds four comma-separated integers: item id, index into GiftList, item slot in
            // that gift, and tips type. E.g. "1001,2,0,5" anchors the tips for item 1001 at slot 0
            // of gift 2.
            int id = int.Parse(msg.Split(',')[0]);
            int uiId = int.Parse(msg.Split(',')[1]);
            int itemId = int.Parse(msg.Split(',')[2]);
            int type = int.Parse(msg.Split(',')[3]);

            ToolTipsMgr.Instance.CreateItemTips(id, RechargeActivity.instance.GiftList[uiId].GetComponent<RechargeActivityGift>().item[itemId].transform.position, type);
        }
		
		private void Activity_Recharge(string msg) 
		{
		    ShowGrowthFundPop();
		}

        private void ShowGrowthFundPop()
        {
            // The VIP threshold is read from config on each click. A player below it triggers a
            // VIP lookup instead of the popup.
            int vipNeed = int.Parse(SysDef.GetConfig("activity_fund_require_vip"));

            if (App.game.localUserData.Vip < vipNeed)
            {
                isFindVip = true;

                MsgProfile.FindVip();
            }
            else
            {
                ShowGrowthFundPopVIPChecked(0, true);
            }
        }

        public void ShowGrowthFundPopVIPChecked(int needExp, bool vipFlag)
        {
            // A needExp of 0 leaves the VIP shortfall line empty, and vipFlag is passed on
            // unchanged as the VIP check state. The diamond check is done here; e.g. a requirement
            // of 1000 with 600 held shows a shortfall of 400 and marks the check as failed.
            int vipNeed = int.Parse(SysDef.GetConfig("activity_fund_require_vip"));

            string txtVip1 = App.game.multiLangMgr.GetText("Activity_GF_VIP", vipNeed.ToString());
            string txtVip2 = string.Empty;

            if (needExp != 0)
            {
                txtVip2 = App.game.multiLangMgr.GetText("Activity_GF_VIP_Check", needExp.ToString());
            }

            bool boolVip = vipFlag;
            int diamondNeed = int.Parse(SysDef.GetConfig("activity_fund_require_diamond"));

            string txtDiamond1 = App.game.multiLangMgr.GetText("Activity_GF_Diamond", diamondNeed.ToString());
            string txtDiamond2 = string.Empty;

            bool boolDiamond = true;

            if (App.game.localUserData.Diaminds_Blue < diamondNeed)
            {
                txtDiamond2 = App.game.multiLangMgr.GetText("Activity_GF_Diamond_Check", (diamondNeed - App.game.localUserData.Diaminds_Blue).ToString());
                boolDiamond = false;
            }

            RechargeActivity.instance.SetGrowthFundPop(txtVip1, txtVip2, boolVip, txtDiamond1, txtDiamond2, boolDiamond); 
        }
		
		private void Activity_Purchase(string msg) 
		{
            MsgPayment.RequestFirstRechargeList();
		}
		
		private void Activity_Receive(string msg) 
		{
		    // msg is parsed as an int and sent together with the type and id of the activity
		    // currently shown.
		    MsgRechargeActivity.SendActivityButtonClick(new gift.ActivitySubject() { type = (gift.ActivityType)activityType, activity_id = activityId }, int.Parse(msg));
		}
		
		private void Activity_Banner() 
		{
		    MsgRechargeActivity.SendActivityBannerClick(new gift.ActivitySubject() { type = (gift.ActivityType)activityType, activity_id = activityId });
		}
		
		private void Activity_Tag(string msg) 
		{
		    // msg is "type,id" of the clicked tag. activityType and activityId change only once
		    // GetTagUI sees that subject marked as shown.
		    MsgRechargeActivity.SendActivityShow(new gift.ActivitySubject() { type = (gift.ActivityType)int.Parse(msg.Split(',')[0]), activity_id = int.Parse(msg.Split(',')[1])});
		}

		private void Activity_GF_Close(string msg) 
		{
            RechargeActivity.instance.ShowGrowthFundPop(false);
		}
		
		private void Activity_GF_Recharge(string msg) 
		{
		    // Sends a banner click for the current activity, then hides the growth fund popup.
		    Activity_Banner();
			
			RechargeActivity.instance.ShowGrowthFundPop(false);
		}
		
		private void Activity_GF_Purchase(string msg) 
		{
			MsgPayment.RequestFirstRechargeList();
			
			RechargeActivity.instance.ShowGrowthFundPop(false);
		}

        public void UpdateUI()
        {
            gift.ActivitySubject subject = new gift.ActivitySubject();

            subject.type = (gift.ActivityType)(activityType);
            subject.activity_id = activityId;
            // Keeps the reward list in place for this refresh only; SetUIInfo resets the flag
            // after using it.
            resetRewardPos = false; 

            MsgRechargeActivity.SendActivityShow(subject);
        }
		
		public void SetUIInfo(gift.ActivityShowResponse info)
		{
		    // Order matters here. GetTagUI sets activityType and activityId from the shown
		    // subject, and the briefing and gift builders branch on those values, so GetTagUI must
		    // run first.
		    RechargeActivity.instance.SetTagInfo(this.GetTagUI(info.subjects));
			RechargeActivity.instance.SetBriefing(this.GetBriefingUI(info.start_time, info.end_time, info.describe, info.banner_button, info.banner_number));
		    RechargeActivity.instance.SetRewardInfo(this.GetGiftUI(info.rewards), resetRewardPos); 

            resetRewardPos = true; 
		}
        
        private List<RechargeActivityUIInfo.TagInfo> GetTagUI(List<gift.ActivitySubject> subList)
        {
            // Reset here because the count is rebuilt from scratch for each response.
            this.canReceiveNumb = 0;
			
			bool showBottomTip = false;
			
            List<RechargeActivityUIInfo.TagInfo> info = new List<RechargeActivityUIInfo.TagInfo>();
		    for (int i = 0; i < subList.Count; i++)
		    {
		        RechargeActivityUIInfo.TagInfo tag = new RechargeActivityUIInfo.TagInfo();
		        // If several subjects are marked as shown, the last one wins. If none is, the
		        // previous type and id stay in place.
		        if (subList[i].show == true)
		        {
		            this.activityType = (int)subList[i].type;
		            this.activityId = subList[i].activity_id;
		            tag.isSelect = true;
		        }
		        else
		        {
		            tag.isSelect = false;
		        }
		        
		        tag.activityId = subList[i].activity_id;
		        tag.type = (int)subList[i].type;
                tag.numb = subList[i].number;
				this.canReceiveNumb += tag.numb;
                
		        tag.uiId = i;

                // Month card and online award tags use fixed localized texts; all other tags use
                // the name sent by the server.
                if (subList[i].type == gift.ActivityType.ActivityType_MonthCard)
                {
                    tag.iconName = App.game.multiLangMgr.GetText(700590);
                }
				else if(subList[i].type == gift.ActivityType.ActivityType_OnlineAward)
				{
					tag.iconName = App.game.multiLangMgr.GetText(700708);
				}
                else
                {
                    tag.iconName = subList[i].name;
                }
				
				info.Add(tag);
				
				if(subList[i].type == gift.ActivityType.ActivityType_OnlineAward)
				{
					showBottomTip = true;
				}
			}
			
			// Without an online award tag, the bottom hint of the main city's Activity entry is
			// hidden by scaling it to zero. Nothing here shows it again.
			if(showBottomTip == false)
			{
				GameObject obj = MainCityFunc.Instance.GetItemObject("Activity");
				
				if(obj != null)
				{
					obj.GetComponent<MainArea1Item>().BottomHint.transform.localScale = Vector3.zero;
				}
			}

            return info;
        }
        
        private RechargeActivityUIInfo.Briefing GetBriefingUI(int starTime, int endTime, string describe, gift.ActivityButton buttonType, int banner)
        {
            // Cleared first so that an untimed activity stops any countdown left over from one
            // shown earlier.
            this.countdownFlag = false; 

            RechargeActivityUIInfo.Briefing info = new RechargeActivityUIInfo.Briefing();
            // Types 3, 6 and 12 are shown as permanent, with content from config and no countdown.
            // Type 3 also takes its price from the fund's diamond requirement.
            if (this.activityType == 3)
            {
                info.forever = true;
                info.content = App.game.multiLangMgr.GetText(int.Parse(SysDef.GetConfig("activity_fund_content"))); ;
                info.price = int.Parse(SysDef.GetConfig("activity_fund_require_diamond"));
            }
            else if (this.activityType == 6)
            {
                info.forever = true;
                info.content = App.game.multiLangMgr.GetText(int.Parse(SysDef.GetConfig("activity_VIP_content"))); ;
            }
            else if (this.activityType == 12)
            {
                info.forever = true;
                info.content = App.game.multiLangMgr.GetText(int.Parse(SysDef.GetConfig("onlineaward_description")));
            }
            else
            {
                // Timed activities show their start and end as year, month, day and hour, and
                // count down to the end time.
                DateTime t1 = TimeMgr.FormatStamp(starTime);
                DateTime t2 = TimeMgr.FormatStamp(endTime);
                info.time = App.game.multiLangMgr.GetText("Activity_Time_Quantum", new string[] {t1.Year.ToString(),t1.Month.ToString(),t1.Day.ToString(),t1.Hour.ToString(),
                                        t2.Year.ToString(),t2.Month.ToString(),t2.Day.ToString(),t2.Hour.ToString()});
                this.objTime = t2; 
                this.countdownFlag = true; 
                info.content = describe;
            }

            switch (buttonType)
            {
                case gift.ActivityButton.ActivityButton_Purchase:
                    info.purchase = true;
                    // For type 3 the banner number is ignored, so the config price set above is
                    // kept.
                    if (this.activityType != 3)
                    {
                        info.price = banner;
                    }
                    break;
                case gift.ActivityButton.ActivityButton_Recharge:
                    info.recharge = true;
                    break;
                case gift.ActivityButton.ActivityButton_None:
                    break;
            }
			
            return info;
        }

        private void UpdateCountdown()
        {
            if (this.countdownFlag == false)
            {
                return;
            }

            string txt = string.Empty;

            if (App.game.timeMgr.NowEarlierThanIt(this.objTime) == true)
            {
                // Subtract gives now minus end, which is negative before the end, hence the
                // absolute values; e.g. 2 days, 3 hours and 10 minutes left shows 2, 3 and 10.
                TimeSpan timespan = App.game.timeMgr.DtResult.Subtract(this.objTime);
                txt = App.game.multiLangMgr.GetText("Activity_Countdown", new string[] { Mathf.Abs(timespan.Days).ToString(), Mathf.Abs(timespan.Hours).ToString(), Mathf.Abs(timespan.Minutes).ToString() });
            }
            else
            {
                // Once the end time is reached, the countdown stops and zeros are shown one last
                // time.
                this.countdownFlag = false; 
                txt = App.game.multiLangMgr.GetText("Activity_Countdown", new string[] { "0", "0", "0" });
            }

            RechargeActivity.instance.SetCountdown(txt);
        }

		private List<RechargeActivityUIInfo.GiftInfo> GetGiftUI(List<gift.ActivityShowResponse.RewardInfo> msgData)
        {
            List<RechargeActivityUIInfo.GiftInfo> info = new List<RechargeActivityUIInfo.GiftInfo>();
			// Each branch builds one GiftInfo per reward. The item array has a length fixed by
			// GiftInfo, so extra packets are ignored and unused slots are marked inactive.
			if(this.activityType == 3)
			{
				for(int i = 0; i < msgData.Count; i++)
				{
				    RechargeActivityUIInfo.GiftInfo giftInfo = new RechargeActivityUIInfo.GiftInfo();

					// For the fund, drop_packet lists drop packet ids, and each packet's string is
					// read as "type,id,count".
					s_fund_info.s_fund_info_data config = s_fund_info.GetDataById(msgData[i].id);

					giftInfo.title = App.game.multiLangMgr.GetText(config.text);
					giftInfo.uiId = i;
				    giftInfo.eventId = msgData[i].id;

					for(int j = 0; j < giftInfo.item.Length; j++)
					{
                        giftInfo.item[j] = new RechargeActivityUIInfo.ItemInfo();
                        if (config.drop_packet.Split(',').Length > j)
                        {
					        giftInfo.item[j].isActive = true;
						    
						    int dropPacketId = int.Parse(config.drop_packet.Split(',')[j]);
						    int packetType = int.Parse(s_drop_packet_info.GetDataById(dropPacketId).packet.Split(',')[0]);
						    int packetId = int.Parse(s_drop_packet_info.GetDataById(dropPacketId).packet.Split(',')[1]);
                            giftInfo.item[j].bgName = CommonTools.GetPackageQualityBg(packetId, 5);
						    giftInfo.item[j].iconName = CommonTools.GetPackageResIconName(packetType, packetId);
						    giftInfo.item[j].itemName = CommonTools.GetPackageResName(packetType, packetId);
						    giftInfo.item[j].numb = int.Parse(s_drop_packet_info.GetDataById(dropPacketId).packet.Split(',')[2]);
						    giftInfo.item[j].itemId = packetId;
						    giftInfo.item[j].itemType = packetType;
                        }
                        else
                        {
                            giftInfo.item[j].isActive = false;
                        }
					}
					
					// Button states other than these three leave all receive flags false.
					switch(msgData[i].button)
					{
					case gift.ActivityButton.ActivityButton_Receive:
						giftInfo.receive = true;
						break;
					case gift.ActivityButton.ActivityButton_TimesUp:
						giftInfo.receiveYet = true;
						break;
					case gift.ActivityButton.ActivityButton_CantReceive:
						giftInfo.cantReceive = true;
						break;
					}

				    info.Add(giftInfo);
				}
			}
			else if (this.activityType == 6)
			{
				for(int i = 0; i < msgData.Count; i++)
				{
					RechargeActivityUIInfo.GiftInfo giftInfo = new RechargeActivityUIInfo.GiftInfo();

					// For VIP rewards, the title comes from the first id in txt, and itemid lists
					// drop packet ids resolved through GetDropPacketData.
					s_vip_info.s_vip_info_data config = s_vip_info.GetDataById(msgData[i].id);

					giftInfo.title = App.game.multiLangMgr.GetText(int.Parse(config.txt.Split(',')[0]));
					giftInfo.uiId = i;
				    giftInfo.eventId = msgData[i].id;

					for (int j = 0; j < giftInfo.item.Length; j++)
					{
                        giftInfo.item[j] = new RechargeActivityUIInfo.ItemInfo();
                        if (config.itemid.Split(',').Length > j)
                        {
					        giftInfo.item[j].isActive = true;
						    
						    int dropPacketId = int.Parse(config.itemid.Split(',')[j]);
						    string dropPacketStr = CommonTools.GetDropPacketData(dropPacketId);
						    int packetType = int.Parse(dropPacketStr.Split(',')[0]);
						    int packetId = int.Parse(dropPacketStr.Split(',')[1]);
                            giftInfo.item[j].bgName = CommonTools.GetPackageQualityBg(packetId, 5);
						    giftInfo.item[j].iconName = CommonTools.GetPackageResIconName(packetType, packetId);
						    giftInfo.item[j].itemName = CommonTools.GetPackageResName(packetType, packetId);
						    giftInfo.item[j].numb = int.Parse(dropPacketStr.Split(',')[2]);
						    giftInfo.item[j].itemId = packetId;
						    giftInfo.item[j].itemType = packetType;
                        }
                        else
                        {
                            giftInfo.item[j].isActive = false;
                        }
					}
					switch(msgData[i].button)
					{
					case gift.ActivityButton.ActivityButton_Receive:
						giftInfo.receive = true;
						break;
					case gift.ActivityButton.ActivityButton_TimesUp:
						giftInfo.receiveYet = true;
						break;
					case gift.ActivityButton.ActivityButton_CantReceive:
						giftInfo.cantReceive = true;
						break;
					}
				    info.Add(giftInfo);
				}
			}
            else if (this.activityType == 12)
			{
                // num counts collected entries, which are skipped. As a result, uiId keeps the
                // server index and can have gaps.
                int num = 0;

				for(int i = 0; i < msgData.Count; i++)
				{
					if (msgData[i].button == gift.ActivityButton.ActivityButton_TimesUp)
					{
						num++;
						continue;
					}

					RechargeActivityUIInfo.GiftInfo giftInfo = new RechargeActivityUIInfo.GiftInfo();

					s_onlineaward_info.s_onlineaward_info_data config = s_onlineaward_info.GetDataById(msgData[i].id);

					giftInfo.title = App.game.multiLangMgr.GetText(int.Parse(msgData[i].describe));
					giftInfo.uiId = i;
				    giftInfo.eventId = msgData[i].id;

					for (int j = 0; j < giftInfo.item.Length; j++)
					{
                        giftInfo.item[j] = new RechargeActivityUIInfo.ItemInfo();
                        if (msgData[i].reward_packet.Count > j)
                        {
					        giftInfo.item[j].isActive = true;
						    
						    int dropPacketId = msgData[i].reward_packet[j];
						    string dropPacketStr = CommonTools.GetDropPacketData(dropPacketId);
						    int packetType = int.Parse(dropPacketStr.Split(',')[0]);
						    int packetId = int.Parse(dropPacketStr.Split(',')[1]);
                            giftInfo.item[j].bgName = CommonTools.GetPackageQualityBg(packetId, 5);
						    giftInfo.item[j].iconName = CommonTools.GetPackageResIconName(packetType, packetId);
						    giftInfo.item[j].itemName = CommonTools.GetPackageResName(packetType, packetId);
						    giftInfo.item[j].numb = int.Parse(dropPacketStr.Split(',')[2]);
						    giftInfo.item[j].itemId = packetId;
						    giftInfo.item[j].itemType = packetType;
                        }
                        else
                        {
                            giftInfo.item[j].isActive = false;
                        }
					}
					switch(msgData[i].button)
					{
					case gift.ActivityButton.ActivityButton_Receive:
						giftInfo.receive = true;
						break;
					case gift.ActivityButton.ActivityButton_TimesUp:
						giftInfo.receiveYet = true;
						break;
					case gift.ActivityButton.ActivityButton_CantReceive:
						giftInfo.cantReceive = true;
                        // The timer starts only for a not-yet-receivable entry whose index equals
                        // the skipped count, i.e. the first entry after a leading run of collected
                        // ones. E.g. the buttons TimesUp, TimesUp, CantReceive, CantReceive start
                        // it only from entry 2's button_number_2 seconds.
                        if (i == num)
                        {
                            giftInfo.leftTime = TimeMgr.ConvertSecondsToMSFormat(msgData[i].button_number_2, ":");

                            OnlineAwardModule.Instance.SetCountdownSeconds(msgData[i].button_number_2);
                            OnlineAwardModule.Instance.StartCountdown();
                        }
                        break;
					}
				    info.Add(giftInfo);
				}
			}
            else
            {
				for(int i = 0; i < msgData.Count; i++)
				{
				    RechargeActivityUIInfo.GiftInfo giftInfo = new RechargeActivityUIInfo.GiftInfo();

					giftInfo.title = msgData[i].describe;
					giftInfo.uiId = i;
				    giftInfo.eventId = msgData[i].id;

					for(int j = 0; j < giftInfo.item.Length; j++)
					{
                        giftInfo.item[j] = new RechargeActivityUIInfo.ItemInfo();
                        // Other types send reward_packet as flat triples of type, id and count;
                        // e.g. [5,1001,3,13,2002,1] fills two slots.
                        if (msgData[i].reward_packet.Count / 3 > j)
                        {
					        giftInfo.item[j].isActive = true;

					        int id = msgData[i].reward_packet[j * 3 + 1];
						    int type = msgData[i].reward_packet[j * 3 + 0];
                            giftInfo.item[j].bgName = CommonTools.GetPackageQualityBg(id, 5);
						    giftInfo.item[j].iconName = CommonTools.GetPackageResIconName(type, id);
						    giftInfo.item[j].itemName = CommonTools.GetPackageResName(type, id);
						    giftInfo.item[j].numb = msgData[i].reward_packet[j * 3 + 2];
						    giftInfo.item[j].itemId = id;
						    giftInfo.item[j].itemType = type;
                        }
                        else
                        {
                            giftInfo.item[j].isActive = false;
                        }
					}

					giftInfo.warning = string.Empty;

					switch (msgData[i].button)
					{
					case gift.ActivityButton.ActivityButton_Receive:
						giftInfo.receive = true;
						break;
					case gift.ActivityButton.ActivityButton_TimesUp:
						giftInfo.receiveYet = true;
						break;
					case gift.ActivityButton.ActivityButton_CantReceive:
						giftInfo.cantReceive = true;

						// A warning appears only when button_number_2 is non-zero. Type 2 divides
						// both numbers by 100 (e.g. 1050 becomes 10.5), while types 7 and 8 show
						// them unchanged.
						if (msgData[i].button_number_2 != 0)
						{
							if (this.activityType == 2)
							{
								giftInfo.warning = App.game.multiLangMgr.GetText("Activity_Coin_Not_Enough", new string[] { ((float)msgData[i].button_number / 100).ToString(), ((float)msgData[i].button_number_2 / 100).ToString() });
							}
							else if (this.activityType == 7)
							{
								giftInfo.warning = App.game.multiLangMgr.GetText(700592, new string[] { msgData[i].button_number.ToString(), msgData[i].button_number_2.ToString() });
							}
                            else if (this.activityType == 8)
							{
								giftInfo.warning = App.game.multiLangMgr.GetText(700591, new string[] { msgData[i].button_number.ToString(), msgData[i].button_number_2.ToString() });
							}
						}
						break;
					case gift.ActivityButton.ActivityButton_Recharge:
						giftInfo.price = msgData[i].button_number;
						giftInfo.purchase = true;
						// A number of -1 hides the purchase count.
						if(msgData[i].number == -1)
						{
							giftInfo.purchaseTimeFlag = false;
						}
						else
						{
							giftInfo.purchaseTimeFlag = true;
							giftInfo.purchaseTime = msgData[i].number.ToString();
						}
						break;
					}
				    
				    info.Add(giftInfo);
				}
			}
            return info;
        }

        #region //在线奖励

        private void OnlineAwardTimeChanged(string timeStamp)
        {
            if (RechargeActivity.instance.lblCurrentLeftTime != null)
            {
                RechargeActivity.instance.lblCurrentLeftTime.text = timeStamp;
            }
            // When the module reports its end text while the online award activity is current, a
            // show request with a null subject is sent and the label is cleared.
            if (timeStamp == OnlineAwardModule.Instance.endTimePattern && activityType == 12)
            {
                MsgRechargeActivity.SendActivityShow(null);
                RechargeActivity.instance.lblCurrentLeftTime.text = string.Empty;
            }
        }

        #endregion
	}
}
