/*
 * Runs the pet treasure draw window, which keeps two draw tracks side by side: one paid with
 * crystal (the Res fields) and one paid with blue diamonds (the Dia fields). Each track holds a
 * treasure table row chosen by player level, a countdown in whole seconds to its next free single
 * draw, a fractional-second accumulator fed by Update, and a count of draws left before the
 * guaranteed reward. The button handlers check the balance and send a draw request.
 * ResponseFindLucky and ResponseReceiveLucky take a track type, refresh that track's labels, and
 * the latter passes draw results on to the effect frame. A separate activity score request fills
 * the spirit label and, when the lookup button set openScoreBoard, builds the exchange ranking
 * board.
 */
using System;
using System.Collections.Generic;

namespace Seed
{
    class PetOpenTreasureFrame : GUIFrame
    {
        // 有免费次数的体系，应该有两个次数来记录

        public static new PetOpenTreasureFrame Instance = null;

        /// <summary>
        /// Write-only setters that overwrite per-track state. The wrap in ResponseReceiveLucky
        /// keeps a guaranteed counter inside 1 to 10 only if it already starts in that range.
        /// </summary>
        public int RemainLuckTimeRes
        { set { this.remainLuckTimeRes = value; } }

        // 剩余免费时间
        public int RemainTimeRes
        { set { this.remainTimeRes = value; } }

        // 剩余刷新时间
        public float NeedRefreshTimeRes
        { set { this.needRefreshTimeRes = value; } }

        // 剩余人品次数
        public int RemainLuckTimeDia
        { set { this.remainLuckTimeDia = value; } }

        // 剩余免费时间
        public int RemainTimeDia
        { set { this.remainTimeDia = value; } }

        // 剩余刷新时间
        public float NeedRefreshTimeDia
        { set { this.needRefreshTimeDia = value; } }

        /// <summary>
        /// Draws left before the guaranteed reward. It starts at 9 until a setter or a draw changes
        /// it.
        /// </summary>
        int remainLuckTimeRes = 9;  // 距离保底次数
        /// <summary>
        /// Row id in s_treasure_info for the crystal track, chosen by InitStart and 0 before that.
        /// Both the cost labels and the balance checks read it.
        /// </summary>
        int treasureIdRes = 0;
        /// <summary>
        /// Seconds until the next free single draw. A value of 0 or less makes the single draw
        /// free: the button skips its balance check and the response handlers show it as free.
        /// </summary>
        int remainTimeRes;
        /// <summary>
        /// Collects Update's deltaTime. Each whole second taken out of it lowers the countdown by
        /// one.
        /// </summary>
        float needRefreshTimeRes = 0;

        /// <summary>
        /// Set by the button handlers just before a request is sent. ResponseReceiveLucky reads it
        /// back to choose the counter step and the cost shown in the effect frame.
        /// </summary>
        bool isTenReceiveLuckRes = true;  //是否是10次抽奖，不是10次就是1次。

        /// <summary>
        /// Same roles as the crystal fields above, for the blue diamond track.
        /// </summary>
        int remainLuckTimeDia = 9;  // 距离保底次数
        int treasureIdDia = 0;
        int remainTimeDia;
        float needRefreshTimeDia = 0;

        bool isTenReceiveLuckDia = true;  //是否是10次抽奖，不是10次就是1次。

        /// <summary>
        /// Set only by the ranking lookup button, so that the next activity score reply opens the
        /// exchange board. Other replies, such as the one requested in InitStart, only refresh
        /// labels.
        /// </summary>
        bool openScoreBoard = false;

        /// <summary>
        /// One buffer shared by both countdown texts. Each Refresh method clears it first and takes
        /// its text out before returning.
        /// </summary>
        System.Text.StringBuilder serializeStr = new System.Text.StringBuilder();

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetOpenTreasureFrame>(UIName.PetOpenTreasure);
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame(UIName.PetOpenTreasure);
        }

        public override void RegisterEvents()
        {
            // Instance must be set before the time pause registration below, because that line
            // reaches the handler through Instance.
            PetOpenTreasureFrame.Instance = this;

            SyncResourceLogic.Instance.RegisterSync(this.Sync);

            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Diamond_One", this.PetOpenTreasure_Diamond_One);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Diamond_Ten", this.PetOpenTreasure_Diamond_Ten);

            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Res_One", this.PetOpenTreasure_Res_One);
            App.game.guiMgr.RegisterEvent("PetOpenTreasure_Res_Ten", this.PetOpenTreasure_Res_Ten);

