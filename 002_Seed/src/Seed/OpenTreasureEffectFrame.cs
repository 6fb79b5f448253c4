/*
 * Drives the treasure-draw screen. Start picks the treasure tier for the player's level, fills the
 * preview pages from the tier's one-draw and ten-draw drop lists, sets the preview title and hides
 * the result effect. The one-draw and ten-draw buttons check the tier's blue-diamond cost, set the
 * draw-mode flags on OpenTreasureFrame and send the draw request. The reply goes to
 * ResponseFindLucky, which shuffles the results, fills and plays the effect and updates the
 * remaining-count title. GUI events and the view's music callbacks are bound in RegisterEvents and
 * removed in UnRegisteEvents. Confirm closes and unregisters the frame.
 */
using System;
using System.Collections.Generic;
using System.Timers;

using lib;
using UnityEngine;

using proto.cmd;
using proto.common;


namespace Seed
{
    class OpenTreasureEffectFrame :GUIFrame
    {
        static public OpenTreasureEffectFrame Instance = null;

        public static void Register(bool bShow)
        {
            App.game.guiMgr.RegisterFrame<OpenTreasureEffectFrame>("OpenTreasureEffect");
            if(bShow)
            {
                App.game.guiMgr.ShowFrame("OpenTreasureEffect", false);
            }
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("OpenTreasureEffect", false);
        }

        /// <summary>
        /// The string keys must match the event names the view raises. The two music delegates let
        /// the view trigger the draw sounds through this frame.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("OpenTreasureEffect_One", OpenTreasureEffect_One);
            App.game.guiMgr.RegisterEvent("OpenTreasureEffect_Ten", OpenTreasureEffect_Ten);
            App.game.guiMgr.RegisterEvent("OpenTreasureEffect_Confirm", OpenTreasureEffect_Confirm);
            App.game.guiMgr.RegisterEvent("OpenTreasureEffect_EffectClickItem", OpenTreasureEffect_EffectClickItem);
            OpenTreasureEffect.Instance.playOneMusic = PlayOneMusic;
            OpenTreasureEffect.Instance.playTenMusic = PlayTenMusic;
        }

        /// <summary>
        /// Clears the view's music callbacks before dropping Instance, so the view no longer calls
        /// into this frame.
        /// </summary>
        public override void UnRegisteEvents()
        {
            OpenTreasureEffect.Instance.playOneMusic = null;
            OpenTreasureEffect.Instance.playTenMusic = null;

            Instance = null;
            App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_One");
            App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_Ten");
            App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_Confirm");
            App.game.guiMgr.UnRegisterEvent("OpenTreasureEffect_EffectClickItem");
        }

        /// <summary>
        /// Read from config in Start with int.Parse, which throws if the configured value is not an
        /// integer.
        /// </summary>
        public int RefreshHour;
        /// <summary>
        /// A 1-based tier id set in Start; it keeps its default 0 when no tier's level range
        /// contains the player's level.
        /// </summary>
        private int treasureId;

