using System.Collections.Generic;
using System.Timers;

using UnityEngine;

using lib;
using proto.cmd;
using proto.common;
using Seed;

namespace Seed
{
    class ObtainTipsFrame : GUIFrame
    {
        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents; RegisterTips checks it for null to
        /// decide whether the frame still has to be registered and shown.
        /// </summary>
        static public ObtainTipsFrame Instance = null;
        /// <summary>
        /// Static FIFO queue shared by every producer; entries are appended at the end and consumed
        /// from index 0 by UpdateTipDataList.
        /// </summary>
        static List<TipData> TipDatalist = new List<TipData> { };
        /// <summary>
        /// RegisterTips passes true, so the frame is shown right after it is registered.
        /// </summary>
        static public void Register(bool isopen = false)
        {
            App.game.guiMgr.RegisterFrame<ObtainTipsFrame>("ObtainTips");
            if (isopen)
            {
                App.game.guiMgr.ShowFrame("ObtainTips", true);
            }
        }
        static public void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("ObtainTips", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
        }

        public override void UnRegisteEvents()
        {
            // Emptying the static queue here drops any tips still pending when the frame goes
            // away, so they are not shown on the next open.
            TipDatalist.Clear();
            Instance = null;
        }

        public override void Start()
        {
            base.Start();
            // Hooks the view's finish callback so that the frame closes and unregisters itself
            // once the view reports its tips are done.
            ObtainTips.Instance.finishEventCallBack = HideTip;
        }

        public override void Update()
        {
            base.Update();
            // Runs each frame and releases at most one queued tip per call.
            UpdateTipDataList();
        }

        /// <summary>
        /// Registers and shows the frame only while Instance is null, so callers may invoke it
        /// freely before queuing.
        /// </summary>
        static public void RegisterTips()
        {
            if (Instance == null)
            {
                Register(true);
            }
        }

        /// <summary>
        /// Callers must invoke this once to get automatic item tips; it subscribes UpdateItemLab to
        /// the bag's item-change notifications.
        /// </summary>
        static public void RetisterItems()
        {
            BagMgr.Instance.RegisterUpdateItem(UpdateItemLab);
        }

        /// <summary>
        /// Subscribes UpdateResLab to the local user's sync notifications, so resource increases
        /// produce tips.
        /// </summary>
        static public void RetisterProps()
        {
            App.game.localUserData.RegisterSyncLab(UpdateResLab);
        }

        /// <summary>
        /// Type 100 is rendered by ShowTips as a text-only entry. Its 0.05 time holds it at the
        /// head of the queue for about 0.05 seconds of frame time before it appears.
        /// </summary>
        static public void AddStringTip(string str)
        {
            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }
            TipData newTipsData = new TipData();
            newTipsData.type = 100;
            newTipsData.desc = str;
            newTipsData.time = 0.05f;
            TipDatalist.Add(newTipsData);
        }

        /// <summary>
        /// 增加月卡次数
        /// </summary>
        /// <param name="value"></param>
        static public void AddMonthCard(int value)
        {
            // The tip is queued only in NpcSceneState; in any other scene the call does nothing.
            // Type 101 carries value in count, which ShowTips appends to a resource name.
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                if (TipDatalist.Count == 0)
                {
                    RegisterTips();
                }
                TipData newTipsData = new TipData();
                newTipsData.type = 101;
                newTipsData.desc = App.game.multiLangMgr.GetText(700328);
                newTipsData.count = value;
                newTipsData.time = 0.05f;
                TipDatalist.Add(newTipsData);
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the guard means Dig open, or Pass open without
        /// PassShop. So with Pass open and PassShop also open, item tips still appear.
        /// </summary>
        static public void UpdateItemLab(int itemId, int num, int addNum, bool bHide)
        {
            //处理挖矿情况下不显示
            if (Dig.Instance != null || (Pass.Instance != null) && (PassShop.Instance == null))
            {
                return;
            }
            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }
            // The frame has already been opened above, even when bHide makes the method return
            // without queuing anything.
            if (bHide)
            {
                return;
            }
            // Only positive gains in the NPC scene become tips. For 3 of an item the text is its
            // localized name followed by "[ffff00] X 3", the bracket tag colouring the count.
            if (App.game.sceneMgr.State is NpcSceneState && addNum > 0)
            {
                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
                if (itemInfo != null)
                {
                    TipData newTipsData = new TipData();
                    newTipsData.type = 5;
                    newTipsData.desc = App.game.multiLangMgr.GetText(itemInfo.name) + "[ffff00] X " + addNum.ToString();
                    newTipsData.itemid = itemId;
                    newTipsData.count = addNum;
                    // A tip arriving at an empty queue gets time 0, so it is shown on the next
                    // Update without waiting.
                    if (TipDatalist.Count == 0)
                    {
                        newTipsData.time = 0f;
                    }
                    AddTipData(newTipsData);
                }
            }
        }

