/*
 * Runs the tabbed pet window "WinTap", whose tabs are pet, equip synthesise, open treasure, bag,
 * degrade and defend. Start sets needInitPetMgr and calls Init, which builds the tabs from
 * parallel arrays and locks them by level. ShowSpecificType then clears that flag and opens the
 * tab requested in MsgPet.openPetType. Each tab handler closes every other open sub-frame,
 * activates its own tab, registers and shows its sub-frame if that frame has no instance, and then
 * calls RefreshTabEffect to update the red dots. Closing goes through WinTap_Close, which first
 * lets the pet or defend sub-frames step back while their ReturnCount is above zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class PetTapFrame : GUIFrame
    {
        #region Instance

        /// <summary>
        /// Set in RegisterEvents and cleared in UnRegisteEvents.
        /// </summary>
        public static PetTapFrame Instance = null;
        #endregion

        #region Private Member

        /// <summary>
        /// The panel controller's bottom value as it was saved by SetCtrlBottom, which
        /// RecoverCtrlBottom puts back; if Recover runs before any Set, it restores the float
        /// default 0.
        /// </summary>
        private float controllerBottomVal;

        /// <summary>
        /// Stays true from Start until ShowSpecificType runs. While it is true, WinTap_Pet returns
        /// at once, so the WinTap_Pet call at the end of Init does nothing and the first page shown
        /// is chosen by ShowSpecificType.
        /// </summary>
        private bool needInitPetMgr = true;
        #endregion
        #region Regiest
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetTapFrame>("WinTap");
        }

        public static void UnRegister()
        {
            // Passes true, unlike the sub-frames, which pass false when they unregister.
            App.game.guiMgr.UnRegisterFrame("WinTap", true);
        }
        #endregion

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("WinTap_Close", WinTap_Close);
            // Sending the manager's close event to WinTap_Close means that path also honours the
            // ReturnCount back-steps instead of closing at once.
            App.game.guiMgr.RegisterCloseEvent("WinTap", WinTap_Close);
            App.game.guiMgr.RegisterEvent("WinTap_Pet", WinTap_Pet);
            App.game.guiMgr.RegisterEvent("WinTap_PetEquipSynthesise", WinTap_PetEquipSynthesise);
            App.game.guiMgr.RegisterEvent("WinTap_PetOpenTreasure", WinTap_PetOpenTreasure);
            App.game.guiMgr.RegisterEvent("WinTap_PetBag", WinTap_PetBag);
            App.game.guiMgr.RegisterEvent("WinTap_PetDefend", WinTap_PetDefend);
            // The degrade tab handler is an inline delegate. It closes each other sub-frame that
            // is open and activates the DEGRADE tab. It registers and shows PetDegradeFrame only
            // when that frame has no instance, so repeated clicks do not register it twice.
            App.game.guiMgr.RegisterEvent("WinTap_PetDegrade", delegate(string e)
            {
                // 订阅：宠物退化
                if (App.game.guiMgr.getFrame("Pet") != null)
                {
                    PetFrame.Instance.Pet_Close();
                }
                if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
                {
                    PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
                }
                if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
                {
                    PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
                }
                if (App.game.guiMgr.getFrame("PetBag") != null)
                {
                    PetBagFrame.Instance.PetBag_Close();
                }
                if (App.game.guiMgr.getFrame("PetDefend") != null)
                {
                    PetDefendFrame.Instance.PetDefend_Close();
                }
                // The tab is activated before the degrade frame is shown, the same order the other
                // tab handlers use.
                WinTap.Instance.OnActive((int)PetTapPanel.DEGRADE);
                if (PetDegradeFrame.Instance == null)
                {
                    PetDegradeFrame.Register();
                    App.game.guiMgr.ShowFrame("PetDegrade",false);
                }
                // RefreshTabEffect has no case for PETDEFEND, so with this argument it only clears
                // the PET, SYNTHESISE and DEGRADE dots.
                this.RefreshTabEffect((int)PetTapPanel.PETDEFEND);
            });
        }

        public override void UnRegisteEvents()
        {
            // The pet manager is torn down together with the event unbinding, so every path that
            // unbinds this frame's events also destroys it.
            PetMgr.DestoryPetMgr();
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("WinTap_Close");
            App.game.guiMgr.UnRegisterEvent("WinTap_Pet");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetEquipSynthesise");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetOpenTreasure");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetBag");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetDefend");
            App.game.guiMgr.UnRegisterEvent("WinTap_PetDegrade");
            App.game.guiMgr.UnRegisterCloseEvent("WinTap");
        }

        #region Frame
        public override void Start()
        {
            base.Start();
            this.needInitPetMgr = true;
            Init();
        }

        public override void Update()
        {
            base.Update();

        }

        #endregion

        #region Callback

        private void WinTap_Close(string msg)
        {
            // ReturnCount works as a back-step depth. While it is above zero, a close only steps
            // back one level, refreshes the pet list and returns with the window still open.
            // Example: with ReturnCount 2, the first close goes to 1, the second to 0, and only
            // the third close runs the full teardown.
            if (PetFrame.Instance != null)
            {
                if (PetFrame.Instance.ReturnCount > 0)
                {
                    PetFrame.Instance.ReturnCount--;
                    PetFrame.Instance.UpdatePetListInfo();
                    return;
                }
                else
                {
                    PetFrame.Instance.Pet_Close();
                }
            }
            // Closes each remaining sub-frame that the GUI manager still reports as open, using
            // each frame's own close method.
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            // PetDefend follows the same back-step rule but shows its book again instead. It is
            // checked after the other sub-frames are closed, so a back-step here returns with
            // those already closed and WinTap still open.
            if (PetDefendFrame.Instance != null)
            {
                if (PetDefendFrame.Instance.ReturnCount > 0)
                {
                    PetDefendFrame.Instance.ReturnCount--;
                    PetDefendFrame.Instance.ShowBook();
                    return;
                }
                else
                {
                    PetDefendFrame.Instance.PetDefend_Close();
                }
            }
            // PetDegrade has no close method called here; it is closed through the GUI manager and
            // then unregistered directly.
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            // WinTap itself is closed and unregistered last, only after every sub-frame has had
            // its chance to step back or close.
            App.game.guiMgr.CloseFrame("WinTap");
            UnRegister();
            App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);        // 刷新功能图标红点提示
        }

        /// <summary>
        /// Release runs the full close path with an empty message, so it is subject to the same
        /// ReturnCount back-steps and may leave the window open.
        /// </summary>
        public void Release()
        {
            WinTap_Close(string.Empty);
        }

        private void WinTap_Pet(string msg)
        {
            // Skips the very first call made from Init, before ShowSpecificType has chosen a page.
            if (needInitPetMgr)
            {
                return;
            }
            // Goes on only when openPetType is 0, Normal or Train; any other pending type, such as
            // Synthesise, makes this handler return with no change.
            if (MsgPet.openPetType != 0
                && MsgPet.openPetType != MsgPet.OpenPetTypeE.Normal
                && MsgPet.openPetType != MsgPet.OpenPetTypeE.Train
                )
            {
                return;
            }
            WinTap.Instance.OnActive((int)PetTapPanel.PET);
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            // The pet frame is registered and shown only when it has no instance, so an open pet
            // frame is reused rather than registered again.
            if (PetFrame.Instance == null)
            {
                PetFrame.Register();
                App.game.guiMgr.ShowFrame("Pet",false);
            }
            // A Train request opens the culture page; every other accepted type opens the info
            // page and then fires Pet_CreatePetItemsFinish with an empty message.
            if (MsgPet.openPetType == MsgPet.OpenPetTypeE.Train)
            {
                PetFrame.Instance.OpenCulture();
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else
            {
                PetFrame.Instance.OpenPetInfo();
                App.game.guiMgr.sendEvnet("Pet_CreatePetItemsFinish", string.Empty);
            }
            // Consumes the pending open request after the page is shown, whichever branch ran.
            MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            this.RefreshTabEffect((int)PetTapPanel.PET);
        }

        private void WinTap_PetEquipSynthesise(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            // The synthesise tab is activated only after all other sub-frames are closed, and its
            // frame is created only if it has no instance.
            WinTap.Instance.OnActive((int)PetTapPanel.SYNTHESISE);
            if (PetEquipSynthesiseFrame.Instance == null)
            {
                PetEquipSynthesiseFrame.Register();
                App.game.guiMgr.ShowFrame("PetEquipSynthesise",false);
            }
            this.RefreshTabEffect((int)PetTapPanel.SYNTHESISE);
        }

        private void WinTap_PetOpenTreasure(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            // This tab shows no frame of its own here: it activates the tab and sends two
            // find-lucky requests, one with PetCostRes and one with PetCostDiamond.
            WinTap.Instance.OnActive((int)PetTapPanel.OPENTREASURE);
            MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetCostRes);
            MsgGift.SendFindLucky(MsgGift.OpenTreasureTypeE.PetCostDiamond);
            this.RefreshTabEffect((int)PetTapPanel.OPENTREASURE);
        }

        private void WinTap_PetBag(string msg)
        {
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetDefend") != null)
            {
                PetDefendFrame.Instance.PetDefend_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            WinTap.Instance.OnActive((int)PetTapPanel.PETBAG);
            if (PetBagFrame.Instance == null)
            {
                PetBagFrame.Register();
                App.game.guiMgr.ShowFrame("PetBag",false);
            }
            this.RefreshTabEffect((int)PetTapPanel.PETBAG);
        }

        private void WinTap_PetDefend(string msg)
        {
            // The level gate is read from config on each click, and int.Parse throws if the value
            // is not an integer. If the player's level is below it, a hint with the required level
            // appears and nothing else changes. Example: a config value of 30 with player level 25
            // shows the hint; level 30 passes, because the test is strictly greater-than.
            int openLevel = int.Parse(SysDef.GetConfig("open_pet_defend_lv"));
            if (openLevel > App.game.localUserData.Level)
            {
                string str = App.game.multiLangMgr.GetText("hint_open_pet_defend", new string[] { openLevel.ToString() });
                ObtainTipsFrame.AddStringTip(str);
                return;
            }
            if (App.game.guiMgr.getFrame("Pet") != null)
            {
                PetFrame.Instance.Pet_Close();
            }
            if (App.game.guiMgr.getFrame("PetEquipSynthesise") != null)
            {
                PetEquipSynthesiseFrame.Instance.PetEquipSynthesise_Close();
            }
            if (App.game.guiMgr.getFrame("PetOpenTreasure") != null)
            {
                PetOpenTreasureFrame.Instance.PetOpenTreasure_Close();
            }
            if (App.game.guiMgr.getFrame("PetBag") != null)
            {
                PetBagFrame.Instance.PetBag_Close();
            }
            if (App.game.guiMgr.getFrame("PetDegrade") != null)
            {
                App.game.guiMgr.CloseFrame("PetDegrade");
                PetDegradeFrame.UnRegister();
            }
            WinTap.Instance.OnActive((int)PetTapPanel.PETDEFEND);
            if (PetDefendFrame.Instance == null)
            {
                PetDefendFrame.Register();
                App.game.guiMgr.ShowFrame("PetDefend",false);
            }
            // DEGRADE is a RefreshTabEffect case, so this runs the open-treasure check and the bag
            // scan.
            this.RefreshTabEffect((int)PetTapPanel.DEGRADE);
        }
        #endregion

        #region Method

        /// <summary>
        /// Builds the tab strip once per Start; it must run before any tab handler uses
        /// WinTap.Instance item indices.
        /// </summary>
        private void Init()
        {
            int count;
            // A pet_defend_see value of 0 builds five tabs and drops the last entry of the arrays
            // below, the defend tab; any other value builds all six.
            if (int.Parse(SysDef.GetConfig("pet_defend_see")) == 0)
            {
                count = 5;
            }
            else
            {
                count = 6;
            }
            WinTap.Instance.CreateItem(count);

            // These arrays are parallel: index i gives the tab's object name, text key, click
            // event, icon and level config key. A new tab needs an entry at the same position in
            // each array, and its callback must match an event bound in RegisterEvents.
            string[] itemName = new string[]{ "tapPet", "tapPetEquipSynthesise", "tapPetOpenTreasure", "tapPetBag", "tapPetDegrade", "tapPetDefend" };
            string[] preText = new string[]{ "pet", "pet_equip_synthesise", "pet_open_treasure", "pet_bag", "pet_degrade", "pet_defend" };
            string[] callback = new string[]{ "WinTap_Pet", "WinTap_PetEquipSynthesise", "WinTap_PetOpenTreasure", "WinTap_PetBag", "WinTap_PetDegrade", "WinTap_PetDefend" };
            string[] icon = new string[]{ "left_tab_icon_hb", "left_tab_icon_fbhc", "left_tab_icon_zh", "left_tab_icon_tz", "left_tab_icon_hbjj", "left_tab_icon_shts" };
            // Only the defend tab has a level key. Empty entries give level 0, which locks nothing
            // for any non-negative player level.
            string[] openParam = new string[]{ "", "", "", "", "", "open_pet_defend_lv" };

            UIWinTapItem item = null;
            string txt = string.Empty;
            int level = 0;
            for (int i = 0; i < count; ++i)
            {
                item = WinTap.Instance.GetTapItem(i);
                item.name = itemName[i];
                txt = App.game.multiLangMgr.GetText(preText[i]);
                if (!string.IsNullOrEmpty(openParam[i]))
                {
                    level = int.Parse(SysDef.GetConfig(openParam[i]));
                }
                else
                {
                    level = 0;
                }

                // A locked tab gets lock text built from the required level and a blank label; the
                // level is still passed to SetTapItemInfo.
                if (level > App.game.localUserData.Level)
                {
                    string str = App.game.multiLangMgr.GetText("level_open_lock", new string[] { level.ToString() });
                    WinTap.Instance.SetLock(i, true, str);
                    txt = string.Empty;
                }
                else
                {
                    WinTap.Instance.SetLock(i, false, string.Empty);
                }
                WinTap.Instance.SetTapItemInfo(i, callback[i], txt, icon[i], level);

                // Every tab starts without a red dot; RefreshTabEffect sets the dots later.
                WinTap.Instance.SetEffect(i, false);
            }
            // The call is made whenever at least one tab was built, but Start has just set
            // needInitPetMgr, so WinTap_Pet returns at once; the visible page is picked later by
            // ShowSpecificType.
            if (count > 0)
            {
                WinTap_Pet(string.Empty);
            }
        }

        /// <summary>
        /// Saves the current bottom value and then zeroes it, so this must be paired with
        /// RecoverCtrlBottom. Example: bottom 40 is saved and set to 0; a second Set without
        /// Recover saves 0, and Recover then restores 0 instead of 40.
        /// </summary>
        public void SetCtrlBottom()
        {
            this.controllerBottomVal = WinTap.Instance.winTapItems.PanelCtrl.bottom;
            WinTap.Instance.winTapItems.PanelCtrl.bottom = 0f;
        }

        public void RecoverCtrlBottom()
        {
            WinTap.Instance.winTapItems.PanelCtrl.bottom = this.controllerBottomVal;
        }

        //显示指定的页面
        public void ShowSpecificType()
        {
            // The flag is cleared first so that the WinTap_Pet call in the fallback branch
            // actually runs.
            this.needInitPetMgr = false;
            // Synthesise, OpenTreasure and PetBag go to their own tabs. Any other type, Train and
            // Normal included, falls through to WinTap_Pet, which still returns early for types
            // other than 0, Normal and Train. openPetType is reset to Null in every branch.
            if (MsgPet.openPetType == MsgPet.OpenPetTypeE.Synthesise)
            {
                this.WinTap_PetEquipSynthesise(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else if (MsgPet.openPetType == MsgPet.OpenPetTypeE.OpenTreasure)
            {
                this.WinTap_PetOpenTreasure(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else if (MsgPet.openPetType == MsgPet.OpenPetTypeE.PetBag)
            {
                this.WinTap_PetBag(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
            else
            {
                this.WinTap_Pet(string.Empty);
                MsgPet.openPetType = MsgPet.OpenPetTypeE.Null;
            }
        }

        // 红点提示 刷新
        public void RefreshTabEffect(int clickIndex)
        {
            // These three dots are cleared on every call; after that, only the OPENTREASURE and
            // PETBAG dots are set again, depending on which tab was clicked, and an index with no
            // case leaves just these clears.
            WinTap.Instance.SetEffect((int)PetTapPanel.PET, false);
            WinTap.Instance.SetEffect((int)PetTapPanel.SYNTHESISE, false);
            WinTap.Instance.SetEffect((int)PetTapPanel.DEGRADE, false);
            switch (clickIndex)
            {
                case (int)PetTapPanel.PET:
                case (int)PetTapPanel.SYNTHESISE:
                case (int)PetTapPanel.DEGRADE:
                    {
                        // A petFreeTime of 0 or below lights the open-treasure dot; a positive
                        // value clears it.
                        if (App.game.localUserData.petFreeTime <= 0)
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.OPENTREASURE, true);
                        }
                        else
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.OPENTREASURE, false);
                        }
                        // 背包卷轴
                        BagInfo itemData = null;
                        List<s_pet_info_info.s_pet_info_info_data> tempData = null;
                        int count = BagMgr.Instance.GetItemsCount();
                        bool hasPet = false;
                        int nowPetCount = App.game.localUserData.owePetId.Count;
                        int petType = 0;

                        // Scans the bag for a BAG_BOOK item whose id matches a pet info row, whose
                        // pet type is not in owePetId, and whose itemNum reaches that row's value.
                        // The first match lights the PETBAG dot and breaks out of the loop.
                        // Example: a book with itemNum 3 against value 3 for a type the player
                        // does not own lights the dot; itemNum 2 does not.
                        int i = 0;
                        for (; i < count; ++i)
                        {
                            itemData = BagMgr.Instance.GetItemByIndex(i);
                            // 是宠物卷轴
                            if (itemData.bigtype == BagMgr.BigType.BAG_BOOK)
                            {
                                hasPet = false;
                                tempData = s_pet_info_info.GetDataByQuery(new string[] { "itemid" }, new string[] { "==" }, new string[] { itemData.itemId.ToString() });
                                if (tempData.Count > 0)
                                {
                                    // 遍历宠物列表（获得类型查重）
                                    for (int n = 0; n < nowPetCount; ++n)
                                    {
                                        petType = App.game.localUserData.owePetId[n];
                                        // Only the first matching pet info row is used, for both
                                        // the type and the required count.
                                        if (petType == tempData[0].type)
                                        {
                                            hasPet = true;
                                            break;
                                        }
                                    }
                                    if (!hasPet && itemData.itemNum >= tempData[0].value)
                                    {
                                        WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, true);
                                        break;
                                    }
                                }
                            }
                        }
                        // i equals count only when the loop ran to the end with no match, an empty
                        // bag included, so the dot is cleared only then.
                        if (i == count)
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, false);
                        }
                    }
                    break;
                // The OPENTREASURE case runs the same bag scan but leaves the open-treasure dot
                // untouched.
                case (int)PetTapPanel.OPENTREASURE:
                    {
                        // 背包 卷轴
                        BagInfo itemData = null;
                        List<s_pet_info_info.s_pet_info_info_data> tempData = null;
                        int count = BagMgr.Instance.GetItemsCount();
                        bool hasPet = false;
                        int nowPetCount = App.game.localUserData.owePetId.Count;
                        int petType = 0;

                        int i = 0;
                        for (; i < count; ++i)
                        {
                            itemData = BagMgr.Instance.GetItemByIndex(i);
                            // 是宠物卷轴
                            if (itemData.bigtype == BagMgr.BigType.BAG_BOOK)
                            {
                                hasPet = false;
                                tempData = s_pet_info_info.GetDataByQuery(new string[] { "itemid" }, new string[] { "==" }, new string[] { itemData.itemId.ToString() });
                                if (tempData.Count > 0)
                                {
                                    // 遍历宠物列表（获得类型查重）
                                    for (int n = 0; n < nowPetCount; ++n)
                                    {
                                        petType = App.game.localUserData.owePetId[n];
                                        if (petType == tempData[0].type)
                                        {
                                            hasPet = true;
                                            break;
                                        }
                                    }
                                    if (!hasPet && itemData.itemNum >= tempData[0].value)
                                    {
                                        WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, true);
                                        break;
                                    }
                                }
                            }
                        }
                        if (i == count)
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, false);
                        }
                    }
                    break;
                // The PETBAG case only re-evaluates the open-treasure dot; the bag dot keeps its
                // previous state.
                case (int)PetTapPanel.PETBAG:
                    {
                        // 免费次数
                        if (App.game.localUserData.petFreeTime <= 0)
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.OPENTREASURE, true);
                        }
                        else
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.OPENTREASURE, false);
                        }
                    }
                    break;
            }
        }

        // 背包卷轴
        public void RefreshBagPetEffect()
        {
            // 背包 卷轴
            BagInfo itemData = null;
            // This is the same bag-book scan as in RefreshTabEffect, callable on its own to update
            // only the PETBAG dot: the first qualifying book lights it, and a full pass with no
            // match clears it.
            List<s_pet_info_info.s_pet_info_info_data> tempData = null;
            int count = BagMgr.Instance.GetItemsCount();
            bool hasPet = false;
            int nowPetCount = App.game.localUserData.owePetId.Count;
            int petType = 0;

            int i = 0;
            for (; i < count; ++i)
            {
                itemData = BagMgr.Instance.GetItemByIndex(i);
                // 是宠物卷轴
                if (itemData.bigtype == BagMgr.BigType.BAG_BOOK)
                {
                    hasPet = false;
                    tempData = s_pet_info_info.GetDataByQuery(new string[] { "itemid" }, new string[] { "==" }, new string[] { itemData.itemId.ToString() });
                    if (tempData.Count > 0)
                    {
                        // 遍历宠物列表（获得类型查重）
                        for (int n = 0; n < nowPetCount; ++n)
                        {
                            petType = App.game.localUserData.owePetId[n];
                            if (petType == tempData[0].type)
                            {
                                hasPet = true;
                                break;
                            }
                        }
                        if (!hasPet && itemData.itemNum >= tempData[0].value)
                        {
                            WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, true);
                            break;
                        }
                    }
                }
            }
            // The clear happens only when the loop finished without the break, which includes an
            // empty bag.
            if (i == count)
            {
                WinTap.Instance.SetEffect((int)PetTapPanel.PETBAG, false);
            }
        }
        #endregion
    }
}