        public override void Start()
        {
            base.Start();
            //大转盘刷新时间
            RefreshHour = int.Parse(SysDef.GetConfig("system_daily_refresh_hour"));
            // Scans ids 1..count and keeps the first tier whose level_min..level_max contains the
            // player's level. For example, at level 25 with tier 1 covering 1–19 and tier 2
            // covering 20–39, treasureId becomes 2.
            int count = s_treasure_info.GetDataCount();
            s_treasure_info.s_treasure_info_data data = null;
            //找到对应的寻宝等级
            for (int i = 0; i < count; i++)
            {
                data = s_treasure_info.GetDataById(i + 1);
                if (data != null)
                {
                    if (data.level_min <= App.game.localUserData.Level && data.level_max >= App.game.localUserData.Level)
                    {
                        treasureId = i + 1;
                        break;
                    }
                }
            }

            //处理宝箱预览
            if (data != null)
            {
                // The drop strings hold ';'-separated entries with ','-separated fields: field 0
                // is the type, field 1 the item id and field 3 the count. Pages cover both lists;
                // for example, 6 one-draw entries plus 9 ten-draw entries at 8 per page give
                // ceil(15/8) = 2 pages.
                string oneDropData = CommonTools.GetDropPacketData(data.one_drop_packet);
                string tenDropData = CommonTools.GetDropPacketData(data.ten_drop_packet);
                string[] oneDrop = oneDropData.Split(';');
                string[] tenDrop = tenDropData.Split(';');
                int totalPage = UnityEngine.Mathf.CeilToInt((float)(oneDrop.Length + tenDrop.Length) / (float)OpenTreasureObjsController.Instance.GetPerpageCount());
                OpenTreasureObjsController.Instance.AddPages(totalPage);
                OpenTreasureItem item = null;
                int type = 0;
                string icon = string.Empty;
                int quar = 1;
                bool chip = false;
                for (int j = 0; j < oneDrop.Length; j++)
                {
                    // Quality and the chip flag are reset for every entry, so only item entries
                    // change them.
                    quar = 1;
                    chip = false;
                    string[] oneItemData = oneDrop[j].Split(',');
                    type = int.Parse(oneItemData[0]);
                    item = OpenTreasureObjsController.Instance.GetItemByIndex(j);
                    switch (type)
                    {
                        //经验
                        case 1:
                            icon = "exp_icon2";
                            break;
                        //金币
                        case 2:
                            icon = "jinbi_icon";
                            break;
                        //金券
                        case 3:
                        case 4:
                            icon = "coin_icon";
                            break;
                        //道具,改为读静态数据
                        case 5:
                            // Item entries take their icon and quality from the static item table
                            // and record their id for tooltips. Items with bigtype 3 show the chip
                            // overlay.
                            s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(int.Parse(oneItemData[1]));
                            icon = itemInfo.icon;
                            item.objItemID = int.Parse(oneItemData[1]);
                            quar = itemInfo.quality;
                            if (itemInfo.bigtype == 3)
                            {
                                chip = true;
                            }
                            break;
                        //工分
                        case 6:
                            break;
                        //精气
                        case 7:
                            icon = "jingqi_icon";
                            break;
                        //讨伐点
                        case 8:
                            icon = "taofadian_icon";
                            break;
                        //宠物魂玉
                        case 9:
                            icon = "petsoul_icon";
                            break;
                        //兵符之魂
                        case 11:
                            icon = "zihun_icon";
                            break;
                        //好感度
                        case 17:
                            icon = CommonTools.GetPackageResIconName(17, type);
                            break;
                        default:
                            break;
                    }
                    item.icon.SetTexture(icon);
                    item.SetQuality(quar);
                    item.ItemNum.text = "x" + oneItemData[3];
                    item.iconChip.enabled = chip;
                }
                for (int k = 0; k < tenDrop.Length; k++)
                {
                    quar = 1;
                    chip = false;
                    string[] tenItemData = tenDrop[k].Split(',');
                    type = int.Parse(tenItemData[0]);
                    // Ten-draw entries fill the slots right after the one-draw entries, so their
                    // index is offset by oneDrop.Length.
                    item = OpenTreasureObjsController.Instance.GetItemByIndex(oneDrop.Length + k);
                    switch (type)
                    {
                        //经验
                        case 1:
                            icon = "exp_icon2";
                            break;
                        //金币
                        case 2:
                            icon = "jinbi_icon";
                            break;
                        //金券
                        case 3:
                        case 4:
                            icon = "coin_icon";
                            break;
                        //道具,改为读静态数据
                        case 5:
                            s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(int.Parse(tenItemData[1]));
                            icon = itemInfo.icon;
                            item.objItemID = int.Parse(tenItemData[1]);
                            quar = itemInfo.quality;
                            if (itemInfo.bigtype == 3)
                            {
                                chip = true;
                            }
                            break;
                        //工分
                        case 6:
                            break;
                        //精气
                        case 7:
                            icon = "jingqi_icon";
                            break;
                        //讨伐点
                        case 8:
                            icon = "taofadian_icon";
                            break;
                        //宠物魂玉
                        case 9:
                            icon = "petsoul_icon";
                            break;
                        //兵符之魂
                        case 11:
                            icon = "zihun_icon";
                            break;
                        //好感度
                        case 17:
                            icon = CommonTools.GetPackageResIconName(17, type);
                            break;
                        default:
                            break;
                    }
                    item.icon.SetTexture(icon);
                    item.SetQuality(quar);
                    item.ItemNum.text = "x" + tenItemData[3];
                    item.iconChip.enabled = chip;
                }
            }
            //处理宝箱的标题文案
            if (OpenTreasureFrame.Instance != null)
            {
                OpenTreasure.Instance.SetIsTreasure(true);
                // The title shows the level rounded down to tens; level 37 shows 30.
                OpenTreasure.Instance.PreviewTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_preview_title", new string[] { (App.game.localUserData.Level / 10 * 10).ToString() });
            }   

            //获得物品预览隐藏
            OpenTreasureEffect.Instance.gameObject.transform.localScale = Vector3.zero;
            OpenTreasureEffect.Instance.effectObj.SetActive(false);
            UITexture[] textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
            for (int i = 0; i < textures.Length; i++)
            {
                textures[i].enabled = false;
            }
            OpenTreasureEffect.Instance.congratulation = App.game.multiLangMgr.GetText("openTreasure_congratulation");
        }

