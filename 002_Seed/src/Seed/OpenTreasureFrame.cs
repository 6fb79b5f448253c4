/*
 * Runs a treasure-draw panel. Start picks the s_treasure_info row for the player's level, lays its
 * one-draw and ten-draw reward previews out over pages, and shows the blue-diamond prices. The
 * button handlers check the price locally and send single, ten or free draw requests through
 * MsgGift. Server answers arrive through the two ResponseFindLucky overloads: one sets the
 * free-draw state, the other plays the reveal effect with the returned items. While the free draw
 * is locked, remainTime counts down through Update and TimePausedEvent; when RefreshTime sees zero
 * it asks the server again. Festival integral responses update the spirit label and, after the
 * rank button, fill and show the exchange ranking frame.
 */
using UnityEngine;
using core;
using lib;
using System;
using System.Text;
using gift;
using System.Collections.Generic;

namespace Seed
{
    class OpenTreasureFrame : GUIFrame
    {
        /// <summary>
        /// Assigned in RegisterEvents and set back to null in UnRegisteEvents, so code that reaches
        /// the frame through Instance finds null while it is not registered.
        /// </summary>
        public static OpenTreasureFrame Instance = null;

        /// <summary>
        /// Seconds left until the next free draw. RefreshTime clamps it at zero and shows it as
        /// HH:MM:SS.
        /// </summary>
        public int RemainTime
        {
            set { remainTime = value; }
        }

        /// <summary>
        /// Whether the free draw is available. While it is false, Update runs the countdown and
        /// OpenTreasure_Free ignores clicks.
        /// </summary>
        public bool bIsFree = true;
        /// <summary>
        /// Number shown in the title through the openTreasure_get_equip text. After each draw,
        /// ResponseFindLucky wraps it back into the range 1..10.
        /// </summary>
        public int remainLuckTime = 9;

        /// <summary>
        /// Fractional seconds gathered by Update. Each time the total passes 1, one second is spent
        /// to tick remainTime down.
        /// </summary>
        public float NeedRefreshTime
        {
            set{ needRefreshTime = value; }
        }

        /// <summary>
        /// One-based id of the s_treasure_info row Start chose for the player's level.
        /// OpenTreasure_One and OpenTreasure_Ten read their prices from this row.
        /// </summary>
        private int treasureId;
        /// <summary>
        /// 是否免费领取
        /// </summary>
        public bool isFreeReceive;

        /// <summary>
        /// Reused by RefreshTime to build the countdown text. It is emptied before each use so no
        /// text is left over from the last one.
        /// </summary>
        private StringBuilder serializeStr = new StringBuilder();
        private int remainTime;
        private float needRefreshTime;
        /// <summary>
        /// Set by the single and ten draw handlers so that ResponseFindLucky knows whether to
        /// subtract 1 or 10 from remainLuckTime.
        /// </summary>
        public bool isOneReceiveLuck = true;

        /// <summary>
        /// Set by OnLookupRankDetail so that the next integral response also opens and fills the
        /// exchange rank frame. It is cleared as soon as that happens.
        /// </summary>
        private bool openScoreBoard = false;

        public static void Register()
        {
            // The same "OpenTreasure" name is used by CloseFrame, the close event and UnRegister,
            // so all of them must stay in step.
            App.game.guiMgr.RegisterFrame<OpenTreasureFrame>("OpenTreasure");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("OpenTreasure");
        }

        /// <summary>
        /// Hooks the button events, the close event, resource sync, integral responses and time
        /// pauses. UnRegisteEvents undoes each of them with the same names and delegates.
        /// </summary>
        public override void RegisterEvents()
        {
            OpenTreasureFrame.Instance = this;

            SyncResourceLogic.Instance.RegisterSync(Sync);

            App.game.guiMgr.RegisterEvent("OpenTreasure_ClickBg", OpenTreasure_ClickBg);
            App.game.guiMgr.RegisterEvent("OpenTreasure_Close", OpenTreasure_Close);
            App.game.guiMgr.RegisterEvent("OpenTreasure_Treasure", OpenTreasure_Treasure);
            App.game.guiMgr.RegisterEvent("OpenTreasure_One", OpenTreasure_One);
            App.game.guiMgr.RegisterEvent("OpenTreasure_Free", OpenTreasure_Free);
            App.game.guiMgr.RegisterEvent("OpenTreasure_Preview", OpenTreasure_Preview);
            App.game.guiMgr.RegisterEvent("OpenTreasure_Ten", OpenTreasure_Ten);
            App.game.guiMgr.RegisterEvent("OpenTreasure_ClickItem", OpenTreasure_ClickItem);
            App.game.guiMgr.RegisterEvent("EXCHANGE_JOIN", OnLookupRankDetail);
            App.game.guiMgr.RegisterEvent("LOTTERY_EXCHANGE", OnExchange);

            App.game.guiMgr.RegisterCloseEvent("OpenTreasure", OpenTreasure_Close);

            MsgGift.onActivityIntegralResponse += OnActivityRankInfoResponse;
            // The delegate is taken from Instance, which is already this frame because it was
            // assigned at the top of the method.
            App.game.timeMgr.RegisterTimePausedEvent(Instance.TimePausedEvent);
        }