            App.game.guiMgr.RegisterEvent("EXCHANGE_JOIN", this.OnLookupRankDetail);
            App.game.guiMgr.RegisterEvent("LOTTERY_EXCHANGE", this.OnExchange);

            // Subscribes with +=, but UnRegisteEvents clears the event by assigning null, which
            // also drops any other subscriber.
            MsgGift.onActivityIntegralResponse += OnActivityRankInfoResponse;
            App.game.localUserData.RegisterSyncLab(this.UpdateResLab);

            App.game.timeMgr.RegisterTimePausedEvent(PetOpenTreasureFrame.Instance.TimePausedEvent);
        }

        public override void UnRegisteEvents()
        {
            App.game.localUserData.UnRegisterSyncLab(this.UpdateResLab);
            // Must run before Instance is cleared, because it reaches the handler through
            // Instance.
            App.game.timeMgr.UnRegisterTimePausedEvent(PetOpenTreasureFrame.Instance.TimePausedEvent);

            PetOpenTreasureFrame.Instance = null;
            SyncResourceLogic.Instance.UnregisterSync(this.Sync);

            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Diamond_One");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Diamond_Ten");

            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Res_One");
            App.game.guiMgr.UnRegisterEvent("PetOpenTreasure_Res_Ten");

            App.game.guiMgr.UnRegisterEvent("EXCHANGE_JOIN");
            App.game.guiMgr.UnRegisterEvent("LOTTERY_EXCHANGE");

            MsgGift.onActivityIntegralResponse = null;
        }

        // 请求玩家排名使用，排序好了，应该只有一个玩家在这个列表中才对
        public static gift.ActivityIntegralResponse.IntegralInfo GetPlayerRankInfo(List<gift.ActivityIntegralResponse.IntegralInfo> info)
        {
            // Returns the first entry whose role_id matches the local user, or null for an empty
            // list or no match. List order does not matter, so this works before or after sorting.
            foreach (gift.ActivityIntegralResponse.IntegralInfo _all in info)
            {
                if (_all.role_id == App.game.localUserData.UserID)
                {
                    return _all;
                }
            }
            return null;
        }

        // 用写配置表的方式写死排名数量
        public static int GetExchangeRankBonus(int rank, List<s_integral_info.s_integral_info_data> bonusCriteria)
        {
            // Scans the rows in table order and returns the number of the first row whose
            // inclusive level_min to level_max range contains rank. For example, rank 3 with rows
            // 1–1 and 2–5 gives the second row's number. A rank outside every range gives 0.
            foreach (s_integral_info.s_integral_info_data _data in bonusCriteria)
            {
                if (rank >= _data.level_min && rank <= _data.level_max)
				    return _data.number;
            }
            return 0;
        }

        public override void Start()
        {
            base.Start();
            this.InitStart();
        }

        public override void Update()
        {
            base.Update();

            // Each track drains at most one second per frame. With 0.4 s frames the accumulator
            // reads 0.4, 0.8, 1.2, then drops to 0.2 while the countdown loses one second.
            needRefreshTimeRes += UnityEngine.Time.deltaTime;
            // The accumulator keeps growing while the countdown is 0. Once a new countdown is set,
            // that backlog is paid out at one second per frame unless a NeedRefreshTime setter
            // resets it first.
            if (remainTimeRes > 0 && needRefreshTimeRes > 1.0f)
            {
                --needRefreshTimeRes;
                --remainTimeRes;
                RefreshTimeRes();
            }

            needRefreshTimeDia += UnityEngine.Time.deltaTime;
            if (remainTimeDia > 0 && needRefreshTimeDia > 1.0f)
            {
                --needRefreshTimeDia;
                --remainTimeDia;
                RefreshTimeDia();
            }
        }

        public void PetOpenTreasure_Close()
        {
            App.game.guiMgr.CloseFrame(UIName.PetOpenTreasure);
            UnRegister();
        }

        /// <summary>
        /// A single diamond draw checks the balance only while the countdown runs. At 0 it is the
        /// free draw and is sent without a check.
        /// </summary>
        private void PetOpenTreasure_Diamond_One(string msg)
        {
            s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdDia);
            if (drawInfo != null)
            {
                if (remainTimeDia > 0 && drawInfo.one_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(noEnoughResStr);
                    return;
                }

                // Must be set before sending, because ResponseReceiveLucky reads it back when the
                // result arrives.
                isTenReceiveLuckDia = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond, isTenReceiveLuckDia);
            }
        }

        /// <summary>
        /// The ten draw has no free case, so it always compares ten_bluediamond with the blue
        /// diamond balance.
        /// </summary>
        private void PetOpenTreasure_Diamond_Ten(string msg)
        {
            s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdDia);
            if (drawInfo != null)
            {
                if (drawInfo.ten_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(noEnoughResStr);
                    return;
                }

                isTenReceiveLuckDia = true;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond, isTenReceiveLuckDia);
            }
        }

        /// <summary>
        /// Mirrors the single diamond draw for the crystal track. The table's one_bluediamond
        /// column is compared with the crystal balance, and the check is skipped when the free
        /// countdown is 0.
        /// </summary>
        private void PetOpenTreasure_Res_One(string msg)
        {
            s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdRes);
            if (drawInfo != null)
            {
                if (remainTimeRes > 0 && drawInfo.one_bluediamond > App.game.localUserData.Crystal)
                {
                    string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_crystal");
                    ObtainTipsFrame.AddStringTip(noEnoughResStr);
                    return;
                }

                isTenReceiveLuckRes = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostRes, isTenReceiveLuckRes);
            }
        }

        /// <summary>
        /// Ten crystal draws always check ten_bluediamond against the crystal balance.
        /// </summary>
        private void PetOpenTreasure_Res_Ten(string msg)
        {
            s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdRes);
            if (drawInfo != null)
            {
                if (drawInfo.ten_bluediamond > App.game.localUserData.Crystal)
                {
                    string noEnoughResStr = App.game.multiLangMgr.GetText("hint_noenough_crystal");
                    ObtainTipsFrame.AddStringTip(noEnoughResStr);
                    return;
                }

                isTenReceiveLuckRes = true;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.PetCostRes, isTenReceiveLuckRes);
            }
        }

        /// <summary>
        /// Scans ids 1 through GetDataCount. For each track it keeps the last row whose level range
        /// holds the player's level, so with overlapping ranges the higher id wins. Rows of type
        /// LuckType_PetDiamond set the crystal track and rows of type LuckType_Item set the diamond
        /// track.
        /// </summary>
        private void InitStart()
        {
            int dataCount = s_treasure_info.GetDataCount();
            s_treasure_info.s_treasure_info_data drawInfo = null;
            for (int i=0; i<dataCount; ++i)
            {
                // Ids are read as consecutive from 1. An id with no row returns null and is
                // skipped.
                drawInfo = s_treasure_info.GetDataById(i + 1);
                if (drawInfo != null)
                {
                    if (drawInfo.level_min <= App.game.localUserData.Level && drawInfo.level_max >= App.game.localUserData.Level && LuckType.LuckType_PetDiamond == (LuckType)drawInfo.type)
                    {
                        treasureIdRes = i + 1;
                    }

                    if (drawInfo.level_min <= App.game.localUserData.Level && drawInfo.level_max >= App.game.localUserData.Level && LuckType.LuckType_Item == (LuckType)drawInfo.type)
                    {
                        treasureIdDia = i + 1;
                    }
                }
            }

            drawInfo = s_treasure_info.GetDataById(treasureIdRes);
            PetOpenTreasure.Instance.OneCostReslabel = drawInfo.one_bluediamond.ToString();
            PetOpenTreasure.Instance.TenCostReslabel = drawInfo.ten_bluediamond.ToString();

            drawInfo = s_treasure_info.GetDataById(treasureIdDia);
            PetOpenTreasure.Instance.OneCostDiamondlabel = drawInfo.one_bluediamond.ToString();
            PetOpenTreasure.Instance.TenCostDiamondlabel = drawInfo.ten_bluediamond.ToString();

            // Fills the balance labels, then requests the activity score. With openScoreBoard
            // still false, that reply only updates the spirit and activity labels.
            UpdateUseInfo();
            MsgGift.SendActivityIntegral(gift.IntegralType.INT_CONVERT_PET);

            // Takes the icon of the first resource row whose type is the pet fragment type. At
            // least one such row must exist, or the index throws.
            List<s_resources_info.s_resources_info_data> dataList = s_resources_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { ((int)ResourceType.ResourceType_PetFragment).ToString() });
            PetOpenTreasure.Instance.spiritIcon.SetTexture(dataList[0].icon);
        }

        private void UpdateUseInfo()
        {
            // Crystal is shown through CommonTools.NumberFormat, while blue diamonds are shown as
            // the raw number.
            PetOpenTreasure.Instance.Coinlabel = CommonTools.NumberFormat(App.game.localUserData.Crystal);
            PetOpenTreasure.Instance.Diamondlabel = App.game.localUserData.Diaminds_Blue.ToString();
        }

        /// <summary>
        /// Registered with localUserData as a sync callback. Only developer and resource syncs
        /// refresh the balances.
        /// </summary>
        private void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.Sync_Developer || type == profile.Sync.SyncType.Sync_Resource)
            {
                UpdateUseInfo();
            }
        }

        public void ResponseFindLucky(MsgGift.OpenTreasureTypeE type)
        {
            // The smaller of the two countdowns goes into petFreeTime. For example, 120 s on
            // crystal and 45 s on diamonds stores 45.
            App.game.localUserData.petFreeTime = remainTimeRes;
            // 设置剩余的免费时间
            if (remainTimeDia < remainTimeRes)
            {
                App.game.localUserData.petFreeTime = remainTimeDia;
            }

            // 资源
            if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
            {
                // Updates only the track named by type. The single draw shows as free at 0 or
                // below, and the title shows the guaranteed counter unchanged.
                if (remainTimeRes > 0)
                {
                    PetOpenTreasure.Instance.SetOneCostResFree(false);
                }
                else
                {
                    PetOpenTreasure.Instance.SetOneCostResFree(true);
                }
                PetOpenTreasure.Instance.OneCostResTitlelabel = App.game.multiLangMgr.GetText("7400357", remainLuckTimeRes.ToString());
                PetOpenTreasure.Instance.TenCostResTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_res_get_pet_total");
            }
            // 人民币
            else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
            {
                if (remainTimeDia > 0)
                {
                    PetOpenTreasure.Instance.SetOneCostDiamondFree(false);
                }
                else
                {
                    PetOpenTreasure.Instance.SetOneCostDiamondFree(true);
                }
                PetOpenTreasure.Instance.OneCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_remain", remainLuckTimeDia.ToString());
                PetOpenTreasure.Instance.TenCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_total");
            }
        }

        public void ResponseReceiveLucky(MsgGift.OpenTreasureTypeE type, lib.ItemType[] itemTypes, int[] item, int[] itemNum)
        {
            App.game.localUserData.petFreeTime = remainTimeRes;
            // 设置剩余的免费时间
            if (remainTimeDia < remainTimeRes)
            {
                App.game.localUserData.petFreeTime = remainTimeDia;
            }

            // 资源
            if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
            {
                bool isTenReceiveLuck = false;
                // If the effect frame is already open, its IsTenReceiveLuck flag decides the
                // counter step. Otherwise the flag set by this frame's button handler decides it.
                if (PetOpenTreasureEffectFrame.Instance == null)
                {
                    isTenReceiveLuck = isTenReceiveLuckRes;
                }
                else
                {
                    isTenReceiveLuck = PetOpenTreasureEffectFrame.Instance.IsTenReceiveLuck;
                }
                if (isTenReceiveLuck)
                {
                    remainLuckTimeRes -= 10;
                }
                else
                {
                    --remainLuckTimeRes;
                }
                // Keeps the counter in 1 to 10. A single draw from 3 gives 2. A single draw from 1
                // gives 0, which becomes 10. A ten draw from 3 gives -7, then 3, so ten draws
                // leave the counter where it was.
                remainLuckTimeRes = (remainLuckTimeRes + 10) % 10;
                if (remainLuckTimeRes == 0)
                {
                    remainLuckTimeRes = 10;
                }

                if (remainTimeRes > 0)
                {
                    PetOpenTreasure.Instance.SetOneCostResFree(false);
                }
                else
                {
                    PetOpenTreasure.Instance.SetOneCostResFree(true);
                }
                PetOpenTreasure.Instance.OneCostResTitlelabel = App.game.multiLangMgr.GetText("7400357", remainLuckTimeRes.ToString());
                PetOpenTreasure.Instance.TenCostResTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_res_get_pet_total");
            }
            // 人民币
            else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
            {
                bool isTenReceiveLuck = false;
                // Same flag choice and counter rule as the crystal branch.
                if (PetOpenTreasureEffectFrame.Instance == null)
                {
                    isTenReceiveLuck = isTenReceiveLuckDia;
                }
                else
                {
                    isTenReceiveLuck = PetOpenTreasureEffectFrame.Instance.IsTenReceiveLuck;
                }
                if (isTenReceiveLuck)
                {
                    remainLuckTimeDia -= 10;
                }
                else
                {
                    --remainLuckTimeDia;
                }
                remainLuckTimeDia = (remainLuckTimeDia + 10) % 10;
                if (remainLuckTimeDia == 0)
                {
                    remainLuckTimeDia = 10;
                }

                if (remainTimeDia > 0)
                {
                    PetOpenTreasure.Instance.SetOneCostDiamondFree(false);
                }
                else
                {
                    PetOpenTreasure.Instance.SetOneCostDiamondFree(true);
                }
                PetOpenTreasure.Instance.OneCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_remain", remainLuckTimeDia.ToString());
                PetOpenTreasure.Instance.TenCostDiamondTitlelabel = App.game.multiLangMgr.GetText("petopenTreasure_get_pet_total");
            }

            // The effect frame is registered only when it is not already open, and only then are
            // its cost icon and number filled from this frame's flag for the track. An effect
            // frame that is already open keeps the costs it shows.
            if (PetOpenTreasureEffectFrame.Instance == null)
            {
                PetOpenTreasureEffectFrame.Register(true);

                if (type == MsgGift.OpenTreasureTypeE.PetCostRes)
                {
                    s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdRes);
                    if (isTenReceiveLuckRes)
                    {
                        PetOpenTreasureEffect.Instance.TenCostIcon = CommonTools.ItemTypeIcon(lib.ItemType.ItemType_Crystal, 0);
                        PetOpenTreasureEffect.Instance.TenCostNum = drawInfo.ten_bluediamond.ToString();
                    }
                    else
                    {
                        PetOpenTreasureEffect.Instance.OneCostIcon = CommonTools.ItemTypeIcon(lib.ItemType.ItemType_Crystal, 0);
                        PetOpenTreasureEffect.Instance.OneCostNum = drawInfo.one_bluediamond.ToString();
                    }
                }
                else if (type == MsgGift.OpenTreasureTypeE.PetCostDiamond)
                {
                    s_treasure_info.s_treasure_info_data drawInfo = s_treasure_info.GetDataById(treasureIdDia);
                    if (isTenReceiveLuckDia)
                    {
                        PetOpenTreasureEffect.Instance.TenCostIcon = CommonTools.ItemTypeIcon(lib.ItemType.ItemType_DiamondBlue, 0);
                        PetOpenTreasureEffect.Instance.TenCostNum = drawInfo.ten_bluediamond.ToString();
                    }
                    else
                    {
                        PetOpenTreasureEffect.Instance.OneCostIcon = CommonTools.ItemTypeIcon(lib.ItemType.ItemType_DiamondBlue, 0);
                        PetOpenTreasureEffect.Instance.OneCostNum = drawInfo.one_bluediamond.ToString();
                    }
                }
            }
            // Relies on the effect frame's Instance being set, either because it was already open
            // or through the Register call above. The current row ids go to it before the results.
            PetOpenTreasureEffectFrame.Instance.TreasureIdRes = treasureIdRes;
            PetOpenTreasureEffectFrame.Instance.TreasureIdDia = treasureIdDia;

            PetOpenTreasureEffectFrame.Instance.ResponseReceiveLucky(type, itemTypes, item, itemNum);

            // PetTapFrame's Instance must also exist when a draw result arrives.
            PetTapFrame.Instance.RefreshBagPetEffect();
        }

        private void TimePausedEvent(TimeSpan pausedTime)
        {
            // Subtracts the paused span in whole seconds from both countdowns. The Refresh methods
            // clamp a negative result to 0 and then send a find-lucky request, even if that
            // countdown was already 0 before the pause.
            remainTimeRes -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            RefreshTimeRes();

            remainTimeDia -= (int)TimeMgr.TransTimeSpanToSeconds(pausedTime);
            RefreshTimeDia();
        }

        /// <summary>
        /// Formats the countdown as zero-padded hh:mm:ss, so 3725 s gives 01:02:05. Hours are not
        /// wrapped, so 100 hours or more shows three hour digits.
        /// </summary>
        private void RefreshTimeRes()
        {
            if (remainTimeRes < 0)
                remainTimeRes = 0;

            int hour = 0, minute = 0, second = 0;
            hour = remainTimeRes / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            if (hour < 10)
                serializeStr.Append("0");
            serializeStr.Append(hour.ToString());
            serializeStr.Append(":");

            minute = remainTimeRes % 3600 / 60;
            if (minute < 10)
                serializeStr.Append("0");
            serializeStr.Append(minute.ToString());
            serializeStr.Append(":");

            second = remainTimeRes  % 60;
            if (second < 10)
                serializeStr.Append("0");
            serializeStr.Append(second.ToString());

            PetOpenTreasure.Instance.OneResFreelabel = App.game.multiLangMgr.GetText("hint_free_res_time", serializeStr.ToString());

            // Every call that leaves the countdown at 0 sends a find-lucky request for the crystal
            // track.
            if (remainTimeRes == 0)
            {
                MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetCostRes);
            }
        }

        /// <summary>
        /// Same clamp, format and zero-time request as RefreshTimeRes, but for the diamond track
        /// and its own label.
        /// </summary>
        private void RefreshTimeDia()
        {
            if (remainTimeDia < 0)
                remainTimeDia = 0;

            int hour = 0, minute = 0, second = 0;
            hour = remainTimeDia / 3600;
            serializeStr.Remove(0, serializeStr.Length);
            if (hour < 10)
                serializeStr.Append("0");
            serializeStr.Append(hour.ToString());
            serializeStr.Append(":");

            minute = remainTimeDia % 3600 / 60;
            if (minute < 10)
                serializeStr.Append("0");
            serializeStr.Append(minute.ToString());
            serializeStr.Append(":");

            second = remainTimeDia % 60;
            if (second < 10)
                serializeStr.Append("0");
            serializeStr.Append(second.ToString());
            PetOpenTreasure.Instance.OneDiamondFreelabel = App.game.multiLangMgr.GetText("hint_free_diamond_time", serializeStr.ToString());

            if (remainTimeDia == 0)
            {
                MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond);
            }
        }

        /// <summary>
        /// Writes power into the combat field of the pet found by id. The pet must exist, because
        /// the lookup result is used directly.
        /// </summary>
        public void UpdatePower(int petId, int power)
        {
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById(petId);

            petInfo.combat = power;
        }

        /// <summary>
        /// Registered with SyncResourceLogic. Only changes to resource id 20 update the spirit
        /// label, which shows the new total rather than the change.
        /// </summary>
        void Sync(int resource_id, long resource_value, int resource_change, int resource_from)
        {
            if (resource_id == 20)
            {
                PetOpenTreasure.Instance.lblSpirit.text = resource_value.ToString();
            }
        }

        /// <summary>
        /// Only requests the data and sets the flag. The board opens when the reply reaches
        /// OnActivityRankInfoResponse.
        /// </summary>
        void OnLookupRankDetail(string e)
        {
            MsgGift.SendActivityIntegral(gift.IntegralType.INT_CONVERT_PET);
            openScoreBoard = true;
        }

        /// <summary>
        /// Requests the pet exchange shop listing with the other tag.
        /// </summary>
        void OnExchange(string e)
        {
            MsgShop.SendFindShopLab(MsgShop.ShopType.EXCHANGE_PET, MsgShop.ShopTagType.other);
        }

        // 积分收到消息
        void OnActivityRankInfoResponse(gift.ActivityIntegralResponse response)
        {
            // 展示
            PetOpenTreasure.Instance.lblSpirit.text = response.fragment.ToString();
            // Both timestamps must be positive. Otherwise neither the activity panel nor the board
            // is shown, and openScoreBoard stays set for a later reply.
            if (response.start_time > 0 && response.end_time > 0)
            {
                DateTime activityStartTime = TimeMgr.FormatStamp(response.start_time);
                DateTime activityEndTime = TimeMgr.FormatStamp(response.end_time);
                // The activity panel is shown only while the current time lies in [start, end).
                // The deadline text is Year.Month.Day-Hour with no zero padding.
                if (App.game.timeMgr.DtResult >= activityStartTime && App.game.timeMgr.DtResult < activityEndTime)
                {
                    PetOpenTreasure.Instance.transActivity.localScale = UnityEngine.Vector3.one;
                    PetOpenTreasure.Instance.lblActivityDeadline.text = activityEndTime.Year.ToString() + '.' + activityEndTime.Month + '.' + activityEndTime.Day + '-' + activityEndTime.Hour;
                }
                
                // The board opens whenever both timestamps are present, even outside the activity
                // window, and the flag is cleared so that only one reply opens it.
                if (openScoreBoard)
                {
                    openScoreBoard = false;

                    // 需要覆盖下一层FRAME打开
                    ExchageFrame.Register();
                    App.game.guiMgr.ShowFrame(UIName.Exchange);

                    // The rank list is replaced with a new one every time the board opens.
                    ExchangeView.ExchangeRank rankItem = ExchageFrame.Instance.rankItems;
                    rankItem.rankItems = new List<ExchangeView.ExchangeRankItem>();
                    List<gift.ActivityIntegralResponse.IntegralInfo> tmpList = response.infos;

                    // 找到玩家
                    gift.ActivityIntegralResponse.IntegralInfo playerInfo = GetPlayerRankInfo(tmpList);

                    // 提前处理数据
                    rankItem.spirit = response.fragment;
                    rankItem.deadline = activityEndTime.Year.ToString() + '.' + activityEndTime.Month + '.' + activityEndTime.Day + '-' + activityEndTime.Hour;
                    // A player missing from the list is shown with rank 0.
                    if (playerInfo == null)
                    {
                        rankItem.myRank = 0;
                    }
                    else
                    {
                        rankItem.myRank = playerInfo.rank;
                    }
                    rankItem.myScore = response.integral;
                    rankItem.resourceIcon = CommonTools.GetPackageResIconName((int)lib.ItemType.ItemType_Resource,(int)lib.ResourceType.ResourceType_PetFragment);

                    // 整理排行数据
                    tmpList.Sort(delegate (gift.ActivityIntegralResponse.IntegralInfo lhs, gift.ActivityIntegralResponse.IntegralInfo rhs)
                    {
                        // Sorts response.infos in place by ascending rank. List.Sort is not
                        // stable, so entries with equal rank may appear in any order.
                        if (lhs.rank < rhs.rank)
                            return -1;
                        else if (lhs.rank == rhs.rank)
                            return 0;
                        else
                            return 1;
                    });

                    // Reward rows for the pet exchange activity type, passed to
                    // GetExchangeRankBonus for each listed entry.
                    List<s_integral_info.s_integral_info_data> bonusCriteria = s_integral_info.GetDataByQuery(new string[] { "type" }, new string[] { "==" }, new string[] { ((int)gift.IntegralType.INT_CONVERT_PET).ToString() });

                    // 转换数据
                    foreach (gift.ActivityIntegralResponse.IntegralInfo each in tmpList)
                    {
                        ExchangeView.ExchangeRankItem tmpItem = new ExchangeView.ExchangeRankItem();
                        tmpItem.name = each.role_name;
                        tmpItem.rank = each.rank;
                        tmpItem.score = each.integral.ToString();
                        tmpItem.bonus = GetExchangeRankBonus(each.rank, bonusCriteria).ToString();
                        tmpItem.resourceIcon = rankItem.resourceIcon;

                        rankItem.rankItems.Add(tmpItem);
                    }

                    ExchangeView.Instance.UpdateView(rankItem);
                    ExchangeView.Instance.lblBoard.text = App.game.multiLangMgr.GetText(700623);
                }
            }
        }
    }
}
