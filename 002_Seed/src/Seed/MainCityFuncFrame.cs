/*
 * Drives the main-city function bar: it turns named GUI events into menu actions and keeps several
 * on-screen countdowns and badges up to date. RegisterEvents binds the GUI events, the time
 * callbacks and the bag, task and online-award listeners to this instance, and UnRegisteEvents
 * releases them. Button clicks funnel into ClickButton, which maps a function key to a request or
 * a frame. Start rebuilds the menu and schedules the activity hint from the static
 * ActivityHintInfoList. Update and the time callbacks count down the guide arrow, the activity
 * hint and the secret-shop timer, and TimePausedEvent subtracts time that passed while timing was
 * paused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Seed
{
    class MainCityFuncFrame : GUIFrame
    {
// ----------------------定义使用变量------------------

        // 主城ui单子
        public static MainCityFuncFrame Instance = null;
        /// <summary>
        /// Minimum gap in seconds between two player-move messages sent by UserControl.
        /// </summary>
        private const float timetotalB = 0.3f;
        /// <summary>
        /// When true, the next Start asks the server for menu and battle-activity data and then
        /// clears the flag; otherwise Start rebuilds the menu from data it already has.
        /// </summary>
        public static bool NeedInit = false;

        /// <summary>
        /// True while the local player is moving or in state 2, which lets UserControl send
        /// throttled position updates.
        /// </summary>
        private bool issend = false;
        /// <summary>
        /// Held true only while Start replays the menu locally, so that MainCityFunc_NewIcon skips
        /// guide and mail handling during that rebuild.
        /// </summary>
        private bool needntguide = false;
        /// <summary>
        /// Starts at 1, above timetotalB, so the first movement update in UserControl can be sent
        /// at once.
        /// </summary>
        private float timetotal = 1f;

        /// <summary>
        /// Upcoming activity hints, with the entry at index 0 being the one shown or awaited. It is
        /// static, so it outlives this frame, and entries are removed from the front as each hint
        /// ends.
        /// </summary>
        public static List<ActivityHintInfo> ActivityHintInfoList = new List<ActivityHintInfo>();

        /// <summary>
        /// Seconds left to show the second guide arrow; set by NeedGuide and run down in Update.
        /// </summary>
        private float taskguidetime = 0f;
        /// <summary>
        /// Countdown to the end of the current activity hint; a value above 0 means the hint at
        /// index 0 is on screen.
        /// </summary>
        private float activityHintTime = 0f;

        /// <summary>
        /// Frame-time accumulator that Update uses to take one second off the secret-shop timer
        /// each time a full second has built up.
        /// </summary>
        private float needRefreshSecretShopTime = 0f;
        /// <summary>
        /// Reused for every secret-shop timer label and cleared before each build.
        /// </summary>
        private System.Text.StringBuilder serializeStr = new System.Text.StringBuilder();
// ----------------------基本方法：注册，反注册------------------

        //ui注册
        public static void Register()
        {
            // Binds the frame type to the GUI name "MainCityFunc", which the close-event calls in
            // this class also use.
            App.game.guiMgr.RegisterFrame<MainCityFuncFrame>("MainCityFunc");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("MainCityFunc", false);
        }

        // 注册按键
        public override void RegisterEvents()
        {
            // Instance must be set here because ClickButton and the other frame methods are
            // reached from outside through it.
            Instance = this;
            App.game.guiMgr.RegisterEvent("MainCityFunc_Chat", MainCityFunc_Chat);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Task", MainCityFunc_Task);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Message", MainCityFunc_Message);
            App.game.guiMgr.RegisterEvent("MainCityFunc_ClickTaskItem", OnClickTask);
            App.game.guiMgr.RegisterEvent("MainCityFunc_ClickToShow", MainCityFunc_ClickToShow);

            App.game.guiMgr.RegisterEvent("MainCityFunc_Click1", MainCityFunc_Click1);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Click2", MainCityFunc_Click2);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Click3", MainCityFunc_Click3);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Click4", MainCityFunc_Click4);
           
            App.game.guiMgr.RegisterEvent("MainCityFunc_OpenTaskUI", MainCityFunc_OpenTaskUI);
            App.game.guiMgr.RegisterEvent("MainCityFunc_NewIcon", MainCityFunc_NewIcon);
            App.game.guiMgr.RegisterEvent("MainCityFunc_CloseArea4", MainCityFunc_CloseArea4);
            App.game.guiMgr.RegisterEvent("MainCityFunc_EquipItem", MainCityFunc_EquipItem);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Equip", MainCityFunc_Equip);
            App.game.guiMgr.RegisterEvent("MainCityFunc_EquipTip", MainCityFunc_EquipTip);

            App.game.guiMgr.RegisterEvent("MainCityFunc_ActivityItem", MainCityFunc_ActivityItem);
            App.game.guiMgr.RegisterEvent("MainCityFunc_ShowItem", MainCityFunc_ShowItem);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Friend", MainCityFunc_Friend);
            App.game.guiMgr.RegisterEvent("MainCityFunc_MapItem", MainCityFunc_MapItem);
            App.game.guiMgr.RegisterEvent("MainCityFunc_FinishAni", MainCityFunc_FinishAni);

            App.game.guiMgr.RegisterEvent("MainCityFunc_TaskComplete", MainCityFunc_TaskComplete);
            App.game.guiMgr.RegisterEvent("MainCityFunc_TaskAccept", MainCityFunc_TaskAccept);
            App.game.guiMgr.RegisterEvent("MainCityFunc_TaskActive", MainCityFunc_TaskActive);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Request", MainCityFunc_Request);
            App.game.guiMgr.RegisterEvent("MainCityFunc_PetCheck", MainCityFunc_PetCheck);
            App.game.guiMgr.RegisterEvent("MainCityFunc_PetEnsure", MainCityFunc_PetEnsure);
            App.game.guiMgr.RegisterEvent("MainCityFunc_Independent", MainCityFunc_Independent);
            App.game.guiMgr.RegisterEvent("MainCityFunc_SecretShop", MainCityFunc_SecretShop);
            // BagMgr calls back into UpdateEquieTipEvent when the set of pending equipment tips
            // changes.
            BagMgr.Instance.updateEquieTipEventCallBack = new BagMgr.UpdateEquieTipEvent(UpdateEquieTipEvent);
            // TimeUpdateEvent counts the activity hint down by one on each tick and
            // TimePausedEvent catches up after a pause.
            App.game.timeMgr.RegisterTimeTrigger(TimeUpdateEvent);
            App.game.timeMgr.RegisterTimePausedEvent(TimePausedEvent);

            // The online-award countdown text is pushed into OnOnlineAwardTimeChanged.
            OnlineAwardModule.Instance.RegisterListener(OnOnlineAwardTimeChanged);
        }

        // 取消注册
        public override void UnRegisteEvents()
        {
            // Mirrors RegisterEvents and also drops the equipment tip and the auto trigger that
            // ActivityHintInit may have set for TimeTriggerEvent.
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Chat");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Task");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Message");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_ClickTaskItem");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_ClickToShow");

            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click1");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click2");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click3");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Click4");
           
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_NewIcon");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_OpenTaskUI");
            
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_CloseArea4");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_EquipItem");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Equip");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_EquipTip");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_ActivityItem");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_ShowItem");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Friend");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_MapItem");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_FinishAni");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskComplete");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskAccept");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_TaskActive");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Request");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_PetCheck");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_PetEnsure");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_Independent");
            App.game.guiMgr.UnRegisterEvent("MainCityFunc_SecretShop");

            BagMgr.Instance.ClearEquipTip();
            App.game.timeMgr.UnRegisterTimeTrigger(TimeUpdateEvent);
            App.game.timeMgr.UnRegisterTimePausedEvent(TimePausedEvent);
            // ActivityHintInit registers this trigger, so it has to be removed here or it would
            // fire after the frame is gone.
            App.game.timeMgr.UnRegisterAutoTimeTrigger(TimeTriggerEvent);

            OnlineAwardModule.Instance.UnregisterListener(OnOnlineAwardTimeChanged);
        }

// ----------------------基类重载方法------------------

        // 开始
        public override void Start()
        {
            base.Start();

            // A first entry asks the server, and the responses fill the menu. A later entry
            // rebuilds the menu from cached data and restores the online-award text at once.
            if (MainCityFuncFrame.NeedInit)
            {
                MsgProfile.SendMenuInfo(); //发送菜单信息请求
                MsgActivities.SendBattleActivities(true);
                MainCityFuncFrame.NeedInit = false;
            }
            else
            {
                // needntguide wraps ResponseMenuInfo so that any MainCityFunc_NewIcon raised
                // during the rebuild does not restart guide steps or mail lookups.
                needntguide = true;
                MsgProfile.ResponseMenuInfo(null);
                needntguide = false;
                // Makes the Activity item's bottom hint visible again at full scale and shows the
                // current online-award time left, the same way OnOnlineAwardTimeChanged does.
                GameObject activityObj = MainCityFunc.Instance.GetItemObject("Activity");
                if (activityObj != null)
                {
                    activityObj.GetComponent<MainArea1Item>().BottomHint.transform.localScale = Vector3.one;
                    activityObj.GetComponent<MainArea1Item>().BottomHint.text = OnlineAwardModule.Instance.GetLeftTime();
                }
                
            }

            GuideArrow();

            ActivityHintInit();

            // TaskMgr's task callbacks are rebound on every Start so that they point at this
            // instance.
            TaskMgr.Instance.completeTask = new TaskMgr.CompleteTask(CompleteTask);
            TaskMgr.Instance.acceptTask = new TaskMgr.AcceptTaskEvent(AcceptTaskEvent);
            TaskMgr.Instance.activeTask = new TaskMgr.ActiveTaskEvent(ActiveTaskEvent);
            PlatformHelper.SendTJPlacement("Main Menu");
        }


        /// <summary>
        /// Looks only at the head of ActivityHintInfoList. If the current time lies between its
        /// start (hour1:min1) and end (hour2:min2), the hint is shown with an empty time label,
        /// activityHintTime is set to the seconds left until the end, and a trigger is set for the
        /// next entry's start. An empty list does nothing.
        /// </summary>
        public void ActivityHintInit()
        {

            if (ActivityHintInfoList.Count > 0)
            {
                if (App.game.timeMgr.NowEarlierThanIt(ActivityHintInfoList[0].hour2.ToString(), ActivityHintInfoList[0].min2.ToString()) &&
                    App.game.timeMgr.NowLaterThanIt(ActivityHintInfoList[0].hour1.ToString(), ActivityHintInfoList[0].min1.ToString()))
                {
                    MainCityFunc.Instance.ActivityHint.SetActive(true);
                    MainCityFunc.Instance.ActivityHint_Title.text = ActivityHintInfoList[0].activityName;
                    MainCityFunc.Instance.ActivityHint_Time.text = string.Empty;

                    // The label stays empty until TimeUpdateEvent starts filling it from this
                    // countdown.
                    activityHintTime = App.game.timeMgr.CountSecondsToIt(ActivityHintInfoList[0].hour2, ActivityHintInfoList[0].min2);
                    if (ActivityHintInfoList.Count > 1)
                    {
                        // The next hint may start before this one ends; TimeTriggerEvent then
                        // drops the head and shows the next one.
                        App.game.timeMgr.RegisterAutoTimeTrigger(ActivityHintInfoList[1].hour1, ActivityHintInfoList[1].min1, TimeTriggerEvent, string.Empty);
                    }
                }
                else
                {
                    // Outside the window, the head is not shown yet and a trigger is set for its
                    // own start. When the trigger fires, TimeTriggerEvent re-evaluates it.
                    App.game.timeMgr.RegisterAutoTimeTrigger(ActivityHintInfoList[0].hour1, ActivityHintInfoList[0].min1, TimeTriggerEvent, string.Empty);
                }
            }
        }


        /// <summary>
        /// Subtracts the paused span from each countdown that is running, so the hint, the pet free
        /// time and the secret shop match wall-clock time after a pause. A countdown already at 0
        /// or below is left alone.
        /// </summary>
        private void TimePausedEvent(TimeSpan pausedTime)
        {
            if (activityHintTime > 0)
            {
                // For example, 90 seconds left and a 120-second pause gives -30, so the hint is
                // hidden and the head is removed at once.
                activityHintTime -= TimeMgr.TransTimeSpanToSeconds(pausedTime);
                if (activityHintTime <= 0)
                {
                    MainCityFunc.Instance.ActivityHint.SetActive(false);
                    ActivityHintInfoList.RemoveAt(0);
                }
            }

            if (App.game.localUserData.petFreeTime > 0)
            {
                // The pause is cut to whole seconds because petFreeTime is an int.
                App.game.localUserData.petFreeTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
                if (App.game.localUserData.petFreeTime <= 0)
                {
                    // When the free time runs out, the pet menu count is set to 0.
                    App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
                }
            }
            if (App.game.localUserData.SecretShopTime > 0)
            {
                App.game.localUserData.SecretShopTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
                // RefreshSecretShopTime also hides the shop when this subtraction takes the time
                // to 0 or below.
                RefreshSecretShopTime();
            }
        }

        /// <summary>
        /// Shows SecretShopTime as a zero-padded hh:mm:ss label, or hides the entry once it is 0 or
        /// below. If the secret-shop frame is open at that point, it is closed and unregistered.
        /// </summary>
        private void RefreshSecretShopTime()
        {
            if (App.game.localUserData.SecretShopTime <= 0)
            {
                // SecretShopFrame.Instance is checked first so that CloseFrame and UnRegister are
                // only called when the frame exists.
                MainCityFunc.Instance.SetSecretShow(false);
                if (SecretShopFrame.Instance != null)
                {
                    App.game.guiMgr.CloseFrame("SecretShop");
                    SecretShopFrame.UnRegister();
                }
            }
            else
            {
                int hour = 0;
                int minu = 0;
                int sec = 0;

                // For example, 3725 seconds gives hour 1, minute (3725 % 3600) / 60 = 2 and second
                // 3725 % 60 = 5, so the label reads "01:02:05". Hours of 100 or more print with
                // three digits.
                hour = App.game.localUserData.SecretShopTime / 3600;
                // The shared builder is emptied before each use so the label does not pick up text
                // from the last refresh.
                serializeStr.Remove(0, serializeStr.Length);
                if (hour < 10)
                {
                    serializeStr.Append("0");
                }
                serializeStr.Append(hour.ToString());
                serializeStr.Append(":");
                minu = (App.game.localUserData.SecretShopTime % 3600) / 60;
                if (minu < 10)
                {
                    serializeStr.Append("0");
                }
                serializeStr.Append(minu.ToString());
                serializeStr.Append(":");
                sec = (App.game.localUserData.SecretShopTime % 60);
                if (sec < 10)
                {
                    serializeStr.Append("0");
                }
                serializeStr.Append(sec.ToString());
                MainCityFunc.Instance.secretShopTime.text = serializeStr.ToString();
            }    
        }

        /// <summary>
        /// Shows the secret-shop entry and its timer, then takes the icon and localized name from
        /// the first menu-info row whose function is "secretShop". If no row matches, the icon and
        /// name are left as they are.
        /// </summary>
        public void InitSecretShop()
        {
            MainCityFunc.Instance.SetSecretShow(true);
            RefreshSecretShopTime();
            List<s_menu_info.s_menu_info_data> data;
            data = s_menu_info.GetDataByQuery(new string[] { "function" }, new string[] { "==" }, new string[] { "secretShop" });
            if (data.Count > 0)
            {
                MainCityFunc.Instance.secretShopIcon.spriteName = data[0].icon;
                MainCityFunc.Instance.secretShopName.text = App.game.multiLangMgr.GetText(data[0].name, null);
            }
        }


        /// <summary>
        /// Fired by the auto trigger from ActivityHintInit. If a hint is still counting down, it is
        /// the old head, so it is removed before the list is checked again. The countdown value is
        /// not reset here; ActivityHintInit sets it again only when the new head is inside its
        /// window.
        /// </summary>
        private void TimeTriggerEvent(string message)
        {
            if (activityHintTime > 0)
            {
                ActivityHintInfoList.RemoveAt(0);
            }
            ActivityHintInit();
        }

        /// <summary>
        /// Each trigger tick takes one from the countdown and updates the label. When it reaches 0,
        /// the hint is hidden and the head entry is removed, so the next entry becomes the head.
        /// </summary>
        private void TimeUpdateEvent()
        {
            if (activityHintTime > 0)
            {
                activityHintTime--;
                MainCityFunc.Instance.ActivityHint_Time.text = CommonTools.FormatTime((int)activityHintTime);
                if (activityHintTime <= 0)
                {
                    MainCityFunc.Instance.ActivityHint.SetActive(false);
                    ActivityHintInfoList.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// The first task arrow stays visible while the player's level is at or below the
        /// "fte_task_arrow" config value. For example, with a config of 10, level 10 still shows it
        /// and level 11 hides it. int.Parse throws if the config value is not numeric.
        /// </summary>
        public void GuideArrow()
        {
            if (App.game.localUserData.Level > int.Parse(SysDef.GetConfig("fte_task_arrow")))
            {
                MainCityFunc.Instance.Arrow.gameObject.SetActive(false);
            }
            else
            {
                MainCityFunc.Instance.Arrow.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the second arrow for about two seconds; Update hides it when taskguidetime runs
        /// out.
        /// </summary>
        public void NeedGuide()
        {
            taskguidetime = 2f;
            MainCityFunc.Instance.Arrow2.gameObject.SetActive(true);
        }

        public override void Update()
        {
            base.Update();

            // Once the countdown is used up, Arrow2 is switched off on every frame, so a later
            // NeedGuide call is the only thing that shows it again.
            if (taskguidetime > 0f)
            {
                taskguidetime -= Time.deltaTime;
            }
            else
            {
                taskguidetime = 0f;
                MainCityFunc.Instance.Arrow2.gameObject.SetActive(false);
            }
            // Takes at most one second off per frame and keeps the leftover fraction. For example,
            // an accumulator of 1.02 takes the timer down by one and leaves 0.02.
            if (App.game.localUserData.SecretShopTime > 0)
            {
                needRefreshSecretShopTime += Time.deltaTime;
                if (needRefreshSecretShopTime > 1f)
                {
                    App.game.localUserData.SecretShopTime--;
                    needRefreshSecretShopTime--;
                    RefreshSecretShopTime();
                }
            }
        }



// ----------------------事件------------------
        private void MainCityFunc_Click1(string msg)
        {
            ClickButton(msg);
        }
        private void MainCityFunc_Click2(string msg)
        {
            ClickButton(msg);
        }
        private void MainCityFunc_Click3(string msg)
        {
            ClickButton(msg);
        }
        /// <summary>
        /// Besides running the action, this closes area 4 and removes the close event that the
        /// "activities" case registered.
        /// </summary>
        private void MainCityFunc_Click4(string msg)
        {
            ClickButton(msg);
            MainCityFunc.Instance.DisplayArea4 = false;
            App.game.guiMgr.UnRegisterCloseEvent("MainCityFunc");
        }

        private void MainCityFunc_Independent(string msg)
        {
            ClickButton(msg);
        }

        /// <summary>
        /// The event text is ignored and the fixed "secretShop" key is used.
        /// </summary>
        private void MainCityFunc_SecretShop(string msg)
        {
            ClickButton("secretShop");
        }

        #region area_3活动或者玩法
        /// <summary>
        /// Every activity-area item opens the same battle-activities request, whatever its event
        /// text.
        /// </summary>
        private void MainCityFunc_ActivityItem(string msg)
        {
            ClickButton("battle");
        }
        #endregion
        /// <summary>
        /// Toggles the expandable menu based on its current open state.
        /// </summary>
        private void MainCityFunc_ShowItem(string msg)
        {
            if (MainCityFunc.Instance.IsOpenMenu)
            {
                MainCityFunc.Instance.CloseMenu();
            }
            else
            {
                MainCityFunc.Instance.OpenMenu();
            }
        }
        private void MainCityFunc_Friend(string msg)
        {
            ClickButton("friend");
        }
        private void MainCityFunc_MapItem(string msg)
        {
            ClickButton("map");
        }
        /// <summary>
        /// After the menu animation ends, the guide manager is asked to show any frame it has
        /// waiting.
        /// </summary>
        private void MainCityFunc_FinishAni(string msg)
        {
            App.game.guideMgr.AutoDisplayFrame();
        }
        private void MainCityFunc_TaskComplete(string msg)
        {
        }
        private void MainCityFunc_TaskAccept(string msg)
        {
        }
        private void MainCityFunc_TaskActive(string msg)
        {
        }
        private void MainCityFunc_Request(string msg)
        {
            InviteFriendLogic.Instance.ShowInvitation();
        }

		/// <summary>
		/// Called with the key of a newly added menu button. It lets the guide manager react to
		/// that key, and for "mail" it also runs the close-mail lookup. Both steps are skipped
		/// while Start replays the menu.
		/// </summary>
		private void MainCityFunc_NewIcon(string msg)
		{
            //没有相关新手指引不调用
            if (!needntguide)
            {
                App.game.guideMgr.MenuHasButton(msg);
                if (msg == "mail")
                {
                    MsgMail.FindCloseMail();
                }
            }
        }

        private void MainCityFunc_CloseArea4(string msg)
        {
            MainCityFunc.Instance.DisplayArea4 = false;
        }

        /// <summary>
        /// The event text is the item id that UpdateEquieTipEvent wrote into the tip's tag.
        /// Convert.ToInt32 throws on non-numeric text and gives 0 for null, and 0 or less shows no
        /// tooltip.
        /// </summary>
        private void MainCityFunc_EquipItem(string msg)
        {
            int itemid = Convert.ToInt32(msg);
            if (itemid > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(itemid, 5);
            }
        }

        /// <summary>
        /// Equips the suggested item. It records the item as the current equip info, removes its
        /// pending tip, hides the tip, sends the wear request, and then calls UpdateEquieTipEvent
        /// so the next pending tip, if any, is shown.
        /// </summary>
        private void MainCityFunc_Equip(string msg)
        {
            int itemid = Convert.ToInt32(msg);
            if (itemid > 0)
            {
                BagMgr.Instance.curEquipinfo = BagMgr.Instance.GetItemById(itemid);
                BagMgr.Instance.bEquipTip = true;
                BagMgr.Instance.RemoveEquipTipById(itemid);
                CloseEquipTip();
                MsgUserInfo.SendWear(itemid);
                UpdateEquieTipEvent();
            }
        }
        private void delegateGameObject(System.Object ob)
        {
        }
// ----------------------按键方法------------------
        public void ClickButton(string ButtonEvent)
        {
            Debuger.Log("ClickButton : " + ButtonEvent);
            switch (ButtonEvent)
            {
                case "store":// 商店
                    MsgShop.SendFindShopLab(MsgShop.ShopType.BASE, MsgShop.ShopTagType.other);
                    break;
                case "platform":// 平台中心
					// On the "google" channel this opens the in-game Google activity frame; on
					// other channels it calls the platform's SetUpUser function.
					if ("google".Equals(PlatformDefine.getChannel()))//在google环境下为用户中心
					{
						GoogleActivityFrame.Register ();
						App.game.guiMgr.ShowFrame ("GoogleActivity", false);	
					}
					else//非google环境下为平台中心
					{
						PlatformHelper.call("SetUpUser", string.Empty); // 展示平台权限系统
					}
                    break;
                case "friend":// 好友
                    {
                    // If there is a newer private chat (an id of 0 or more), that chat opens;
                    // otherwise the friends frame opens.
                    long privateId = ChatFrame.GetTheNewPrivateChatRoleId();
                    if (privateId > -1)
                    {
                        ChatFrame.ShowPrivateChat(privateId);

                    }
                    else
                    {
                        // 好友
                        FriendsKrFrame.Register(true);
                    }
                    }
                    break;
                case "equip":// 装备
                    {
                        // The equipment screen opens on the strengthen tab for the player's own
                        // role, and these modes must be set before the request is sent.
                        EquipMgr.Instance.mEquipType = EquipTypeE.Strength;
                        EquipMgr.Instance.mOpenEquipType = EquipRoleTypeE.Role;
                        MsgEquipment.SendFindRoleEquip(true);
                    }
                    break;
                case "skill":// 技能
                    MsgSkill.SendSkillList();
                    break;
                case "bag":// 背包
                    BagFrame.Register();
                    App.game.guiMgr.ShowFrame("Bag", false);
                    break;
                case "pet":// 宠物
                    // Until the pet guide step named in "guide_pet_init" is done, pets open in
                    // treasure mode; after that they open in normal mode.
                    if (App.game.guideMgr.HasCompleted(int.Parse(SysDef.GetConfig("guide_pet_init"))))
                    {
                        MsgPet.openPetType = MsgPet.OpenPetTypeE.Normal;
                    }
                    else
                    {
                        MsgPet.openPetType = MsgPet.OpenPetTypeE.OpenTreasure;
                    }
                    // The tab frame is registered and shown only once, but the pet info request is
                    // sent each time to refresh its data.
                    if (PetTapFrame.Instance == null)
                    {
                        PetTapFrame.Register();
                        App.game.guiMgr.ShowFrame("WinTap", false);
                    }
                    MsgPet.SendFindPetInfo(0);
                    break;
                case "map":// 地图
                    SinglePveMapFrame.Register();
                    // At exactly the level in "guide_map_challenge", map 1 is forced; at any other
                    // level the last map the player was on is opened.
                    if (App.game.localUserData.Level == int.Parse(SysDef.GetConfig("guide_map_challenge")))
                    {
                        SinglePveMapMgr.Instance.ShowMap(1);
                    }
                    else
                    {
                        SinglePveMapMgr.Instance.ShowMap(App.game.localUserData.SinglePveData.curMapId);
                    }

                    // Records that the map was opened from the main button rather than from
                    // another screen.
                    App.game.localUserData.openSinglePveByMainButton = true;
                    break;
                case "rank":// 排行
                    // The NPC map id is saved before leaving the city so the scene manager knows
                    // which map to return to from the ranking scene.
                    if (App.game.sceneMgr.State is NpcSceneState)
                    {
                        NpcSceneState tempState = App.game.sceneMgr.State as NpcSceneState;
                        App.game.sceneMgr.SceneLastNpcMapId = tempState.MapId;
                    }
                    MsgScene.SendLeaveCity();
                    RankSceneState state = new RankSceneState("obsidian_paihangbang", App.game.sceneMgr);
                    App.game.sceneMgr.enterScene(state);
                    break;
                case "feed":// 投食
                    break;
                case "resource":// 资源
                    MsgPVE.SendResourceChallenge();
                    break;
                case "crysis":// 危机
                    SelectDialogFrame.SelectDisplay("Are you sure want to delete this role?", string.Empty,
                            "Cancel", "Sure", DeleteRole);
                    break;
                case "wanted":// 悬赏
                    MsgWanted.SendWantedListInfo();
                    break;
                case "words":// 每日话语
                    MsgConstellation.SendFindWords();
                    break;
                case "samsara":// 轮回塔
                    MsgSamsara.SendGetSamsara();
                    break;
                case "cards":// 塔罗牌
                    MsgCard.FindCardTemp();
                    break;
                case "loginReward":// 签到
                    MsgGift.SendFindInfo();
                    break;
                case "targetReward":// 目标奖励
                    MsgGift.SendTargetList();
                    break;
                case "task":// 任务
                    // Resets the task frame's selection to the first main entry with no sub-item
                    // before refreshing, so it does not open on an old selection.
                    TaskFrame.Register();
                    App.game.guiMgr.ShowFrame("Task", false);
                    TaskFrame.Instance.lastSelMainIndex = 0;
                    TaskFrame.Instance.lastSelIndex = -1;
                    TaskFrame.Instance.RefreshAcceptFrame();
                    break;
                case "dailytask":// 每日任务
                    TaskTapFrame.Register();
                    App.game.guiMgr.ShowFrame("WinTap", false);
                    break;
                case "mail":// 邮件
                    MsgMail.FindMail();
                    break;
                case "activities":// 活动
                    // Shows area 4 and moves the pop-up arrow horizontally under the activities
                    // item, keeping the arrow's own y and z. The close event makes a GUI close
                    // action on this frame hide area 4 again.
                    MainCityFunc.Instance.DisplayArea4 = true;
                    GameObject activeObj = MainCityFunc.Instance.GetItemObject("activities");
                    Vector3 templocal = MainCityFunc.Instance.popArrowIcon.transform.position;
                    templocal.x = activeObj.transform.position.x;
                    MainCityFunc.Instance.popArrowIcon.transform.position = templocal;
                    App.game.guiMgr.RegisterCloseEvent("MainCityFunc", MainCityFunc_CloseArea4);
                    break;
                case "giftStamina":// 领取体力
                    ReceiveStaminaFrame.Register();
                    ReceiveStaminaFrame.Instance.Show(false);
                    break;
                case "announcement"://公告
                    AnnouncementFrame.Register(true);
                    break;
                case "activeCode"://福利码
                    ActiveCodeFrame.Register(true);
                    break;
                case "sign":// 签到
                    MsgActivities.SendFindSign();
                    break;
                case "rechargeGift":// 充值礼包
                    NewPackageFrame.Register();
                    App.game.guiMgr.ShowFrame("NewPackage", false);
                    break;
                case "seting":// 设置
                    SetingFrame.Register();
                    App.game.guiMgr.ShowFrame("Seting", false);
                    break;
                case "weapon":// 兵魂
                    MsgWeapon.Show();
                    break;
                case "luckyCat":// 招财猫
                    MsgGift.SendCatShow();
                    break;
                case "openTreasure"://开启宝箱

                    MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.Normal);
                    break;
                case "Activity":
                    MsgRechargeActivity.SendActivityShow(null);
                    break;
                case "recharge":// 充值
                    MsgPayment.RequestFirstRechargeList();
                    break;
                case "battle"://对战
                    MsgActivities.SendBattleActivities(false);
                    break;
                case "fashion":// 时装
                    MsgProfile.SendProfileInfo(-1);
                    MsgProfile.SendAttribute();
                    break;
                case "dig":// 挖宝
                    MsgDig.SendFindDig();
                    break;
                case "guild":// 公会            
                    // A guild id of 0 means the player has no guild, so the first 10 guild
                    // listings are requested instead of opening the player's guild.
                    if (App.game.localUserData.MyGuildId == 0)
                    {
                        MsgGuild.FindGroupAll(0,10, false);
                    }
                    else
                    {
                        MyGuildFrame.Register();
                        App.game.guiMgr.ShowFrame("MyGuild", false);
                        MsgMyGuild.SendEnterGroup();
                    }
                    break;
                case "boss":// 世界boss
                    MsgBoss.SendWorldBossMapEnter();
                    break;
                case "pvp":// 苦无
                    MsgPVP.SendSinglePvp();
                    break;
                case "wing"://翅膀
                    WingTapFrame.Register();
    			    App.game.guiMgr.ShowFrame ("WinTap", false);
                    break;

                case "guild_challenge":
                     MsgGuildBattle.SendChallengeJoin();
                    break;

                case "guild_pvp":
                    MsgGuildBattle.SendBattleEnter();
                    break;

                case "boss_one":

                    // The number of ranking entries comes from the config and is passed with the
                    // fixed argument 3; int.Parse throws if that value is not numeric.
                    int paihangRenshu = int.Parse(SysDef.GetConfig("boss_oneplayer_ui_paihang_renshu"));
                    MsgExceedLimit.SendEnterLimit(paihangRenshu, 3);
                    break;

                case "pvp_biwu":
                    MsgActivities.SendBattleActivities(false);
                    MsgTournament.SendContestShow();
                    break;
                case "secretShop":
                    MsgShop.SendKakaoStoreList();
                    break;
                case "homeland":// 家园             
                    // Asks for the local player's own home page.
                    MsgHomeland.RequestHomePage(App.game.localUserData.UserID);
                    break;
            }
        }

        /// <summary>
        /// Does the same steps as the "task" key in ClickButton.
        /// </summary>
        private void MainCityFunc_OpenTaskUI(string msg)
        {
            TaskFrame.Register();
            App.game.guiMgr.ShowFrame("Task", false);
            TaskFrame.Instance.lastSelMainIndex = 0;
            TaskFrame.Instance.lastSelIndex = -1;
            TaskFrame.Instance.RefreshAcceptFrame();
        }

        private void MainCityFunc_Chat(string msg)
        {
            ChatFrame.Register(true);
        }
        private void MainCityFunc_Task(string msg)
        {
            TaskFrame.Register();
            App.game.guiMgr.ShowFrame("Task", false);
            TaskFrame.Instance.lastSelMainIndex = 0;
            TaskFrame.Instance.lastSelIndex = -1;
            TaskFrame.Instance.RefreshAcceptFrame();
        }
        private void MainCityFunc_plugin(string msg)
        {
            SelectDialogFrame.SelectDisplay("Are you sure want to delete this role?", string.Empty,
                            "Cancel", "Sure", DeleteRole);
        }
		/// <summary>
		/// Handles the choice made in the two-button dialog. Id 2 sends the delete request for the
		/// local user, id 1 closes and unregisters the dialog, and any other id does nothing.
		/// </summary>
		private static void DeleteRole(int id)
		{
			if (id == 2)
			{
				MsgAccount.SendDeleteRole(App.game.localUserData.UserID);
			}
			else if (id == 1)
			{
				App.game.guiMgr.CloseFrame("SelectDialog");
				App.game.guiMgr.UnRegisterFrame("SelectDialog", false);
			}
		}
        private void MainCityFunc_Message(string msg)
        {
            ChatFrame.Register(true);
        }
        private void MainCityFunc_ClickToShow(string msg)
        {

        }

        /// <summary>
        /// Ignored while the menu animation is playing. The task id is looked up as a main task,
        /// then as an accepted branch task, then as a not-yet-accepted branch task, and the first
        /// match is sent to OnGotoTask. An id that matches none of them does nothing.
        /// </summary>
        public void OnClickTask(string msg)
        {
            if (MainCityFunc.Instance.IsPlaying)
            {
                return;
            }
            int itemid = Convert.ToInt32(msg);
            TaskInfo taskinfo = null;
            taskinfo = TaskMgr.Instance.GetMainTaskInfoById(itemid);
            if (taskinfo != null)
            {
                TaskMgr.Instance.OnGotoTask(taskinfo);
                return;
            }
            taskinfo = TaskMgr.Instance.GetAcceptBranchById(itemid);
            if (taskinfo != null)
            {
                TaskMgr.Instance.OnGotoTask(taskinfo);
                return;
            }
            taskinfo = TaskMgr.Instance.GetNoAcceptBranchById(itemid);
            if (taskinfo != null)
            {
                TaskMgr.Instance.OnGotoTask(taskinfo);
                return;
            }
        }
        private void MainCityFunc_PetCheck(string msg)
        {
            PetTipLogic.Instance.RemoveTip();
        }
        private void MainCityFunc_PetEnsure(string msg)
        {
            PetTipLogic.Instance.RemoveTip();
        }
        /// <summary>
        /// Unless this is the first call, the mail entry is removed from the menu when MailMgr says
        /// the icon should go. Otherwise the count badge under the mail item is updated, or a
        /// "mailcount" badge is created at local offset (23, 30) at half scale if no "mailcount#1"
        /// child exists yet.
        /// </summary>
        public void UpdateMailCount(bool bfrist = false)
        {
            if (!bfrist && MailMgr.Instance.IsRemoveMailIcon())
            {
                App.game.localUserData.menuMgr.RemoveMenuList("mail");
                return;
            }

            GameObject mailObj = MainCityFunc.Instance.GetItemObject("mail");
            if (mailObj != null)
            {
                Transform childGo = mailObj.transform.FindChild("mailcount#1");
                if (childGo != null)
                {
                    // Inactive children are included in the search so the badge label is found
                    // even while it is hidden.
                    UILabel[] childLabel = childGo.gameObject.GetComponentsInChildren<UILabel>(true);
                    if (childLabel.Length > 0)
                    {
                        childLabel[0].text = App.game.localUserData.curMailNum.ToString();
                    }
                }
                else
                {
                    GameObject mailitem = App.game.resMgr.Instantiate("mailcount", false) as GameObject;
                    if (mailitem != null)
                    {
                        mailitem.transform.parent = mailObj.transform;
                        mailitem.transform.localPosition = new Vector3(23f, 30f, 0f);
                        mailitem.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        UILabel label = mailitem.GetComponentInChildren<UILabel>();
                        if (label)
                        {
                            label.text = App.game.localUserData.curMailNum.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows at most one equipment suggestion next to the bag. With tips pending, it takes the
        /// first tip found for equipment types 1 to 6 in that order. If that tip has no item info,
        /// nothing changes. Reaching 1 to 6 without a tip also changes nothing. With no tips
        /// pending, the tip object is hidden by scaling it to zero.
        /// </summary>
        public void UpdateEquieTipEvent()
        {
            if (BagMgr.Instance.GetRoleEquipTipCount() > 0)
            {
                BagInfo equipinfo = null;
                for (int i = 1; i <= 6; i++)
                {
                    equipinfo = BagMgr.Instance.GetRoleEquipTipByType(i);
                    if (equipinfo != null)
                    {
                        break;
                    }
                }
                GameObject bagObj = MainCityFunc.Instance.GetItemObject("bag");

                if (bagObj != null && equipinfo != null)
                {
                    s_item_info.s_item_info_data iteminfo = s_item_info.GetDataById(equipinfo.itemId);
                    if (iteminfo != null)
                    {
                        GameObject obj = MainCityFunc.Instance.equiptip;
                        if (obj != null)
                        {
                            // A positive x scale means a tip is on screen now. If it shows an item
                            // of a different smalltype than the chosen one, the method returns and
                            // keeps the current tip rather than swapping it.
                            if (obj.transform.localScale.x > 0f)
                            {
                                EquipTip tempTip = obj.GetComponent<EquipTip>();
                                if (tempTip != null)
                                {
                                    s_item_info.s_item_info_data data =  s_item_info.GetDataById(tempTip.itemid);
                                    if(data != null)
                                    {
                                        if (data.smalltype != equipinfo.smalltype)
                                        {
                                            return;
                                        }
                                    }                                                                      
                                }                                
                            }
                        }
                        // The existing tip object is reused and filled in again; a new one is made
                        // from the "EquipTip" prefab only when none exists yet.
                        if (obj != null)
                        {
                            // The tip is attached three levels above the bag item so it sits in
                            // that container at a fixed offset of (-225, 200).
                            obj.transform.parent = bagObj.transform.parent.parent.parent;
                            obj.transform.localPosition = new Vector3(-225f, 200, 0f);
                            obj.transform.localScale = new Vector3(1f, 1f, 1f);
                            EquipTip tempTip = obj.GetComponent<EquipTip>();
                            if (tempTip != null)
                            {
                                tempTip.Equipname.text = App.game.multiLangMgr.GetText(iteminfo.name, null);
                                tempTip.icon.SetTexture(iteminfo.icon);
                                tempTip.itemid = equipinfo.itemId;
                                tempTip.SetQuality(iteminfo.quality);
                                // Both button tags carry the item id, which MainCityFunc_EquipItem
                                // and MainCityFunc_Equip read back as their event text.
                                tempTip.EquipItemEvent.Tag = equipinfo.itemId.ToString();
                                tempTip.EquipEvent.Tag = equipinfo.itemId.ToString();
                            }
                        }
                        else
                        {
                            obj = App.game.resMgr.Instantiate("EquipTip", false) as GameObject;

                            if (obj != null)
                            {
                                // Stored on MainCityFunc so later calls and CloseEquipTip reuse
                                // this one object.
                                MainCityFunc.Instance.equiptip = obj;
                                obj.transform.parent = bagObj.transform.parent.parent.parent;
                                obj.transform.localPosition = new Vector3(-225f, 200, 0f);
                                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                                App.game.guiMgr.sendEvnet("MainCityFunc_EquipTip", string.Empty);
                                EquipTip tempTip = obj.GetComponent<EquipTip>();
                                if (tempTip != null)
                                {
                                    tempTip.Equipname.text = App.game.multiLangMgr.GetText(iteminfo.name, null);
                                    tempTip.icon.SetTexture(iteminfo.icon);
                                    tempTip.itemid = equipinfo.itemId;
                                    tempTip.SetQuality(iteminfo.quality);
                                    tempTip.EquipItemEvent.Tag = equipinfo.itemId.ToString();
                                    tempTip.EquipEvent.Tag = equipinfo.itemId.ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                GameObject obj = MainCityFunc.Instance.equiptip;
                if (obj != null)
                {
                    obj.transform.localScale = new Vector3(0f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// Hides the tip by setting its scale to zero rather than deactivating it;
        /// UpdateEquieTipEvent reads that scale to tell whether a tip is showing.
        /// </summary>
        public void CloseEquipTip()
        {
            GameObject obj = MainCityFunc.Instance.equiptip;
            if (obj != null)
            {
                obj.transform.localScale = new Vector3(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Turns the joystick into a movement for the local player and sends the position to the
        /// server at most once every timetotalB seconds while moving. When the stick is released
        /// while the player is in state 2, movement is stopped at the current position.
        /// </summary>
        private void UserControl()
        {
            timetotal += Time.deltaTime;

            PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (po == null)
            {
                return;
            }
            //左边摇杆信息以及推送
            Vector2 po2 = -UIJoystick.outputPosition;
            float movespeed = 40f;

            if (po.GetCurrentStateId() == 2)
            {
                issend = true;
            }
            else
            {
                issend = false;
            }

            if (po2.x != 0 || po2.y != 0)
            {
                //计算移动方向
                double q1 = System.Math.Sqrt(movespeed * movespeed * po2.x * po2.x / (po2.x * po2.x + po2.y * po2.y));
                double q2 = System.Math.Sqrt(movespeed * movespeed - q1 * q1);
                if (po2.x < 0) q1 *= -1;
                if (po2.y < 0) q2 *= -1;
                double angle = 0;

                // Turns atan into a full-circle angle by quadrant. For (0, 40), q2/q1 is positive
                // infinity, so the angle is π/2.
                if (q1 >= 0 && q2 >= 0)
                {
                    angle = System.Math.Atan(q2 / q1);
                }
                else if (q1 >= 0 && q2 <= 0)
                {
                    angle = System.Math.Atan(q2 / q1) + System.Math.PI * 2;
                }
                else
                {
                    angle = System.Math.Atan(q2 / q1) + System.Math.PI;
                }

                double total = System.Math.Sqrt(q1 * q1 + q2 * q2);
                float q = 0f;
                // The direction is turned by 15 degrees in PVP and tournament scenes and by 35
                // degrees everywhere else.
                if (App.game.sceneMgr.State is PvpSceneState || App.game.sceneMgr.State is TournamentSceneState)
                    q = 15;
                else q = 35;
                // Continuing the example, π/2 plus 35 degrees is 125 degrees, so the move vector
                // is about (-0.574, 0, 0.819) after dividing by movespeed, giving unit length.
                q1 = total * System.Math.Cos(angle + System.Math.PI * q / 180);
                q2 = total * System.Math.Sin(angle + System.Math.PI * q / 180);
                Vector3 local = new Vector3((float)q1, 0f, (float)q2);
                local /= movespeed;
                if (ActorBloodFrame.Instance != null)
                {
                    ActorBloodFrame.Instance.HideNavigete();
                }
                ActorAction.Move(App.game.localUserData.UserID, local, false, false);

                issend = true;
            }
            else
            {
                if (po.GetCurrentStateId() == 2)
                {
                    issend = false;
                    ActorAction.StopMove(App.game.localUserData.UserID, po.Position, po.Rotation);

                }
            }
            // For example, timetotal of 0.31 with movement active sends one update and resets the
            // timer to 0, so the next send waits until it reaches 0.3 again.
            if (issend && timetotal >= timetotalB)
            {
                timetotal = 0;
                MsgPlayer.SendPlayerMove(App.game.localUserData.UserID, po.Position, false);
            }

        }

        private void MainCityFunc_EquipTip(string msg)
        {
        }

        /// <summary>
        /// The three task callbacks pass TaskMgr changes on as GUI events; the task id is not
        /// forwarded.
        /// </summary>
        private void CompleteTask(int taskId)
        {
            App.game.guiMgr.sendEvnet("MainCityFunc_TaskComplete", string.Empty);
        }

        private void AcceptTaskEvent(int taskId)
        {
            App.game.guiMgr.sendEvnet("MainCityFunc_TaskAccept", string.Empty);
        }

        private void ActiveTaskEvent(int taskId)
        {
            App.game.guiMgr.sendEvnet("MainCityFunc_TaskActive", string.Empty);
        }

        /// <summary>
        /// Returns true when the pet free time has run out. Otherwise it returns true only if the
        /// bag holds a pet item (bigtype 5) whose pet type is not yet in owePetId and whose count
        /// reaches the required value. For example, owePetId [3], an item of type 4 that needs 10,
        /// and 12 in the bag gives true.
        /// </summary>
        public bool CheckPetHint()
        {
            bool isShow = false;
            if (App.game.localUserData.petFreeTime <= 0)
            {
                isShow = true;
            }
            else
            {
                BagInfo petEquipInfo = null;
                List<s_pet_info_info.s_pet_info_info_data> itemData = null;
                int petEquipListCount = BagMgr.Instance.GetItemsCount();
                bool isInp = false;
                int owePetInpLength = App.game.localUserData.owePetId.Count;
                int owePetInp = 0;
                for (int i = 0; i < petEquipListCount; i++)
                {
                    petEquipInfo = BagMgr.Instance.GetItemByIndex(i);
                    if (petEquipInfo.bigtype == 5)
                    {
                        isInp = false;
                        // Only the first matching pet-info row is used, and an item with no row is
                        // skipped.
                        itemData = s_pet_info_info.GetDataByQuery(new string[] { "itemid" }, new string[] { "==" }, new string[] { petEquipInfo.itemId.ToString() });
                        if (itemData.Count > 0)
                        {
                            for (int j = 0; j < owePetInpLength; j++)
                            {
                                owePetInp = App.game.localUserData.owePetId[j];
                                if (owePetInp == itemData[0].type)
                                {
                                    isInp = true;
                                    break;
                                }
                            }
                            if (!isInp && petEquipInfo.itemNum >= itemData[0].value)
                            {
                                isShow = true;
                                break;
                            }
                        }
                    }
                }
            }

            return isShow;
        }

        /// <summary>
        /// Called by OnlineAwardModule with the formatted time left; this makes the Activity item's
        /// bottom hint visible at full scale and shows that time.
        /// </summary>
        private void OnOnlineAwardTimeChanged(string leftTime)
        {
            GameObject activityObj = MainCityFunc.Instance.GetItemObject("Activity");
            if (activityObj != null)
            {
                activityObj.GetComponent<MainArea1Item>().BottomHint.transform.localScale = Vector3.one;
                activityObj.GetComponent<MainArea1Item>().BottomHint.text = leftTime;
            }
        }
    }
}
