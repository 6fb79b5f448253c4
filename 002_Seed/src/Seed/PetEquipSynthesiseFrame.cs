/*
 * Drives the pet-equipment advancement screen. It gathers the pieces worn by every pet and all pet
 * equipment in the bag, lets the player place pieces into numbered slots, and sends the advance
 * request. Slot 0 of compoundIds holds the piece being advanced. Its recipe row, looked up by
 * frontid, fixes the coin cost and the type and quality every other slot must match. Every handler
 * that moves pieces between wearIds, bagIds, allBagIds and compoundIds re-sorts the lists
 * afterwards, then RefreshResList redraws the slots and UpdateEquipList rebuilds the visible list.
 * ResponseSynth turns the slot-0 piece into the recipe's result and empties the slots.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
namespace Seed
{
    class PetEquipSynthesiseFrame : GUIFrame
    {
        /// <summary>
        /// Points at the live frame between RegisterEvents and UnRegisteEvents, and is null
        /// otherwise.
        /// </summary>
        public static PetEquipSynthesiseFrame Instance = null;
        /// <summary>
        /// Registers the frame type under the name PetEquipSynthesise, the same name that
        /// CloseFrame and UnRegister use.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<PetEquipSynthesiseFrame>("PetEquipSynthesise");

        }
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("PetEquipSynthesise", false);
        }


        /// <summary>
        /// Publishes this instance and binds each UI event name to its handler; UnRegisteEvents
        /// must unbind exactly the same names.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_synth", PetEquipSynthesise_synth);//进阶方法
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Pick", PetEquipSynthesise_Pick);//一键选择方法
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_PickOff", PetEquipSynthesise_PickOff);//一键清理方法
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_ClickSythItem", PetEquipSynthesise_ClickSythItem);//点击装备列表里的item
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Wear_Tab", PetEquipSynthesise_Wear_Tab);//点击已穿戴装备列表的Tab
            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_Bag_Tab", PetEquipSynthesise_Bag_Tab);//点击装备背包列表的Tab

            App.game.guiMgr.RegisterEvent("PetEquipSynthesise_OnePickOff", PetEquipSynthesise_OnePickOff);//卸下单个材料方法
        }
        /// <summary>
        /// Empties all four piece collections before unbinding, so a reopened frame starts with no
        /// slotted pieces and rebuilds its lists in InitStart.
        /// </summary>
        public override void UnRegisteEvents()
        {
            wearIds.Clear();
            bagIds.Clear();
            compoundIds.Clear();
            allBagIds.Clear();
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_synth");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Pick");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_PickOff");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_ClickSythItem");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Wear_Tab");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_Bag_Tab");
            App.game.guiMgr.UnRegisterEvent("PetEquipSynthesise_OnePickOff");
        }
        /// <summary>
        /// InitStart must run first because it fills the piece lists and resets the pick state and
        /// cost label; UpdateUseInfo then shows the player's coin and diamond balances.
        /// </summary>
        public override void Start()
        {
            base.Start();
            InitStart();

            UpdateUseInfo();

        }

        // 刷新系统信息
        public override void Update()
        {
            base.Update();
        }
        /// <summary>
        /// Closes the frame by name and then unregisters its type.
        /// </summary>
        public void PetEquipSynthesise_Close()
        {
            App.game.guiMgr.CloseFrame("PetEquipSynthesise");
            UnRegister();
        }
        /// <summary>
        /// Refuses the request unless as many pieces are slotted as the view has slots and the
        /// player's coins cover the compoundmoney of the slot-0 piece's recipe; only then is the
        /// advance request sent.
        /// </summary>
        private void PetEquipSynthesise_synth(string msg)
        {
            //检查材料是否足够合成
            if(compoundIds.Count <PetEquipSynthesise.Instance.petSynthItems.Length)
            {
                string str = App.game.multiLangMgr.GetText("hint_no_enough_res_compound");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

            //检查进阶到该装备所需的货币是否足够
            string[] field1 = new string[] { "frontid" };
            string[] holder1 = new string[] { "==" };
            // Recipes are keyed by the id of the piece being advanced (frontid), and slot 0 holds
            // that piece.
            string[] value1 = new string[] { compoundIds[0].Id.ToString() };
            List<s_pet_compound_info.s_pet_compound_info_data> listinfo =
                    s_pet_compound_info.GetDataByQuery(field1, holder1, value1);
            // ClickSythItem checks for a recipe before placing a piece in slot 0, so listinfo[0]
            // is expected to exist here.
            if (listinfo[0].compoundmoney > App.game.localUserData.Coin)
            {
                string str = App.game.multiLangMgr.GetText("hint_noenough_money");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }
            MsgPet.SendSynthetizeEquip();
        }

        /// <summary>
        /// Auto-fills free slots with bag pieces whose type and quality match the recipe of the
        /// slot-0 piece. It looks first in the visible bagIds, then in the pieces of allBagIds past
        /// maxBagCount; worn pieces are not picked. It reads compoundIds[0] straight away, so slot
        /// 0 must already be filled or the indexer throws KeyNotFoundException.
        /// </summary>
        private void PetEquipSynthesise_Pick(string msg)
        {
            int bigtype = 0;
            int quality = 0;
            string[] field1 = new string[] { "frontid" };
            string[] holder1 = new string[] { "==" };
            string[] value1 = new string[] { compoundIds[0].Id.ToString() };
            List<s_pet_compound_info.s_pet_compound_info_data> listinfo =
                    s_pet_compound_info.GetDataByQuery(field1, holder1, value1);
            // The recipe's type and quality are what each material must have, not the base piece's
            // own values.
            bigtype = listinfo[0].type;
            quality = listinfo[0].quality;
            // Clears the highlight because removals shift the list rows.
            selIndex = -1;
            int num = PetEquipSynthesise.Instance.petSynthItems.Length;
            bool hasPick = false;
            if (compoundIds.Count < num)
            {
                for (int i = 0; i < bagIds.Count; i++)
                {
                    if (bigtype == bagIds[i].bigType)
                    {
                        if (quality == bagIds[i].quality)
                        {
                            // PetEquipS is a struct declared without new, so all its fields must
                            // be set before it is added; isWear is false because the piece comes
                            // from the bag.
                            PetMgr.PetEquipS temEq;
                            temEq.Id = bagIds[i].Id;
                            temEq.bigType = bagIds[i].bigType;
                            temEq.quality = bagIds[i].quality;
                            temEq.ownPetId = bagIds[i].ownPetId;
                            temEq.ownPetQuality = bagIds[i].ownPetQuality;
                            temEq.isWear = false;
                            // Each picked piece takes the lowest free slot key. Example: with
                            // slots 0 and 2 filled and num 5, picks land in 1, then 3, then 4.
                            for (int k = 0; k < num; k++)
                            {
                                if (!compoundIds.ContainsKey(k))
                                {
                                    compoundIds.Add(k, temEq);
                                    break;
                                }
                            }
                            // RemoveAt shifts the later pieces down by one, so i-- makes the loop
                            // look next at the piece that moved into index i.
                            bagIds.RemoveAt(i);
                            i--;
                            hasPick = true;
                            if (compoundIds.Count == num)
                            {
                                break;
                            }
                        }
                    }
                }
                if (compoundIds.Count < num)
                {
                    // Starts at maxBagCount because the entries before it were copied into bagIds
                    // when the lists were loaded, and the first loop already scanned those.
                    for (int i = maxBagCount; i < allBagIds.Count; i++)
                    {
                        if (bigtype == allBagIds[i].bigType)
                        {
                            if (quality == allBagIds[i].quality)
                            {
                                PetMgr.PetEquipS temEq;
                                temEq.Id = allBagIds[i].Id;
                                temEq.bigType = allBagIds[i].bigType;
                                temEq.quality = allBagIds[i].quality;
                                temEq.ownPetId = allBagIds[i].ownPetId;
                                temEq.ownPetQuality = allBagIds[i].ownPetQuality;
                                temEq.isWear = false;
                                for (int k = 0; k < num; k++)
                                {
                                    if (!compoundIds.ContainsKey(k))
                                    {
                                        compoundIds.Add(k, temEq);
                                        break;
                                    }
                                }
                                // Removing the piece from allBagIds keeps it from being offered
                                // again by HasResInBags or a later Pick.
                                allBagIds.RemoveAt(i);
                                i--;
                                hasPick = true;
                                if (compoundIds.Count == num)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            // bagIds is kept in the reverse of the comparer's order; the same sort-then-reverse
            // follows every change to it.
            bagIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Reverse();
            RefreshResList();
            UpdateEquipList();
            // The hint shows only when no piece was found at all and slots remain empty; a partial
            // fill stays silent.
            if ((!hasPick) && compoundIds.Count < num)
            {
                string str = App.game.multiLangMgr.GetText("hint_no_suit_equip");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

        }

        /// <summary>
        /// Returns every slotted piece to the list its isWear flag names, empties the slots and
        /// resets the cost label, so the screen goes back to the state with no base chosen.
        /// </summary>
        private void PetEquipSynthesise_PickOff(string msg)
        {
            for (int mapItem = 0; mapItem < totalResCount; mapItem++)
            {
                if (compoundIds.ContainsKey(mapItem))
                {
                    PetMgr.PetEquipS temEquip;
                    temEquip.Id = compoundIds[mapItem].Id;
                    temEquip.bigType = compoundIds[mapItem].bigType;
                    temEquip.quality = compoundIds[mapItem].quality;
                    temEquip.ownPetId = compoundIds[mapItem].ownPetId;
                    temEquip.ownPetQuality = compoundIds[mapItem].ownPetQuality;
                    temEquip.isWear = compoundIds[mapItem].isWear;
                    if (compoundIds[mapItem].isWear)
                    {
                        wearIds.Add(temEquip);
                    }
                    else
                    {
                        bagIds.Add(temEquip);
                    }
                }
            }
            compoundIds.Clear();
            selIndex = -1;
            // wearIds is sorted in the comparer's order while bagIds is reversed, matching how
            // InitStart orders them.
            wearIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Reverse();
            RefreshResList();
            UpdateEquipList();
            PetEquipSynthesise.Instance.SetPick(false);
            PetEquipSynthesise.Instance.CostCoinlabel = "0";
        }
        /// <summary>
        /// msg carries the slot key as text; int.Parse throws on a non-numeric value, and a key
        /// with no slotted piece is ignored. The piece goes back to the worn or bag list according
        /// to its isWear flag.
        /// </summary>
        private void PetEquipSynthesise_OnePickOff(string msg)
        {
            int per = int.Parse(msg);
            if (!compoundIds.ContainsKey(per))
            {
                return;
            }
            PetMgr.PetEquipS temEquip;
            temEquip.Id = compoundIds[per].Id;
            temEquip.bigType = compoundIds[per].bigType;
            temEquip.quality = compoundIds[per].quality;
            temEquip.ownPetId = compoundIds[per].ownPetId;
            temEquip.ownPetQuality = compoundIds[per].ownPetQuality;
            temEquip.isWear = compoundIds[per].isWear;
            if (compoundIds[per].isWear)
            {
                wearIds.Add(temEquip);
            }
            else
            {
                bagIds.Add(temEquip);
            }
            compoundIds.Remove(per);
            selIndex = -1;
            wearIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Reverse();
            RefreshResList();
            UpdateEquipList();
            // Emptying slot 0 removes the base, so the pick state and cost reset. The other slots
            // keep their pieces until a new base is chosen, and then ClickSythItem returns those
            // that do not match it.
            if (per == 0)
            {
                PetEquipSynthesise.Instance.SetPick(false);
                PetEquipSynthesise.Instance.CostCoinlabel = "0";
            }
        }

        /// <summary>
        /// msg is the row index in the current tab's list. The first piece clicked while slot 0 is
        /// empty becomes the base, and later bag clicks fill the lowest free slot as materials. A
        /// worn piece can only become the base; clicking one while slot 0 is taken shows a hint and
        /// changes nothing.
        /// </summary>
        private void PetEquipSynthesise_ClickSythItem(string msg)
        {
            int num = int.Parse(msg);
            //已经选满
            if (compoundIds.Count == totalResCount)
            {
                string str = App.game.multiLangMgr.GetText("hint_PetEquipSynthesise_pick_full_res");
                ObtainTipsFrame.AddStringTip(str);
                return;
            }

            //SyntItemID用0这个位置保存要合成的最终装备，所以如果没选最终装备
            if (!compoundIds.ContainsKey(0))
            {
                //点选的材料所属物种
                int bigType = 0;
                //点选的材料品质
                int quality = 0;
                //点选的材料ID
                int id = 0;
                // Takes the clicked piece from whichever list the current tab shows.
                if (tabType == EquipTypeE.WEAR)
                {
                    bigType = wearIds[num].bigType;
                    quality = wearIds[num].quality;
                    id = wearIds[num].Id;
                }
                else
                {
                    bigType = bagIds[num].bigType;
                    quality = bagIds[num].quality;
                    id = bagIds[num].Id;
                }
                //没有进阶配方说明已是最高品质
                List<s_pet_compound_info.s_pet_compound_info_data> infos = s_pet_compound_info.GetDataByQuery(new string[] { "frontid" }
                , new string[] { "==" },
                new string[] { id.ToString() });
                if (infos.Count == 0)
                {
                    string str = App.game.multiLangMgr.GetText("hint_pet_equip_quality_hightest");
                    ObtainTipsFrame.AddStringTip(str);
                    return;
                }
                // Slots holding a piece of a different type or quality from the clicked one are
                // marked here and removed after the loop, because removing keys while enumerating
                // the dictionary's Keys invalidates the enumerator. Returned pieces are appended
                // to the lists, so index num still points at the clicked piece.
                int[] deleteMapItems = new int[totalResCount];
                foreach (int i in compoundIds.Keys)
                {
                    PetMgr.PetEquipS temEquip;
                    temEquip.Id = compoundIds[i].Id;
                    temEquip.bigType = compoundIds[i].bigType;
                    temEquip.quality = compoundIds[i].quality;
                    //与点选材料相同的保留
                    if (bigType == temEquip.bigType)
                    {
                        if (quality == compoundIds[i].quality)
                        {
                            continue;
                        }
                    }
                    //不同的材料放回玩家的仓库里
                    temEquip.ownPetId = compoundIds[i].ownPetId;
                    temEquip.ownPetQuality = compoundIds[i].ownPetQuality;
                    temEquip.isWear = compoundIds[i].isWear;
                    if (temEquip.isWear)
                    {
                        wearIds.Add(temEquip);
                    }
                    else
                    {
                        bagIds.Add(temEquip);
                    }

                    deleteMapItems[i] = 1;
                }
                for (int i = 0; i < deleteMapItems.Length; i++)
                {
                    if (deleteMapItems[i] != 0)
                    {
                        compoundIds.Remove(i);
                    }
                }

            }
            if (tabType == EquipTypeE.WEAR)//点击的是已穿戴装备列表里的
            {
                //如果没有选择最终装备
                if (!compoundIds.ContainsKey(0))
                {
                    PetMgr.PetEquipS temEquip;
                    temEquip.Id = wearIds[num].Id;
                    temEquip.bigType = wearIds[num].bigType;
                    temEquip.quality = wearIds[num].quality;
                    temEquip.ownPetId = wearIds[num].ownPetId;
                    temEquip.ownPetQuality = wearIds[num].ownPetQuality;
                    // Marking the piece as worn sends it back to wearIds when it is unslotted, and
                    // makes ResponseSynth update its owning pet.
                    temEquip.isWear = true;
                    //最终装备
                    compoundIds.Add(0, temEquip);
                    //检查进阶到该装备所需的货币是否足够
                    string[] field1 = new string[] { "frontid" };
                    string[] holder1 = new string[] { "==" };
                    string[] value1 = new string[] { temEquip.Id.ToString() };
                    // The recipe exists because the slot-0 branch above returned early for a piece
                    // without one.
                    List<s_pet_compound_info.s_pet_compound_info_data> listinfo2 =
                            s_pet_compound_info.GetDataByQuery(field1, holder1, value1);
                    //刷新最终产物的粮食价格
                    PetEquipSynthesise.Instance.CostCoinlabel = listinfo2[0].compoundmoney.ToString();
                    //从装备栏里删除选入的材料
                    wearIds.RemoveAt(num);

                }
                else
                {
                    string str = App.game.multiLangMgr.GetText("hint_PetEquipSynthesise_need_undress");
                    ObtainTipsFrame.AddStringTip(str);
                    return;
                }

            }
            else//点击的是保存在玩家背包装备列表里里的
            {
                PetMgr.PetEquipS temEquip;
                temEquip.Id = bagIds[num].Id;
                temEquip.bigType = bagIds[num].bigType;
                temEquip.quality = bagIds[num].quality;
                temEquip.ownPetId = bagIds[num].ownPetId;
                temEquip.ownPetQuality = bagIds[num].ownPetQuality;
                temEquip.isWear = false;
                // Takes the lowest free slot. Slot 0 is free only when no base is chosen; in that
                // case this piece becomes the base and its recipe's cost is shown. Example: with
                // slots 0 and 1 filled, the piece goes to slot 2.
                for (int i = 0; i < totalResCount; i++)
                {
                    if (!compoundIds.ContainsKey(i))
                    {
                        compoundIds.Add(i, temEquip);
                        //设定第一个合成材料位置是用来保存最终产物的
                        if (i == 0)
                        {
                            //检查进阶到该装备所需的货币是否足够
                            string[] field2 = new string[] { "frontid" };
                            string[] holder2 = new string[] { "==" };
                            string[] value2 = new string[] { temEquip.Id.ToString() };
                            List<s_pet_compound_info.s_pet_compound_info_data> listinfo3 =
                                    s_pet_compound_info.GetDataByQuery(field2, holder2, value2);
                            PetEquipSynthesise.Instance.CostCoinlabel = listinfo3[0].compoundmoney.ToString();
                        }
                        break;
                    }
                }
                // The full check at the top guarantees that the loop found a free slot before the
                // piece leaves bagIds.
                bagIds.RemoveAt(num);
            }
            selIndex = -1;
            wearIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Reverse();
            RefreshResList();
            UpdateEquipList();
            // Any click that reaches here leaves a base in slot 0, so the pick state turns on.
            PetEquipSynthesise.Instance.SetPick(true);
        }

        /// <summary>
        /// Switches the visible list to worn pieces and rebuilds it; the highlight is cleared
        /// because row indices belong to the previous list.
        /// </summary>
        private void PetEquipSynthesise_Wear_Tab(string msg)
        {
            selIndex = -1;
            tabType = EquipTypeE.WEAR;
            UpdateEquipList();
        }

        /// <summary>
        /// Same as the worn tab, but for bag pieces.
        /// </summary>
        private void PetEquipSynthesise_Bag_Tab(string msg)
        {
            selIndex = -1;
            tabType = EquipTypeE.BAG;
            UpdateEquipList();
        }

        /// <summary>
        /// Builds wearIds from every non-empty equipment id of every pet. It then loads every
        /// pet-equipment piece in the bag into allBagIds and copies at most maxBagCount of them
        /// into bagIds. Example: 75 bag pieces give originBagCount 75 and 60 rows in bagIds; the
        /// other 15 are reached only through allBagIds.
        /// </summary>
        private void InitStart()
        {

            int petCount = PetMgr.Instance.GetPetCount();
            PetMgr.PetInfo petInfo = null;
            int equipCount = 0;
            s_item_info.s_item_info_data petEquipItemInfo = null;
            for (int i = 0; i < petCount; i++)
            {
                petInfo = PetMgr.Instance.GetPetByIndex(i);
                equipCount = petInfo.equipIds.Length;
                for (int j = 0; j < equipCount; j++)
                {
                    // An equipment id of 0 marks an empty equipment position and is skipped.
                    if (petInfo.equipIds[j] == 0)
                    {
                        continue;
                    }
                    petEquipItemInfo = s_item_info.GetDataById(petInfo.equipIds[j]);
                    // isWear keeps its default here; the click handler sets it when a worn piece
                    // is moved into slot 0.
                    PetMgr.PetEquipS temPetEquip = new PetMgr.PetEquipS();
                    temPetEquip.Id = petEquipItemInfo.id;
                    temPetEquip.bigType = petEquipItemInfo.bigtype;
                    // quality is taken from petquality, the value that the recipe matching
                    // compares; the display background uses the item's own quality instead.
                    temPetEquip.quality = petEquipItemInfo.petquality;
                    temPetEquip.ownPetId = petInfo.Id;
                    temPetEquip.ownPetQuality = petInfo.quality;
                    wearIds.Add(temPetEquip);
                }

            }
            AddAllEquipFromBag();
            // originBagCount keeps the full count so UpdateEquipList can tell whether more pieces
            // exist than fit in bagIds.
            originBagCount = allBagIds.Count;
            for (int i = 0; i < originBagCount; i++)
            {

                if (i >= maxBagCount)
                {
                    break;
                }
                PetMgr.PetEquipS temPetEquip = new PetMgr.PetEquipS();
                temPetEquip.Id = allBagIds[i].Id;
                temPetEquip.bigType = allBagIds[i].bigType;
                temPetEquip.quality = allBagIds[i].quality;
                temPetEquip.ownPetId = 0;
                temPetEquip.ownPetQuality = 0;
                bagIds.Add(temPetEquip);
            }
            wearIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Sort(PetMgr.ComparePetEquipFunc);
            bagIds.Reverse();
            // The screen starts with no base chosen, so pick is off and the cost shows 0.
            PetEquipSynthesise.Instance.SetPick(false);
            PetEquipSynthesise.Instance.CostCoinlabel = "0";
        }


        /// <summary>
        /// Rebuilds the item widgets for the current tab. Each row gets an icon, a quality
        /// background, a name, the owning pet's name when ownPetId is set, a can-synth flag and an
        /// enough-materials flag. With a base in slot 0, only pieces matching its recipe's material
        /// type and quality are marked usable; with none, minType stays 0 and every row is marked
        /// usable.
        /// </summary>
        private void UpdateEquipList()
        {
            int minType = 0;
            int minQuality = 0;
            List<s_pet_compound_info.s_pet_compound_info_data> infos = null;
            if (compoundIds.ContainsKey(0))
            {
                string[] field1 = new string[] { "frontid" };
                string[] holder1 = new string[] { "==" };
                string[] value1 = new string[] { compoundIds[0].Id.ToString() };
                infos = s_pet_compound_info.GetDataByQuery(field1, holder1, value1);
                minType = infos[0].type;
                minQuality = infos[0].quality;
            }
            s_item_info.s_item_info_data petEquipItem = null;
            List<s_pet_evolution_info.s_pet_evolution_info_data> evoInfos = null;
            PetSynthResItem temItem = null;
            PetMgr.PetEquipS petEquips = new PetMgr.PetEquipS();
            bool hasEnough = false;


            if (tabType == EquipTypeE.WEAR)
            {
                //计算已穿戴材料的数量
                PetEquipSynthesise.Instance.petSynthResItemsControl.CreateItems(wearIds.Count);
                for (int i = 0; i < wearIds.Count; i++)
                {
                    petEquips = wearIds[i];
                    temItem = PetEquipSynthesise.Instance.petSynthResItemsControl.GetEquipItem(i);
                    petEquipItem = s_item_info.GetDataById(petEquips.Id);
                    temItem.SetIcon(petEquipItem.icon);
                    temItem.SetIconBg(CommonTools.GetItemQualityBg(petEquipItem.quality));
                    temItem.Name = App.game.multiLangMgr.GetText(petEquipItem.name);
                    // The owner's name comes from the evolution row for the pet's id and quality;
                    // ownPetId 0 marks an unowned bag piece.
                    if (petEquips.ownPetId != 0)
                    {
                        evoInfos = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" },
                            new string[] { petEquips.ownPetId.ToString(), petEquips.ownPetQuality.ToString() });
                        temItem.SetOwn(true);
                        temItem.OwnName = App.game.multiLangMgr.GetText(evoInfos[0].name);
                    }
                    else
                    {
                        temItem.SetOwn(false);
                    }
                    if (minType == 0)
                    {
                        temItem.SetCanSynth(true);
                    }
                    else
                    {
                        if (minType == petEquips.bigType && minQuality == petEquips.quality)
                        {
                            temItem.SetCanSynth(true);
                        }
                        else
                        {
                            temItem.SetCanSynth(false);
                        }

                    }

                    // synthId is the id of a freshly advanced piece, set by ResponseSynth. The
                    // first matching row takes the highlight, and the id is cleared so later
                    // matches do not move it.
                    if (synthId == petEquips.Id)
                    {
                        selIndex = i;
                        synthId = 0;
                    }
                    //自身作为材料的情况下，玩家背包里有没有足够的材料
                    hasEnough = HasResInBags(petEquips, 4);
                    //没有进阶配方的不能进阶
                    infos = s_pet_compound_info.GetDataByQuery(new string[] { "frontid" }
                    , new string[] { "==" },
                    new string[] { petEquips.Id.ToString() });
                    if (infos.Count == 0)
                    {
                        hasEnough = false;
                    }
                    temItem.SetHasEnoughSynthRes(hasEnough);
                }
            }
            else
            {
                // Reloads from storage once fewer than half the shown pieces remain and more were
                // stored than fit. Example: 80 stored and 60 shown; after 31 are slotted, 29 < 30
                // and the list reloads. Pieces already slotted are left out of the reloaded list.
                if (bagIds.Count < maxBagCount / 2 && originBagCount > maxBagCount)
                {
                    bagIds.Clear();
                    AddAllEquipFromBag();
                    foreach (PetMgr.PetEquipS slotted in compoundIds.Values)
                    {
                        if (!slotted.isWear)
                        {
                            // Only the first piece with a matching id is removed for each slotted
                            // piece, since pieces from one stack share an id.
                            int idx = allBagIds.FindIndex(e => e.Id == slotted.Id);
                            if (idx >= 0)
                            {
                                allBagIds.RemoveAt(idx);
                            }
                        }
                    }
                    // originBagCount becomes the new total, so a later reload happens only while
                    // more pieces remain than fit.
                    originBagCount = allBagIds.Count;
                    for (int i = 0; i < originBagCount; i++)
                    {

                        if (i >= maxBagCount)
                        {
                            break;
                        }
                        petEquips = new PetMgr.PetEquipS();
                        petEquips.Id = allBagIds[i].Id;
                        petEquips.bigType = allBagIds[i].bigType;
                        petEquips.quality = allBagIds[i].quality;
                        petEquips.ownPetId = 0;
                        petEquips.ownPetQuality = 0;
                        bagIds.Add(petEquips);
                    }
                    bagIds.Sort(PetMgr.ComparePetEquipFunc);
                    bagIds.Reverse();
                }
                //计算材料背包里材料的数量
                PetEquipSynthesise.Instance.petSynthResItemsControl.CreateItems(bagIds.Count);
                for (int i = 0; i < bagIds.Count; i++)
                {
                    petEquips = bagIds[i];
                    temItem = PetEquipSynthesise.Instance.petSynthResItemsControl.GetEquipItem(i);
                    petEquipItem = s_item_info.GetDataById(petEquips.Id);
                    temItem.SetIcon(petEquipItem.icon);
                    temItem.SetIconBg(CommonTools.GetItemQualityBg(petEquipItem.quality));
                    temItem.Name = App.game.multiLangMgr.GetText(petEquipItem.name);
                    if (petEquips.ownPetId != 0)
                    {
                        evoInfos = s_pet_evolution_info.GetDataByQuery(new string[] { "pet_id", "quality" }, new string[] { "==", "==" },
                            new string[] { petEquips.ownPetId.ToString(), petEquips.ownPetQuality.ToString() });
                        temItem.SetOwn(true);
                        temItem.OwnName = App.game.multiLangMgr.GetText(evoInfos[0].name);
                    }
                    else
                    {
                        temItem.SetOwn(false);
                    }
                    if (minType == 0)
                    {
                        temItem.SetCanSynth(true);
                    }
                    else
                    {
                        if (minType == petEquips.bigType && minQuality == petEquips.quality)
                        {
                            temItem.SetCanSynth(true);
                        }
                        else
                        {
                            temItem.SetCanSynth(false);
                        }

                    }
                    if (synthId == petEquips.Id)
                    {
                        selIndex = i;
                        synthId = 0;
                    }
                    //自身作为材料的情况下，玩家背包里有没有足够的材料
                    hasEnough = HasResInBags(petEquips, 5);
                    //没有进阶配方的不能进阶
                    infos = s_pet_compound_info.GetDataByQuery(new string[] { "frontid" }
                    , new string[] { "==" },
                    new string[] { petEquips.Id.ToString() });
                    if (infos.Count == 0)
                    {
                        hasEnough = false;
                    }
                    temItem.SetHasEnoughSynthRes(hasEnough);
                }
            }
            // Highlights row selIndex, which is -1 when no row matched synthId. synthId is cleared
            // even without a match, so it cannot highlight a row in a later rebuild.
            PetEquipSynthesise.Instance.petSynthResItemsControl.SetClickEffect(selIndex);
            synthId = 0;
        }


        /// <summary>
        /// Counts bag pieces with the same type and quality as petEquips, first in bagIds and then
        /// in allBagIds from index maxBagCount, and returns true as soon as needNum are found.
        /// Example: needNum 5, with 3 matches in bagIds and 2 past index 60, returns true on the
        /// fifth. A needNum of 0 or less never equals the count after an increment, so the result
        /// is false.
        /// </summary>
        private bool HasResInBags(PetMgr.PetEquipS petEquips, int needNum)
        {
            int minType = petEquips.bigType;
            int minQuality = petEquips.quality;
            int nums = bagIds.Count;
            int desNum = 0;
            for (int j = 0; j < nums; j++)
            {
                if (minType == bagIds[j].bigType)
                {
                    if (minQuality == bagIds[j].quality)
                    {
                        desNum++;
                        if (desNum == needNum)
                        {
                            return true;
                        }
                    }
                }
            }
            nums = allBagIds.Count;
            // Skips the first maxBagCount entries of allBagIds, taken as the pieces already
            // counted through bagIds.
            for (int j = maxBagCount; j < nums; j++)
            {
                if (minType == allBagIds[j].bigType)
                {
                    if (minQuality == allBagIds[j].quality)
                    {
                        desNum++;
                        if (desNum == needNum)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Redraws every view slot: a filled slot shows its piece's icon and quality background,
        /// and an empty one shows an empty icon on the background for quality 1.
        /// </summary>
        private void RefreshResList()
        {
            s_item_info.s_item_info_data infos = null;
            for (int i = 0, len = PetEquipSynthesise.Instance.petSynthItems.Length; i < len; i++)
            {
                if (compoundIds.ContainsKey(i))
                {
                    infos = s_item_info.GetDataById(compoundIds[i].Id);
                    PetEquipSynthesise.Instance.SetSynthItem(i, infos.icon,
                        CommonTools.GetItemQualityBg(infos.quality));
                }
                else
                {
                    PetEquipSynthesise.Instance.SetSynthItem(i, string.Empty, CommonTools.GetItemQualityBg(1));
                }
            }
        }

        /// <summary>
        /// Applies a completed advance. The recipe of the slot-0 piece gives the resulting item
        /// (queenid), a success tip names it, and the result replaces the base where it came from.
        /// The materials already left the lists when they were slotted, so clearing compoundIds
        /// drops them.
        /// </summary>
        public void ResponseSynth()
        {
            List<s_pet_compound_info.s_pet_compound_info_data> listinfo =
            s_pet_compound_info.GetDataByQuery(new string[] { "frontid" }, new string[] { "==" },
            new string[] { compoundIds[0].Id.ToString() });//对应查询的值
            s_item_info.s_item_info_data itmInfo = s_item_info.GetDataById(listinfo[0].queenid);
            string str = App.game.multiLangMgr.GetText("hint_compound_success", new string[] { App.game.multiLangMgr.GetText(itmInfo.name) });
            ObtainTipsFrame.AddStringTip(str);
            if (compoundIds[0].isWear)//如果原来的那个装备是已经穿戴的
            {
                PetMgr.PetInfo tembit = PetMgr.Instance.GetPetById(compoundIds[0].ownPetId);
                PetMgr.PetEquipS pt;
                pt.Id = itmInfo.id;
                pt.bigType = itmInfo.bigtype;
                pt.quality = itmInfo.petquality;
                pt.ownPetId = tembit.Id;
                pt.ownPetQuality = tembit.quality;
                pt.isWear = true;
                wearIds.Add(pt);
                int nums = tembit.equipIds.Length;
                for (int j = 0; j < nums; j++)
                {
                    // Only the first equipment position holding the old id is replaced.
                    if (tembit.equipIds[j] == compoundIds[0].Id)
                    {
                        tembit.equipIds[j] = listinfo[0].queenid;
                        //如果是在穿戴里选中
                        if (tabType == EquipTypeE.WEAR)
                        {
                            //设置已选中的ID
                            synthId = listinfo[0].queenid;
                        }
                        break;
                    }
                }
                // wearIds stays in the comparer's order; only bagIds is reversed.
                wearIds.Sort(PetMgr.ComparePetEquipFunc);
            }
            else//不是已经穿戴的
            {
                //把进阶后的装备放到玩家保存的装备列表里面去
                PetMgr.PetEquipS pt;
                pt.Id = itmInfo.id;
                pt.bigType = itmInfo.bigtype;
                pt.quality = itmInfo.petquality;
                pt.ownPetId = 0;
                pt.ownPetQuality = 0;
                pt.isWear = false;
                bagIds.Add(pt);
                //如果是在背包列表里选中
                //设置已选中的ID
                if (tabType == EquipTypeE.BAG)
                {
                    synthId = pt.Id;
                }
                bagIds.Sort(PetMgr.ComparePetEquipFunc);
                bagIds.Reverse();
            }
            // Slots are cleared only after both branches have read compoundIds[0]; UpdateEquipList
            // then uses synthId to highlight the new piece.
            compoundIds.Clear();
            RefreshResList();
            UpdateEquipList();
            PetEquipSynthesise.Instance.SetPick(false);
            PetEquipSynthesise.Instance.CostCoinlabel = "0";
        }

        /// <summary>
        /// Shows the coin balance through NumberFormat and the diamond balance as a plain number.
        /// </summary>
        private void UpdateUseInfo()
        {
            PetEquipSynthesise.Instance.Coinlabel = CommonTools.NumberFormat(App.game.localUserData.Coin);
            PetEquipSynthesise.Instance.Diamondlabel = App.game.localUserData.Diaminds_Blue.ToString();
        }


        /// <summary>
        /// Adds addPower to the pet's combat value. When the change is nonzero, it shows the old
        /// and new values in the FightTip frame, registering and showing that frame first if no
        /// instance exists.
        /// </summary>
        public void UpdatePower(int petId, int addPower)
        {
            PetMgr.PetInfo petInfo = PetMgr.Instance.GetPetById(petId);
            int oldPower = petInfo.combat;
            petInfo.combat += addPower;

            if (addPower != 0)
            {
                if (FightTipFrame.Instance == null)
                {
                    FightTipFrame.Register(false);
                    App.game.guiMgr.ShowFrame("FightTip", false);
                    FightTipFrame.Instance.ShowTip(oldPower, petInfo.combat);
                    FightTipFrame.Instance.SetHead(2);
                }
                else
                {
                    FightTipFrame.Instance.ShowTip(oldPower, petInfo.combat);
                    FightTipFrame.Instance.SetHead(2);
                }
            }
        }


        /// <summary>
        /// Rebuilds allBagIds from the bag. Each entry whose bigtype is 2 adds one piece per unit
        /// of itemNum, so a stack of 3 becomes 3 pieces with the same id. The list ends in the
        /// reverse of the comparer's order, the same as bagIds.
        /// </summary>
        public void AddAllEquipFromBag()
        {
            allBagIds.Clear();
            s_item_info.s_item_info_data petEquipItemInfo = null;
            int num = BagMgr.Instance.GetItemsCount();
            BagInfo temBit = null;
            for (int i = 0; i < num; i++)
            {
                temBit = BagMgr.Instance.GetItemByIndex(i);
                if (temBit.bigtype == 2)
                {
                    for (int j = 0; j < temBit.itemNum; j++)
                    {
                        petEquipItemInfo = s_item_info.GetDataById(temBit.itemId);
                        PetMgr.PetEquipS temPetEquip = new PetMgr.PetEquipS();
                        temPetEquip.Id = petEquipItemInfo.id;
                        temPetEquip.bigType = petEquipItemInfo.bigtype;
                        temPetEquip.quality = petEquipItemInfo.petquality;
                        temPetEquip.ownPetId = 0;
                        temPetEquip.ownPetQuality = 0;
                        allBagIds.Add(temPetEquip);
                    }
                }
            }
            allBagIds.Sort(PetMgr.ComparePetEquipFunc);
            allBagIds.Reverse();
        }

        /// <summary>
        /// Selects the list that the tab shows: WEAR uses wearIds and BAG uses bagIds in
        /// UpdateEquipList and ClickSythItem.
        /// </summary>
        public enum EquipTypeE
        {
            WEAR = 1,
            BAG = 2,
        }

        /// <summary>
        /// Pieces worn by pets that are not currently slotted.
        /// </summary>
        public List<PetMgr.PetEquipS> wearIds =
                new List<PetMgr.PetEquipS>();
        /// <summary>
        /// The visible bag pieces: at most maxBagCount at load or reload, shrinking as pieces are
        /// slotted and growing as they are returned.
        /// </summary>
        public List<PetMgr.PetEquipS> bagIds =
              new List<PetMgr.PetEquipS>();


        /// <summary>
        /// Every pet-equipment piece in the bag. Indices from maxBagCount on hold the pieces not
        /// copied into bagIds, which Pick and HasResInBags scan separately.
        /// </summary>
        public List<PetMgr.PetEquipS> allBagIds
            = new List<PetMgr.PetEquipS>();


        /// <summary>
        /// Maps a slot key to its slotted piece; key 0 is the piece being advanced and the other
        /// keys hold its materials.
        /// </summary>
        public Dictionary<int, PetMgr.PetEquipS> compoundIds =
            new Dictionary<int, PetMgr.PetEquipS>();
        /// <summary>
        /// Id to highlight at the next UpdateEquipList; 0 means none, and that method clears it.
        /// </summary>
        int synthId = 0;
        /// <summary>
        /// Bag piece count at the last load, compared with maxBagCount to decide whether to reload.
        /// </summary>
        int originBagCount = 0;
        /// <summary>
        /// Highlighted row in the current list, or -1 for none.
        /// </summary>
        public int selIndex = -1;
        /// <summary>
        /// Largest number of bag pieces copied into bagIds at once.
        /// </summary>
        int maxBagCount = 60;
        /// <summary>
        /// 一阶合成时需要5个材料
        /// </summary>
        int totalResCount = 5;
        /// <summary>
        /// 当前选择的Tab的类型
        /// </summary>
        private EquipTypeE tabType = EquipTypeE.WEAR;
    }
}