        /// <summary>
        /// Each sync type maps to a fixed tip type code, with the amount read from the matching
        /// change field on localUserData; only positive changes produce tips. Unlike UpdateItemLab,
        /// any open Pass suppresses these tips, with no PassShop exception.
        /// </summary>
        static public void UpdateResLab(profile.Sync.SyncType SyncType, int item)
        {
            if (Dig.Instance != null || (Pass.Instance != null))
            {
                return;
            }
            if (TipDatalist.Count == 0)
            {
                RegisterTips();
            }
            if (App.game.sceneMgr.State is NpcSceneState)
            {
                int type;
                if (SyncType == profile.Sync.SyncType.Experience && App.game.localUserData.changeExp > 0)
                {
                    type = 1;
                    AddTipDataByType(type, App.game.localUserData.changeExp);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.Cash && App.game.localUserData.changeCoin > 0)
                {
                    type = 2;
                    AddTipDataByType(type, App.game.localUserData.changeCoin);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.Premium && App.game.localUserData.changeDiaminds_Blue > 0)
                {
                    type = 3;
                    AddTipDataByType(type, App.game.localUserData.changeDiaminds_Blue);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.Energy && App.game.localUserData.changeEssence > 0)
                {
                    type = 7;
                    AddTipDataByType(type, App.game.localUserData.changeEssence);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.PetSoul && App.game.localUserData.changePetSoul > 0)
                {
                    type = 9;
                    AddTipDataByType(type, App.game.localUserData.changePetSoul);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.Stamina && App.game.localUserData.changeStamina > 0)
                {
                    type = 14;
                    AddTipDataByType(type, App.game.localUserData.changeStamina);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.Exploit && App.game.localUserData.changeDenounce > 0)
                {
                    type = 8;
                    AddTipDataByType(type, App.game.localUserData.changeDenounce);
                }
                if (SyncType == proto.common.profile.Sync.SyncType.BrandSoul && App.game.localUserData.changeWordsSoul > 0)
                {
                    type = 11;
                    AddTipDataByType(type, App.game.localUserData.changeWordsSoul);
                }
                //体验值
                if (SyncType == proto.common.profile.Sync.SyncType.CrossExperience && App.game.localUserData.changeCrossExperience > 0)
                {
                    type = 15;
                    AddTipDataByType(type, App.game.localUserData.changeCrossExperience);
                }
                //结晶值
                if (SyncType == proto.common.profile.Sync.SyncType.Crystal && App.game.localUserData.changeCrystal > 0)
                {
                    type = 16;
                    AddTipDataByType(type, App.game.localUserData.changeCrystal);
                }
            }
        }

        /// <summary>
        /// Does nothing when the "ObtainTips" frame is not found.
        /// </summary>
        public void HideTip()
        {
            if (App.game.guiMgr.getFrame("ObtainTips") != null)
            {
                //隐藏
                App.game.guiMgr.CloseFrame("ObtainTips");
                UnRegister();
            }
        }