        /// <summary>
        /// Searches the list in order for the entry whose role_id equals the local user's id. It
        /// returns the first match, or null when the player is not in the list.
        /// </summary>
        public static gift.ActivityIntegralResponse.IntegralInfo GetPlayerRankInfo(List<gift.ActivityIntegralResponse.IntegralInfo> info)
        {
            foreach (var i in info)
            {
                if (i.role_id == App.game.localUserData.UserID)
                    return i;
            }
            return null;
        }

        /// <summary>
        /// Returns number from the first criteria row whose inclusive level_min..level_max range
        /// holds rank. For example, rank 5 with a row covering 4..10 yields that row's number; a
        /// rank no row covers yields 0.
        /// </summary>
        public static int GetExchangeRankBonus(int rank, List<s_integral_info.s_integral_info_data> bonusCriteria)
        {
            foreach (var i in bonusCriteria)
            {
                if (rank >= i.level_min && rank <= i.level_max)
                    return i.number;
            }
            return 0;
        }

        public override void UnRegisteEvents()
        {
            SyncResourceLogic.Instance.UnregisterSync(Sync);

            // This must run before Instance is cleared below, because the delegate to remove is
            // read from Instance.
            App.game.timeMgr.UnRegisterTimePausedEvent(Instance.TimePausedEvent);

            OpenTreasureFrame.Instance = null;

            App.game.guiMgr.UnRegisterEvent("OpenTreasure_ClickBg");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_Close");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_Treasure");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_One");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_Free");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_Preview");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_Ten");
            App.game.guiMgr.UnRegisterEvent("OpenTreasure_ClickItem");
            App.game.guiMgr.UnRegisterEvent("EXCHANGE_JOIN");
            App.game.guiMgr.UnRegisterEvent("LOTTERY_EXCHANGE");

            App.game.guiMgr.UnRegisterCloseEvent("OpenTreasure");

            MsgGift.onActivityIntegralResponse -= OnActivityRankInfoResponse;
        }

        // Use this for initialization
        public override void Start()
        {
            base.Start();
            // Scans treasure ids 1..count and stops at the first row whose level range contains
            // the player's level.
            int count = s_treasure_info.GetDataCount();
            s_treasure_info.s_treasure_info_data data = null;
            for (int i = 0; i < count; i++)
            {
                data = s_treasure_info.GetDataById(i + 1);
                if (data != null && data.level_min <= App.game.localUserData.Level
                    && data.level_max >= App.game.localUserData.Level)
                {
                    treasureId = i + 1;
                    break;
                }
            }
            // If no row matched, data is the last row read, so the preview is built from that row
            // while treasureId keeps its earlier value.
            if (data != null)
            {
                //一次性掉落包数据;
                string oneDropPackData = CommonTools.GetDropPacketData(data.one_drop_packet);
                //十次性掉落包数据;
                string tenDropPackData = CommonTools.GetDropPacketData(data.ten_drop_packet);
                // Each entry is a comma-separated record. The loops below read field 0 as the
                // reward type, field 1 as an item id and field 3 as the count shown.
                string[] oneRews = oneDropPackData.Split(new char[] { ';' });
                string[] tenRews = tenDropPackData.Split(new char[] { ';' });

                //计算用到的物品格数，按每页格数计算用到的页数;
                int pageNum = Mathf.CeilToInt((float)(oneRews.Length + tenRews.Length) / (float)OpenTreasureObjsController.Instance.GetPerpageCount());
                OpenTreasureObjsController.Instance.AddPages(pageNum);

                //一次性掉落配置数据;
                OpenTreasureItem item = null;
                // itemTexture is not reset for each entry, so a type that sets no texture, such as
                // enumEquip, keeps the previous entry's icon.
                int itemTypeId = 0;
                string itemTexture = string.Empty;
				int itemQuality;
				bool isChip;

                // One-draw entries fill the global slots 0 to oneRews.Length - 1.
                for (int i = 0; i < oneRews.Length; i++)
                {
					// Quality and the chip flag are reset for each entry, so only the enumItem
					// case changes them from 1 and false.
					itemQuality = 1;
					isChip = false;
                    string[] oneNum = oneRews[i].Split(new char[] { ',' });
                    itemTypeId = int.Parse(oneNum[0]);
                    item = OpenTreasureObjsController.Instance.GetItemByIndex(i);
                    switch (itemTypeId)
                    {
                        case 1:
							itemTexture = "exp_icon2";
                            break;
                        case 2:
							itemTexture = "jinbi_icon";
                            break;
                        case 3:
                        case 4:
							itemTexture = "coin_icon";
                            break;
                        // Items take their icon, quality and chip flag from s_item_info using the
                        // id in field 1, with bigtype 3 marking a chip. objItemID is stored so a
                        // click on the slot can show a tooltip.
                        case (int)ItemType.enumItem:
                            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(int.Parse(oneNum[1]));
							itemTexture = itemData.icon;
                            item.objItemID = int.Parse(oneNum[1]);
							itemQuality = itemData.quality;
							isChip = itemData.bigtype == 3;
                            break;
                        case (int)ItemType.enumEquip:
                            break;
                        case 7:
							itemTexture = "jingqi_icon";
                            break;
                        case 8:
                            itemTexture = "taofadian_icon";
                            break;
                        case (int)ItemType.enumPet:
                            itemTexture = "petsoul_icon";
                            break;
                        case (int)ItemType.enumPetScrool:
                            itemTexture = "zihun_icon";
                            break;
						case 17:
							itemTexture = CommonTools.GetPackageResIconName(17,itemTypeId);
							break;
                    }
                    item.icon.SetTexture(itemTexture);
					item.SetQuality(itemQuality);
                    item.ItemNum.text = "x" + oneNum[3];
					item.iconChip.enabled = isChip;
                }

                //十次性掉落配置数据;
                for (int i = 0; i < tenRews.Length; i++)
                {
					itemQuality = 1;
					isChip = false;
                    string[] tenNum = tenRews[i].Split(new char[] { ',' });
                    itemTypeId = int.Parse(tenNum[0]);
                    // Ten-draw entries continue in the same slot sequence right after the one-draw
                    // entries.
                    item = OpenTreasureObjsController.Instance.GetItemByIndex(oneRews.Length + i);
                    switch (itemTypeId)
                    {
                        case 1:
							itemTexture = "exp_icon2";
                            break;
                        case 2:
							itemTexture = "jinbi_icon";
                            break;
                        case 3:
                        case 4:
							itemTexture = "coin_icon";
                            break;
                        case (int)ItemType.enumItem:
                            s_item_info.s_item_info_data itemData = s_item_info.GetDataById(int.Parse(tenNum[1]));
							itemTexture = itemData.icon;
                            item.objItemID = int.Parse(tenNum[1]);
							itemQuality = itemData.quality;
                            isChip = itemData.bigtype == 3;
                            break;
                        case (int)ItemType.enumEquip:
                            break;
                        case 7:
							itemTexture = "jingqi_icon";
                            break;
                        case 8:
                            itemTexture = "taofadian_icon";
                            break;
                        case (int)ItemType.enumPet:
                            itemTexture = "petsoul_icon";
                            break;
                        case (int)ItemType.enumPetScrool:
                            itemTexture = "zihun_icon";
                            break;
						case 17:
							itemTexture = CommonTools.GetPackageResIconName(17,itemTypeId);
							break;
                    }
					item.icon.SetTexture(itemTexture);
					item.SetQuality(itemQuality);
                    item.ItemNum.text = "x" + tenNum[3];
					item.iconChip.enabled = isChip;
                }

                // The prices shown here are the same fields that OpenTreasure_One and
                // OpenTreasure_Ten compare with the player's blue diamonds.
                OpenTreasure.Instance.OneCoinLab.text = data.one_bluediamond.ToString();
                OpenTreasure.Instance.TenCoinLab.text = data.ten_bluediamond.ToString();
            }

            OpenTreasure.Instance.SetIsTreasure(true);
            // Integer division rounds the level down to a multiple of ten; for example, level 37
            // gives 30.
            OpenTreasure.Instance.PreviewTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_preview_title", new string[] { (App.game.localUserData.Level / 10 * 10).ToString() });

            // Uses the icon of the first resources row with type 21. Indexing with [0] needs at
            // least one such row to exist.
            OpenTreasure.Instance.spiritIcon.SetTexture(s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "21" })[0].icon);

            // The answer arrives in OnActivityRankInfoResponse, which fills the spirit label and
            // the activity banner.
            MsgGift.SendActivityIntegral((IntegralType)GameConstant.INTEGRAL_TYPE_FESTIVAL);
        }

        // Update is called once per frame
        public override void Update()
        {
            base.Update();
            // Subtracting 1 rather than resetting keeps the leftover fraction; for example, 1.02
            // becomes 0.02. At most one second is ticked per frame, and nothing ticks while the
            // draw is free or the time is already zero.
            needRefreshTime += Time.deltaTime;
            if (!bIsFree && needRefreshTime > 1 && remainTime > 0)
            {
                needRefreshTime--;
                remainTime--;
                RefreshTime();
            }
        }

        private void OpenTreasure_ClickBg(string msg)
        {
            OpenTreasure_Close(msg);
        }

        /// <summary>
        /// If the free draw is locked, the openTreasure menu count is set to 0 before closing.
        /// Closing also unregisters the frame type, so it must be registered again before the next
        /// show.
        /// </summary>
        private void OpenTreasure_Close(string msg)
        {
            if (!bIsFree)
            {
                App.game.localUserData.menuMgr.SetMenuInfoNum("openTreasure", 0);
            }
            App.game.guiMgr.CloseFrame("OpenTreasure");
            UnRegister();
        }

        private void OpenTreasure_Treasure(string msg)
        {
            OpenTreasure.Instance.SetIsTreasure(true);
        }

        /// <summary>
        /// When the player lacks enough blue diamonds, a hint is shown and nothing is sent.
        /// Otherwise the draw is marked as a paid single draw, and false is passed as the ten-draw
        /// argument.
        /// </summary>
        private void OpenTreasure_One(string msg)
        {
            s_treasure_info.s_treasure_info_data data = s_treasure_info.GetDataById(treasureId);
            if (data != null)
            {
                if (data.one_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string hintStr = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(hintStr);
                    return;
                }
                isOneReceiveLuck = true;
                isFreeReceive = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.Normal, false);
            }
        }

        /// <summary>
        /// Sends only while the free draw is available. isFreeReceive tells ResponseFindLucky to
        /// lock the free draw once the result arrives.
        /// </summary>
        private void OpenTreasure_Free(string msg)
        {
            if (bIsFree)
            {
                isFreeReceive = true;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.Normal, false);
            }
        }

        private void OpenTreasure_Preview(string msg)
        {
            OpenTreasure.Instance.SetIsTreasure(false);
        }

        /// <summary>
        /// Same flow as OpenTreasure_One, but with the ten-draw price. It sets isOneReceiveLuck to
        /// false so that ten is taken off remainLuckTime.
        /// </summary>
        private void OpenTreasure_Ten(string msg)
        {
            s_treasure_info.s_treasure_info_data data = s_treasure_info.GetDataById(treasureId);
            if (data != null)
            {
                if (data.ten_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string hintStr = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(hintStr);
                    return;
                }
                isOneReceiveLuck = false;
                isFreeReceive = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.Normal, true);
            }
        }

        private void OpenTreasure_ClickItem(string msg)
        {
            // msg is the slot index on the current page, and the page offset turns it into a
            // global index. For example, slot 2 on page 1 with 8 slots per page becomes 10. Only
            // slots with objItemID of zero or more show a tooltip.
            int tagerNum = int.Parse(msg);
            tagerNum = OpenTreasureObjsController.Instance.curPageNum *
                                OpenTreasureObjsController.Instance.GetPerpageCount() + tagerNum;
            OpenTreasureItem item = OpenTreasureObjsController.Instance.GetItemByIndex(tagerNum);
            if (item.objItemID >= 0)
                ToolTipsMgr.Instance.CreateItemTips(item.objItemID, item.icon.transform.position, 5);
        }

        private void OpenTreasure_EffectClickItem(string msg)
        {
            // msg indexes EffectItemsList directly. Only entries with a positive objItemID, which
            // ResponseFindLucky sets just for enumItem rewards, show a tooltip.
            int tagerNum = int.Parse(msg);
            if (OpenTreasureEffect.Instance.EffectItemsList[tagerNum].objItemID > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(OpenTreasureEffect.Instance.EffectItemsList[tagerNum].objItemID,
                                                    OpenTreasureEffect.Instance.EffectItemsList[tagerNum].icon.transform.position, 5);
            }
        }

        /// <summary>
        /// 点击特效界面确定按钮
        /// </summary>
        /// <param name="msg">Message.</param>
        private void OpenTreasure_Confirm(string msg)
        {
            // Reverses the display switch made in ResponseFindLucky: it shows the treasure panel
            // again, hides the effect panel and disables its textures.
            OpenTreasure.Instance.TreasureEffectTran.localScale = Vector3.one;
            OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.zero;
            OpenTreasureEffect.Instance.effectObj.SetActive(false);
            UITexture[] uiTexs = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
            for (int i = 0; i < uiTexs.Length; i++)
            {
                uiTexs[i].enabled = false;
            }
        }

        /// <summary>
        /// 响应寻找宝箱;
        /// </summary>
        /// <param name="isFree">判断是否是免费领取.</param>
        public void ResponseFindLucky(bool isFree)
        {
            // When the draw is free, the timer label shows a fixed localized text. Otherwise it
            // shows the countdown, and if remainTime is already 0, RefreshTime sends another find
            // request and marks the draw free at once.
            bIsFree = isFree;
            OpenTreasure.Instance.SetIsFree(isFree);
            if (isFree)
            {
                OpenTreasure.Instance.TreasureFreeTimeLab.text = App.game.multiLangMgr.GetText(700513);
            }
            else
            {
                RefreshTime();
            }
            OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip", new string[] { remainLuckTime.ToString() });
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // Takes the paused time off the countdown so that time spent paused still counts;
            // RefreshTime then clamps and redraws it.
            remainTime -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            RefreshTime();
        }

        /// <summary>
        /// Clamps remainTime at 0 and writes it as zero-padded HH:MM:SS; for example, 3725 gives
        /// 01:02:05. At zero it asks the server for availability and sets bIsFree, which stops
        /// Update from ticking.
        /// </summary>
        private void RefreshTime()
        {
            if (remainTime < 0)
                remainTime = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;
            hour = remainTime / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            if (hour < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(hour.ToString());
            serializeStr.Append(":");
            minute = (remainTime % 3600) / 60;
            if (minute < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(minute.ToString());
            serializeStr.Append(":");
            second = remainTime % 60;
            if (second < 10)
            {
                serializeStr.Append("0");
            }
            serializeStr.Append(second.ToString());
            OpenTreasure.Instance.TreasureFreeTimeLab.text = serializeStr.ToString();
            if (remainTime == 0)
            {
                MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.Normal);
                bIsFree = true;
            }
        }

        /// <summary>
        /// Shuffles the three parallel arrays in place with the same swaps, so each type, id and
        /// count stay together. Each position i is swapped with an index drawn from Next(0,
        /// maxNum), whose upper bound is exclusive.
        /// </summary>
        private void IntRandom(ref ItemType[] itemTypes, ref int[] item, ref int[] itemNum)
        {
            System.Random ran = new System.Random();
            int n = 0;
            ItemType aItemType;
            int aItem;
            int aItemNum;
            int maxNum = itemTypes.Length - 1;
            for (int i = 0; i < itemTypes.Length; i++)
            {
                n = ran.Next(0, maxNum);
                if (n != i)
                {
                    aItemType = itemTypes[i];
                    itemTypes[i] = itemTypes[n];
                    itemTypes[n] = aItemType;
                    aItem = item[i];
                    item[i] = item[n];
                    item[n] = aItem;
                    aItemNum = itemNum[i];
                    itemNum[i] = itemNum[n];
                    itemNum[n] = aItemNum;
                }
            }
        }
        
        /// <summary>
        /// 响应寻找宝箱;
        /// </summary>
        /// <param name="itemTypes">物品类型数组.</param>
        /// <param name="item">物品ID数组.</param>
        /// <param name="itemNum">物品数量数组.</param>
        public void ResponseFindLucky(ItemType[] itemTypes, int[] item, int[] itemNum)
        {
            // Because the arrays are shuffled first, the items are shown in a different order from
            // the one the server sent.
            IntRandom(ref itemTypes,ref item, ref itemNum);
            // Only a free draw locks the free button here; paid draws leave bIsFree as it is.
            if (isFreeReceive)
            {
                bIsFree = false;
                OpenTreasure.Instance.SetIsFree(bIsFree);
            }
            // Hides the treasure panel and shows the effect panel with its textures, the reverse
            // of OpenTreasure_Confirm.
            OpenTreasure.Instance.TreasureEffectTran.localScale = Vector3.zero;
            OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.one;
            OpenTreasureEffect.Instance.effectObj.SetActive(true);
            UITexture[] uiTexs = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
            for (int i = 0; i < uiTexs.Length; i++)
            {
                uiTexs[i].enabled = true;
            }

            // 品质,碎片特殊显示;
            string[] bigtypes = SysDef.GetConfig("openTreasure_high_quality").Split(new char[] { ',' });

            // Creates one effect entry per returned item, so itemTypes and itemNum must be at
            // least as long as item.
            OpenTreasureEffect.Instance.CreateItems(item.Length);
            int itemTypeId = 0;
            string iconStr = string.Empty;
            int itemQuality = 1;
            string titleStr = string.Empty;
            bool isChip = false;
            s_item_info.s_item_info_data itemData = null;
            List<s_resources_info.s_resources_info_data> resData = null;
            for (int i = 0; i < item.Length; i++)
            {
                itemQuality = 1;
                isChip = false;
                // Types with a resources row use that row's icon and name. Only types without one
                // reach the switch, which handles just enumItem; other types keep the previous
                // entry's iconStr and titleStr.
                resData = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { ((int)itemTypes[i]).ToString() });
                OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
                OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = 0;
                if (resData.Count > 0)
                {
                    iconStr = resData[0].icon;
                    titleStr = App.game.multiLangMgr.GetText(resData[0].name);
                }
                else
                {
                    switch (itemTypes[i])
                    {
                        case ItemType.enumItem:
                            itemData = s_item_info.GetDataById(item[i]);
                            iconStr = itemData.icon;
                            titleStr = App.game.multiLangMgr.GetText(itemData.name);
                            itemQuality = itemData.quality;
                            // Looks for the item's bigtype in the configured list, where j equals
                            // the list length if it is absent. The highlighted background needs
                            // both a listed bigtype and quality 4 or higher.
                            int j = 0;
                            for (j = 0; j < bigtypes.Length; j++)
                            {
                                if (int.Parse(bigtypes[j]) == itemData.bigtype)
                                    break;
                            }
                            if (j < bigtypes.Length && itemQuality >= 4)
                            {
                                OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = true;
                            }
                            else
                            {
                                OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
                            }
                            if (itemData.bigtype == 3)
                            {
                                isChip = true;
                            }
                            OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = item[i];
                            break;
                    }
                }
                OpenTreasureEffect.Instance.EffectItemsList[i].icon.SetTexture(iconStr);
                OpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(itemQuality);
                OpenTreasureEffect.Instance.EffectItemsList[i].iconChip.enabled = isChip;
                // Quality-1 entries have their title wrapped in a colour tag, while higher
                // qualities keep the plain title.
                if (itemQuality > 1)
                {
                    OpenTreasureEffect.Instance.EffectItemsList[i].Title = titleStr;
                }
                else
                {
                    OpenTreasureEffect.Instance.EffectItemsList[i].Title = "[eeffbd]" + titleStr + "[-]";
                }
                OpenTreasureEffect.Instance.EffectItemsList[i].ItemNum.text = "x" + itemNum[i];
            }
            OpenTreasureEffect.Instance.Play();
            // Subtracts 1 or 10 and then wraps into 1..10. For example, from 1 a single draw gives
            // 0, then (0 + 10) % 10 = 0, which becomes 10. From 3 a ten draw gives -7, then 3.
            if(isOneReceiveLuck)
            {
                remainLuckTime--;
            }else
            {
                remainLuckTime -= 10;
            }
			remainLuckTime = (remainLuckTime + 10) % 10;
			if(remainLuckTime == 0)
				remainLuckTime = 10;
            OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip", new string[] { remainLuckTime.ToString() });
        }

        private void Sync(int resource_id, Int64 resource_value, int resource_change, int resource_from)
        {
            // Only changes to Verve update the spirit label; other resources are ignored.
            if(resource_id == (int)lib.ResourceType.Verve)
            {
                OpenTreasure.Instance.lblSpirit.text = resource_value.ToString();
            }
        }

        private void OnLookupRankDetail(string e)
        {
            // The request goes out first and the flag is set right after, so the matching response
            // opens the rank board.
            MsgGift.SendActivityIntegral((IntegralType)GameConstant.INTEGRAL_TYPE_FESTIVAL);
            openScoreBoard = true;
        }

        private void OnExchange(string e)
        {
            // Asks for the exchange-equipment shop list; whatever shows the shop is handled by the
            // code that receives this response.
            MsgShop.SendFindShopLab(MsgShop.ShopType.EXCHANGE_EQUIPMENT, MsgShop.ShopTagType.other);
        }

        private void OnActivityRankInfoResponse(gift.ActivityIntegralResponse response)
        {
            // The spirit label is always updated. The banner and the rank board are handled only
            // when both timestamps are positive.
            OpenTreasure.Instance.lblSpirit.text = response.fragment.ToString();
            if (response.start_time > 0 && response.end_time > 0)
            {
                var startTime = TimeMgr.FormatStamp(response.start_time);
                var endTime = TimeMgr.FormatStamp(response.end_time);
                // The banner is shown only while the current time lies in the range [start, end),
                // and its deadline text reads year.month.day-hour.
                if (App.game.timeMgr.DtResult >= startTime && App.game.timeMgr.DtResult < endTime)
                {
                    OpenTreasure.Instance.transActivity.localScale = Vector3.one;
                    OpenTreasure.Instance.lblActivityDeadline.text = endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour;
                }
                if (openScoreBoard)
                {
                    openScoreBoard = false;
                    ExchageFrame.Register();
                    // The frame is registered and shown before its rankItems is read from
                    // ExchageFrame.Instance.
                    App.game.guiMgr.ShowFrame("Exchange");

                    // 计算各项数据
                    ExchangeView.ExchangeRank rank = ExchageFrame.Instance.rankItems;
                    rank.rankItems = new List<ExchangeView.ExchangeRankItem>();
                    List<gift.ActivityIntegralResponse.IntegralInfo> cdata = response.infos;
                    gift.ActivityIntegralResponse.IntegralInfo data = GetPlayerRankInfo(cdata);
                    rank.spirit = response.fragment;
                    rank.deadline = endTime.Year.ToString() + '.' + endTime.Month + '.' + endTime.Day + '-' + endTime.Hour;
                    // myRank stays 0 when the player is not found in infos.
                    if (data == null)
                        rank.myRank = 0;
                    else
                        rank.myRank = data.rank;
                    rank.myScore = response.integral;
                    rank.resourceIcon = CommonTools.GetPackageResIconName((int)ItemType.enumRes, (int)ResourceType.Verve);

                    // 升序排序
                    cdata.Sort(delegate(gift.ActivityIntegralResponse.IntegralInfo lhs, gift.ActivityIntegralResponse.IntegralInfo rhs)
                    {
                        // Sorting is in place by ascending rank, so response.infos itself is
                        // reordered and the board rows are added in rank order.
                        if (lhs.rank < rhs.rank)
                            return -1;
                        else if (lhs.rank == rhs.rank) return 0;
                        return 1;
                    });

                    // These are bonus rows of type 1. Each user's bonus is the number of the first
                    // row covering their rank, or 0.
                    var bonusCriteria = s_integral_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { "1" });
                    // 排序完成
                    foreach (var user in cdata)
                    {
                        ExchangeView.ExchangeRankItem item = new ExchangeView.ExchangeRankItem();
                        item.name = user.role_name;
                        item.rank = user.rank;
                        item.score = user.integral.ToString();
                        item.bonus = GetExchangeRankBonus(user.rank, bonusCriteria).ToString();
                        item.resourceIcon = rank.resourceIcon;
                        rank.rankItems.Add(item);
                    }
                    ExchangeView.Instance.UpdateView(rank);
                    ExchangeView.Instance.lblBoard.text = App.game.multiLangMgr.GetText(700624);
                }
            }
        }
    }
}