        public override void Update()
        {
            base.Update();       
        }

        /// <summary>
        /// Sends nothing unless OpenTreasureFrame is open and the tier row exists. If the balance
        /// is below the one-draw cost, a text tip is queued instead. The flags are set before
        /// sending so ResponseFindLucky knows this was a paid single draw.
        /// </summary>
        private void OpenTreasureEffect_One(string msg)
        {
            if (OpenTreasureFrame.Instance == null)
            {
                return;
            }
            s_treasure_info.s_treasure_info_data data = s_treasure_info.GetDataById(treasureId);
            if (data != null)
            {
                if (data.one_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string hintContent = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(hintContent);
                    return;
                }
                OpenTreasureFrame.Instance.isOneReceiveLuck = true;
                OpenTreasureFrame.Instance.isFreeReceive = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.Normal, false);
            }
        }

        /// <summary>
        /// Same check against the ten-draw cost. Setting isOneReceiveLuck to false makes
        /// ResponseFindLucky subtract 10 from the remaining count.
        /// </summary>
        private void OpenTreasureEffect_Ten(string msg)
        {
            if (OpenTreasureFrame.Instance == null)
            {
                return;
            }
            s_treasure_info.s_treasure_info_data data = s_treasure_info.GetDataById(treasureId);
            if (data != null)
            {
                if (data.ten_bluediamond > App.game.localUserData.Diaminds_Blue)
                {
                    string hintContent = App.game.multiLangMgr.GetText("hint_noenough_coin");
                    ObtainTipsFrame.AddStringTip(hintContent);
                    return;
                }
                OpenTreasureFrame.Instance.isOneReceiveLuck = false;
                OpenTreasureFrame.Instance.isFreeReceive = false;
                MsgGift.SendReceiveLucky(MsgGift.OpenTreasureTypeE.Normal, true);
            }
        }

        private void OpenTreasure_ClickItem(string msg)
        {
            // msg is an index within the current page, converted here to a global slot. For
            // example, page 2 at 8 per page with msg "3" gives slot 19.
            int itemIndex = int.Parse(msg);
            itemIndex = OpenTreasureObjsController.Instance.curPageNum * OpenTreasureObjsController.Instance.GetPerpageCount() + itemIndex;
            OpenTreasureItem curItem = OpenTreasureObjsController.Instance.GetItemByIndex(itemIndex);
            if (curItem.objItemID >= 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(curItem.objItemID, curItem.icon.transform.position, 5);
            }
        }

        private void OpenTreasureEffect_EffectClickItem(string msg)
        {
            // Only entries with a positive objItemID get a tooltip; ResponseFindLucky sets a
            // nonzero id only for ITEM results.
            int itemIndex = int.Parse(msg);
            if (OpenTreasureEffect.Instance.EffectItemsList[itemIndex].objItemID > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(OpenTreasureEffect.Instance.EffectItemsList[itemIndex].objItemID, OpenTreasureEffect.Instance.EffectItemsList[itemIndex].icon.transform.position, 5);
            }
        }

        private void OpenTreasureEffect_Confirm(string msg)
        {
            App.game.guiMgr.CloseFrame("OpenTreasureEffect");
            UnRegister();
        }

        public void ResponseFindLucky(bool isFree)
        {

        }

        /// <summary>
        /// Swaps the three parallel arrays at the same indices, so each type, id and count stay
        /// together; the arrays must be equal in length. r.Next(0, itemCount) returns an index from
        /// 0 to Length-2, and each position i is exchanged with that index when the two differ.
        /// </summary>
        private void IntRandom(ref ItemType[] itemTypes, ref int[] item, ref int[] itemNum)
        {
            System.Random r = new System.Random();
            int randomIndex = 0;
            ItemType curType = ItemType.NONE;
            int curItem = 0;
            int curNum = 0;
            int itemCount = (itemTypes.Length - 1);
            for (int i = 0; i < itemTypes.Length; i++)
            {
                randomIndex = r.Next(0, itemCount);
                if (randomIndex != i)
                {
                    //类型
                    curType = itemTypes[i];
                    itemTypes[i] = itemTypes[randomIndex];
                    itemTypes[randomIndex] = curType;
                    //物品ID
                    curItem = item[i];
                    item[i] = item[randomIndex];
                    item[randomIndex] = curItem;
                    //数量
                    curNum = itemNum[i];
                    itemNum[i] = itemNum[randomIndex];
                    itemNum[randomIndex] = curNum;
                }
            }
        }

        /// <summary>
        /// Server reply for a paid or free draw. The three arrays describe the results by position.
        /// Nothing happens unless OpenTreasureFrame is open.
        /// </summary>
        public void ResponseFindLucky(ItemType[] itemTypes, int[] item, int[] itemNum)
        {
            if (OpenTreasureFrame.Instance == null)
            {
                return;
            }
            //将返回的内容顺序打乱
            IntRandom(ref itemTypes, ref item, ref itemNum);

            // A free draw sets bIsFree to false and pushes that state to the OpenTreasure view.
            if (OpenTreasureFrame.Instance.isFreeReceive)
            {
                OpenTreasureFrame.Instance.bIsFree = false;               
                OpenTreasure.Instance.SetIsFree(OpenTreasureFrame.Instance.bIsFree);
            }

            //播放动画
            OpenTreasureEffect.Instance.effectObj.SetActive(true);
            UITexture[] textures = OpenTreasureEffect.Instance.gameObject.GetComponentsInChildren<UITexture>();
            for (int i = 0; i < textures.Length; i++)
            {
                textures[i].enabled = true;
            }
            //获得需要显示特效背景的物品大类
            string[] bgIconQualitys = SysDef.GetConfig("openTreasure_high_quality").Split(',');

            OpenTreasureEffect.Instance.CreateItems(item.Length);
            int icontype = 0;
            string icon = string.Empty;
            int quar = 1;
            string desc = string.Empty;
            bool chip = false;
            s_item_info.s_item_info_data curInfoData = null;
            List<s_resources_info.s_resources_info_data> infoDatas = null;
            for (int i = 0; i < item.Length; i++)
            {
                quar = 1;
                chip = false;
                string[] ss = new string[] { "type" };
                string[] rs = new string[] { "==" };
                string[] vs = new string[] { ((int)(itemTypes[i])).ToString() };
                // Looks up the resources table by result type. A match supplies icon and name for
                // resource-type results; otherwise only ITEM results read the item table.
                infoDatas = s_resources_info.GetDataByQuery(ss, rs, vs);
                OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
                OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = 0;
                if (infoDatas.Count > 0)
                {
                    icon = infoDatas[0].icon;
                    desc = App.game.multiLangMgr.GetText(infoDatas[0].name);
                }
                else
                {
                    if (itemTypes[i] == ItemType.ITEM)
                    {
                        curInfoData = s_item_info.GetDataById(item[i]);
                        icon = curInfoData.icon;
                        desc = App.game.multiLangMgr.GetText(curInfoData.name);
                        quar = curInfoData.quality;
                        int quarIndex = 0;
                        //找这个类型是不是要显示特殊颜色
                        for (; quarIndex < bgIconQualitys.Length; quarIndex++)
                        {
                            if (int.Parse(bgIconQualitys[quarIndex]) == curInfoData.bigtype)
                            {
                                break;
                            }
                        }
                        //需要显示特殊颜色
                        if (quarIndex < bgIconQualitys.Length && quar >= 4)
                        {
                            OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = true;
                        }
                        else
                        {
                            OpenTreasureEffect.Instance.EffectItemsList[i].needEffectBg = false;
                        }
                        //世界碎片显示特殊颜色
                        if (curInfoData.bigtype == 3)
                        {
                            chip = true;
                        }
                        OpenTreasureEffect.Instance.EffectItemsList[i].objItemID = item[i];
                    }

                }
                OpenTreasureEffect.Instance.EffectItemsList[i].icon.SetTexture(icon);
                OpenTreasureEffect.Instance.EffectItemsList[i].SetQuality(quar);
                OpenTreasureEffect.Instance.EffectItemsList[i].iconChip.enabled = chip;
                // Quality-1 titles are wrapped in an explicit colour tag; higher qualities are set
                // as plain text.
                if (quar > 1)
                {
                    OpenTreasureEffect.Instance.EffectItemsList[i].Title = desc;
                }
                else
                {
                    OpenTreasureEffect.Instance.EffectItemsList[i].Title = "[eeffbd]" + desc + "[-]";
                }
                OpenTreasureEffect.Instance.EffectItemsList[i].ItemNum.text = "x" + itemNum[i];
            }
            //展示
            OpenTreasureEffect.Instance.Play();

            // A single draw subtracts 1 and a ten-draw subtracts 10. The value is then folded into
            // the range 1..10. For example, 7 after a single draw becomes 6 and (6+10)%10 gives 6.
            // 10 after a ten-draw becomes 0, then 0, then 10. -3 becomes (7)%10 = 7.
            if (OpenTreasureFrame.Instance.isOneReceiveLuck)
            {
                OpenTreasureFrame.Instance.remainLuckTime--;
            }
            else
            {
                OpenTreasureFrame.Instance.remainLuckTime -= 10;
            }

            //修正剩余次数显示错误的bug
            OpenTreasureFrame.Instance.remainLuckTime = ((OpenTreasureFrame.Instance.remainLuckTime + 10) % 10);

            if (OpenTreasureFrame.Instance.remainLuckTime == 0)
            {
                OpenTreasureFrame.Instance.remainLuckTime = 10;
            }

            //刷新次数的文本显示
            if (OpenTreasureFrame.Instance != null)
            {
                OpenTreasure.Instance.TreasureTitleLab.text = App.game.multiLangMgr.GetText("openTreasure_get_equip", new string[] { OpenTreasureFrame.Instance.remainLuckTime.ToString() });
            }

           
        }

        /// <summary>
        /// Called by the view through the delegate set in RegisterEvents; PlayTenMusic plays the
        /// ten-draw sound the same way.
        /// </summary>
        private void PlayOneMusic()
        {
            App.game.guiMgr.PlayMenuSound("OpenTreasureOneMusic");
        }

        private void PlayTenMusic()
        {
            App.game.guiMgr.PlayMenuSound("OpenTreasureTenMusic");
        }
    }
}