        /// <summary>
        /// Turns a queued entry into view data. Types 5 and 13 look up the item for its quality
        /// circle and icon, and show nothing if the item is missing. Type 100 shows desc alone.
        /// Type 101 uses package resource 3 for the icon and appends count to its name. Every other
        /// type shows value as text with an icon chosen by type and itemid.
        /// </summary>
        static public void ShowTips(int type, int itemid, long value, int count, string desc)
        {
            RegisterTips();
            string iconName = string.Empty;
            string circleRes = string.Empty;
            if (type == 5 || type == 13)
            {
                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemid);
                if (itemInfo != null)
                {
                    circleRes = CommonTools.GetCircleResByQuality(itemInfo.quality);
                    iconName = CommonTools.GetPackageResIconName(type, itemid);
                    ObtainTips.Instance.AddItem(type, iconName, desc, circleRes, count);
                }
            }
            else if (type == 100)
            {
                ObtainTips.Instance.AddItem(type, iconName, desc, circleRes, 0);
            }
            else if (type == 101)
            {
                iconName = CommonTools.GetPackageResIconName(3, 0);
                circleRes = CommonTools.GetPackageResName(3, 0) + count.ToString();
                ObtainTips.Instance.AddItem(type, iconName, desc, circleRes, 0);
            }
            else
            {
                iconName = CommonTools.GetPackageResIconName(type, itemid);
                ObtainTips.Instance.AddItem(type, iconName, value.ToString(), circleRes, 0);
            }
        }

        static private void ShowCustomizedTips(GameObject go)
        {
             ObtainTips.Instance.AddCustomItem(go);                       
        }

        /// <summary>
        /// Unlike the other producers, this calls RegisterTips unconditionally. Type 1000 is routed
        /// to ShowCustomizedTips instead of ShowTips.
        /// </summary>
        static public void AddCustomizedTips(GameObject go)
        {
            RegisterTips();
            TipData newTipsData = new TipData();
            newTipsData.type = 1000;
            newTipsData.go = go;
            newTipsData.time = 0.05f;
            TipDatalist.Add(newTipsData);
        }

        /// <summary>
        /// Appends the entry unchanged, so the caller is responsible for its time.
        /// </summary>
        static public void AddTipData(TipData data)
        {
            TipDatalist.Add(data);
        }

        /// <summary>
        /// Used for resource tips, which carry their amount in value; ShowTips prints that amount
        /// as the label text.
        /// </summary>
        static public void AddTipDataByType(int type, long value)
        {
            TipData newTipsData = new TipData();
            newTipsData.type = type;
            newTipsData.value = value;
            if(TipDatalist.Count == 0)
            {
                newTipsData.time = 0f;
            }           
            TipDatalist.Add(newTipsData);
        }

        public void UpdateTipDataList()
        {
            // The head entry is shown only once its time is no longer positive. Counting down and
            // showing never happen in the same call, and the entry is removed right after it is
            // handed to the view.
            if (TipDatalist.Count > 0)
            {
                TipData newTipsData = TipDatalist[0];
                if (newTipsData.time > 0)
                {
                    newTipsData.time -= Time.deltaTime;
                }
                else
                {
                    if (newTipsData.type == 1000)
                    {
                        ShowCustomizedTips(newTipsData.go);
                    }
                    else
                    {
                        ShowTips(newTipsData.type, newTipsData.itemid, newTipsData.value, newTipsData.count, newTipsData.desc);
                    }
                    TipDatalist.RemoveAt(0);
                }
            }
            // Also ticks TaskMgr's cooltime down by frame time and pins it to 0 once it is no
            // longer positive.
            if (TaskMgr.Instance.cooltime > 0)
            {
                TaskMgr.Instance.cooltime -= Time.deltaTime;
            }
            else
            {
                TaskMgr.Instance.cooltime = 0;
            }
        }
    }
}
