/*
 * Keeps the player's bag as one list of BagInfo entries, one per item id, and sends every count
 * change to listeners. AddItem is the only write path. It merges a signed change into the matching
 * entry, or builds a new entry from the s_item_info table, then calls every registered
 * UpdateItemFun and the task callback. Entries whose count drops to zero or below are removed. Two
 * comparers order the list for display. A separate scan fills roleEquip with bag equipment that
 * beats what the local user wears; the quick-wear tip reads those picks and UpdateEquip applies
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    public class BagMgr
    {
		/// <summary>
		/// AddItem calls these after every count change. RegisterUpdateItem keeps the list free of
		/// duplicate delegates.
		/// </summary>
		public List<UpdateItemFun> updateItemFunList = new List<UpdateItemFun>();
		/// <summary>
		/// Suggested equipment keyed by smalltype: 1 weapon, 2 ring, 3 head, 4 chest, 5 shoes, 6
		/// necklace, the same localUserData fields that UpdateEquip writes. The two
		/// CompareRoleEquip methods fill it and ClearEquipTip empties it.
		/// </summary>
		Dictionary<int, BagInfo> roleEquip = new Dictionary<int, BagInfo>();
		/// <summary>
		/// The item UpdateEquip puts on. This class only reads it and never assigns it.
		/// </summary>
		public BagInfo curEquipinfo = new BagInfo();
		public delegate void UpdateEquieTipEvent();
		public UpdateEquieTipEvent updateEquieTipEventCallBack;
		/// <summary>
		/// Gate for UpdateEquip, which does nothing while this is false. ClearEquipTip resets it.
		/// </summary>
		public bool bEquipTip = false;
        public delegate void UpdateItemFun(int itemId, int num, int addNum, bool bHide = false);
		/// <summary>
		/// After each AddItem change it receives a one-entry dictionary mapping item id to new
		/// count. While it is null, no task update is sent.
		/// </summary>
		public System.Action<Dictionary<int,int>> taskItemAction; 
        /// <summary>
        /// Created on the first read of Instance, with no locking.
        /// </summary>
        private static BagMgr instance = null;
        public static BagMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BagMgr();
                }
                return instance;
            }
        }

        /// <summary>
        /// Delegate equality compares both target and method, so registering the same bound method
        /// twice is caught and logged instead of added again.
        /// </summary>
        public void RegisterUpdateItem(UpdateItemFun updateFun)
        {
           for (int i = 0; i < updateItemFunList.Count; i++)
           {
               if (updateItemFunList[i] == updateFun)
               {
                   Debuger.Log("system has contained UpdateItemFun");
                   return;
               }
           }
           updateItemFunList.Add(updateFun);
        }

        /// <summary>
        /// Removes only the first matching delegate. A delegate that is not registered is logged
        /// and otherwise ignored.
        /// </summary>
        public void UnRegisterUpdateItem(UpdateItemFun updateFun)
        {
            for (int i = 0; i < updateItemFunList.Count; i++)
            {
                if (updateItemFunList[i] == updateFun)
                {
                    updateItemFunList.RemoveAt(i);
                    return;
                }
            }
            Debuger.Log("system has not contained UpdateItemFun");
        }


        /// <summary>
        /// Applies a signed count change to itemId. Example: the bag holds 1001 x3 and
        /// AddItem(1001, -3) runs. The count becomes 0, every listener gets (1001, 0, -3, bHide),
        /// taskItemAction gets {1001: 0}, and then the entry is removed.
        /// </summary>
        public void AddItem(int itemId, int itemNum, bool bHide = false)
        {
            //消耗道具 消耗值是负的
            if (itemNum < 0)
            {
                // Spending is reported as the item id and the negative amount, both as strings.
                PlatformStatistics.UseItem(itemId.ToString(), itemNum.ToString()); 
            }

            // While a treasure-opening frame is open and the shop frame is not, the change is
            // forced hidden so listeners receive bHide = true.
            if (App.game.guiMgr.getFrame("OpenTreasure") != null||App.game.guiMgr.getFrame("PetOpenTreasure")!=null)
            {
				if(App.game.guiMgr.getFrame("Shop") == null)
                   bHide = true;
            }

            if (itemNum > 0 && !bHide)
            {
                // Only visible gains reach ObtainTipsFrame, and this happens before any listener
                // runs.
                ObtainTipsFrame.RetisterItems();
            }

            // One dictionary is reused for both branches. It is cleared before each use so it
            // holds exactly the changed item.
            Dictionary<int, int> taskItemDic = new Dictionary<int, int>();


            // i is declared outside the loop so that i == max afterwards means no entry matched.
            // The break on a match keeps i below max even when that entry is then removed.
            int i = 0, max = bagInfoList.Count;
            for (; i < max; i++)
            {
                if (((BagInfo)bagInfoList[i]).itemId == itemId)
                {
                    ((BagInfo)bagInfoList[i]).itemNum += itemNum;
                    for (int j = 0; j < updateItemFunList.Count;j++)
                    {
                        updateItemFunList[j](itemId, ((BagInfo)bagInfoList[i]).itemNum, itemNum, bHide);
                    }

					if(taskItemAction != null)
					{
					taskItemDic.Clear();
					taskItemDic.Add(itemId, ((BagInfo)bagInfoList[i]).itemNum);
					taskItemAction(taskItemDic);
					}
                    // Any change to a pet soul item resets the "pet" menu number to 0.
                    if (((BagInfo)bagInfoList[i]).bigtype == (int)ItemBigTypeE.PetSoul)
                    {
                        App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
                    }
                    //删除背包内物品
                    if (((BagInfo)bagInfoList[i]).itemNum <= 0)
                    {
                        // Removal comes after the listeners and the task callback. They therefore
                        // see the final count of zero or below while the entry is still in the
                        // list.
                        bagInfoList.RemoveAt(i);
                    }
                    break;
                }
            }
            //新增
            if (i == max)
            {
                // The count is stored as given, so a negative change for an id not yet in the bag
                // creates an entry with a negative count.
                BagInfo bagInfo = new BagInfo();
                bagInfo.itemId = itemId;
                bagInfo.itemNum = itemNum;
                s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(itemId);
                if (itemInfo != null)
                {
                    bagInfo.bigtype = itemInfo.bigtype;
                    bagInfo.smalltype = itemInfo.smalltype;
                    bagInfo.fight = itemInfo.fighting;
                    bagInfo.devourExp = itemInfo.upgradeexp;
                    bagInfo.quality = itemInfo.quality;
                    // Ids with no item-table row are never stored. Later lookups for them return
                    // null or 0.
                    bagInfoList.Add(bagInfo);
                    if (itemInfo.bigtype == (int)ItemBigTypeE.PetSoul)
                    {
                        App.game.localUserData.menuMgr.SetMenuInfoNum("pet", 0);
                    }
                }

                // These calls run even when no entry was stored. The change is passed as both the
                // new count and the delta.
                for (int j = 0; j < updateItemFunList.Count; j++)
                {
                    updateItemFunList[j](itemId, itemNum, itemNum, bHide);
                }

				if(taskItemAction != null)
				{
				taskItemDic.Clear();
				taskItemDic.Add(itemId, itemNum);
				taskItemAction(taskItemDic);
				}
            }

        }

        /// <summary>
        /// Big type values checked in this class; only the pet soul value is named.
        /// </summary>
        public enum ItemBigTypeE
        {
            PetSoul = 5, 
        }

        // Item big types compared with BagInfo.bigtype. BAG_BOOK is the pet scroll ("book"): the
        // item s_pet_info_info.itemid names, the same big type 5 (ItemBigTypeE.PetSoul) that
        // MainCityFuncFrame.CheckPetHint looks for.
        public class BigType
        {
            public const int BAG_BOOK = 5;
        }

        /// <summary>
        /// Orders entries for SortItem. Items from the "bag_guide_items" config come first, in
        /// config order. All other entries follow, ordered by bigtype, then smalltype, then item
        /// id, each ascending.
        /// </summary>
        class ItemCompare : IComparer
        {
			/// <summary>
			/// Parsed once from the comma-separated config on the first compare. The single shared
			/// comparer instance keeps the list for later sorts.
			/// </summary>
			public List<int> guideItems = new List<int>();
            public int Compare(object x, object y)
            {
				if (guideItems.Count == 0)
				{
				var strs = SysDef.GetConfig("bag_guide_items").Split(',');
					for (int i = 0; i < strs.Length; i++)
					{
					guideItems.Add(int.Parse(strs[i]));
					}
				}
				int retValue = 0;
				// Example with guide list 7,3: comparing x=3 with y=7 meets 7 first, which matches
				// only y. The result is 1, so item 7 sorts ahead of item 3.
				for (int i = 0; i < guideItems.Count; i++)
				{
					if (guideItems[i] == ((BagInfo)x).itemId && guideItems[i] != ((BagInfo)y).itemId)
					{
					retValue = -1;
					break;
					}
					if (guideItems[i] != ((BagInfo)x).itemId && guideItems[i] == ((BagInfo)y).itemId)
					{
						retValue = 1;
						break;
					}
				}

				 if (retValue == 0)
				 {
				 retValue = ((BagInfo)x).bigtype - ((BagInfo)y).bigtype;
				 }


				if (retValue == 0)
				{
					retValue = ((BagInfo)x).smalltype - ((BagInfo)y).smalltype;
				}

				if (retValue == 0)
				{
					retValue = ((BagInfo)x).itemId - ((BagInfo)y).itemId;
				}

				return retValue;
            }
        }

        /// <summary>
        /// Used by SortCompareEquip. Higher quality comes first, then lower item id. Two entries
        /// with the same id compare as 0.
        /// </summary>
        class ItemQualityCompare : IComparer
        {
            public int Compare(object a, object b)
            {
                int retValue = 0;

                retValue = ((BagInfo)a).itemId - ((BagInfo)b).itemId;

                if (retValue != 0)
                {
                    if (((BagInfo)a).quality > ((BagInfo)b).quality)
                    {
                        retValue = -1;
                    }
                    else if (((BagInfo)a).quality < ((BagInfo)b).quality)
                    {
                        retValue = 1;
                    }
                    else if (((BagInfo)a).itemId < ((BagInfo)b).itemId)
                    {
                        retValue = -1;
                    }
                    else
                    {
                        retValue = 1;
                    }
                }

                return retValue;
            }
        }

		/// <summary>
		/// The bag itself. AddItem merges by id, so each itemId appears in at most one entry. The
		/// getters hand out these same objects.
		/// </summary>
		System.Collections.ArrayList bagInfoList = new System.Collections.ArrayList();
        ItemCompare itemCompare = new ItemCompare();
        ItemQualityCompare itemQualityCompare = new ItemQualityCompare();


		public int GetItemsCount()
		{
			return bagInfoList.Count;
		}

		/// <summary>
		/// Only indices past the end return null. Negative indices are not checked.
		/// </summary>
		public BagInfo GetItemByIndex(int index)
		{
            if (index >= bagInfoList.Count) return null;
			return bagInfoList[index] as BagInfo;
		}

        /// <summary>
        /// Linear scan. Returns null when the id is not in the bag.
        /// </summary>
        public BagInfo GetItemById(int itemId)
        {
            BagInfo bagInfo = null;
            for (int i = 0, max = bagInfoList.Count; i < max; i++)
            {
                if (itemId == ((BagInfo)bagInfoList[i]).itemId)
                {
                    bagInfo = (BagInfo)bagInfoList[i];
                    break;
                }
            }

            return bagInfo;
        }

        public void Clear()
        {
            bagInfoList.Clear();
        }

        /// <summary>
        /// Returns 0 for ids that are not in the bag.
        /// </summary>
        public int GetItemNumById(int itemId)
        {
            int itemNum = 0;

            for (int i = 0, max = bagInfoList.Count; i < max; i++)
            {
                if (itemId == ((BagInfo)bagInfoList[i]).itemId)
                {
                    itemNum = ((BagInfo)bagInfoList[i]).itemNum;
                    break;
                }
            }

            return itemNum;
        }

		/// <summary>
		/// Returns 0 both when the id sits at index 0 and when it is absent, so the result alone
		/// cannot tell these apart.
		/// </summary>
		public int GetIndexById(int itemId)
		{
			int index = 0;
			
			for (int i = 0, max = bagInfoList.Count; i < max; i++)
			{
				if (itemId == ((BagInfo)bagInfoList[i]).itemId)
				{
					index = i;
					break;
				}
			}
			
			return index;
		}

		/// <summary>
		/// Returns -1 for an index past the end.
		/// </summary>
		public int GetItemIDByIndex(int index)
		{
            if (index >= bagInfoList.Count) return -1;
			return (bagInfoList[index] as BagInfo).itemId;
		}

		public int  GetItemNumByIndex(int index)
		{
            if (index >= bagInfoList.Count) return -1;
			return (bagInfoList[index] as BagInfo).itemNum;
		}

		/// <summary>
		/// Sorts the whole list in place with ItemCompare. Indices obtained before the sort no
		/// longer point at the same items.
		/// </summary>
		public void SortItem()
		{
            bagInfoList.Sort(0, bagInfoList.Count, itemCompare);
		}
        
        /// <summary>
        /// Rebuilds roleEquip from the whole bag once the user level reaches the "guide_quick_wear"
        /// config level. The first qualifying equipment entry (bigtype 1) for a slot must beat the
        /// fighting value of the item worn there, or the worn id must have no table row. Every
        /// candidate must also meet the required level and match the user's career. A later
        /// candidate replaces the current pick only if its fight is strictly higher. Example: worn
        /// weapon fighting 100, bag weapons with fight 90, 120, 150 in that order. 90 fails, 120 is
        /// picked, then 150 replaces it.
        /// </summary>
        public void CompareRoleEquip()
        {
            string levelStr = SysDef.GetConfig("guide_quick_wear");
            int level = Convert.ToInt32(levelStr);
            if (level > App.game.localUserData.Level)
            {
                return;
            }

			// Old picks are dropped before the scan, so items that have left the bag disappear
			// from the tip.
			roleEquip.Clear();
			for (int i = 0; i < bagInfoList.Count; i++)
			{
                BagInfo bi = (BagInfo)bagInfoList[i];
                if (bi.bigtype == 1)
				{
                    s_item_info.s_item_info_data itemInfo = null;
                    // The six branches differ only in which worn field of localUserData they
                    // compare against.
                    if (bi.smalltype == 1)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.weapon);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            // If an entry has the same id as the current pick for its slot, the
                            // whole method ends here. Later entries are not scanned and the tip
                            // callback does not run.
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] =bi;
							}
						}
                    }
                    else if (bi.smalltype == 2)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.ring);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
                                roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
                                roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 3)
                    {
                           if (!roleEquip.ContainsKey(bi.smalltype))
						{
							s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.head);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 4)
                    {
                          if (!roleEquip.ContainsKey(bi.smalltype))
						{
							s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.chest);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 5)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.shoes);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 6)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.necklace);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
                            if (biTemp.itemId == bi.itemId)
                            {
                                return;
                            }
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
				}
			}

            // The callback is invoked without a null check, so it must be set whenever
            // MainCityFuncFrame.Instance exists.
            if (MainCityFuncFrame.Instance != null)
            {
                updateEquieTipEventCallBack();
            }
        }

		/// <summary>
		/// Reads a comma-separated list of item ids from config. Returns true as soon as the bag
		/// holds at least one of any of them.
		/// </summary>
		public bool IsNeedStaminaTips()
		{
			var tipStr = SysDef.GetConfig("gift_stamina_elixir_of_life");
			var itemIds = tipStr.Split(',');
			for (int i = 0; i < itemIds.Length; i++) {
				int itemId = int.Parse(itemIds[i]);
				if(Instance.GetItemNumById(itemId) > 0)
					 return true;
			}
			return false;
		}
        //快捷穿装备
        public void CompareRoleEquipById(int itemid)
        {
            // Same per-slot test as CompareRoleEquip, but only for entries with the given id. It
            // does not clear roleEquip, so it adds to or upgrades earlier picks. It does nothing
            // while BagFrame is open or below the quick-wear level. It has no early return on a
            // matching id; an existing pick with the same id stays, because its fight is not
            // strictly higher.
            if (BagFrame.Instance != null)
            {
                return;
            }
            string levelStr = SysDef.GetConfig("guide_quick_wear");
            int level = Convert.ToInt32(levelStr);
            if (level > App.game.localUserData.Level)
            {
                return;
            }
            for (int i = 0; i < bagInfoList.Count; i++)
            {
                BagInfo bi = (BagInfo)bagInfoList[i];
                if (bi.itemId == itemid && bi.bigtype == 1)
                {
                    s_item_info.s_item_info_data itemInfo = null;
                    if (bi.smalltype == 1)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.weapon);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] =bi;
							}
						}
                    }
                    else if (bi.smalltype == 2)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.ring);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
                                roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
							if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
                                roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 3)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
						{
							s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.head);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 4)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
						{
							s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.chest);
							itemInfo = s_item_info.GetDataById(bi.itemId);
							if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 5)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.shoes);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                    else if (bi.smalltype == 6)
                    {
                        if (!roleEquip.ContainsKey(bi.smalltype))
                        {
                            s_item_info.s_item_info_data itemInfo1 = s_item_info.GetDataById(App.game.localUserData.necklace);
							itemInfo = s_item_info.GetDataById(bi.itemId);
                            if ((itemInfo1 == null || bi.fight > itemInfo1.fighting) && itemInfo.requireLevel <= App.game.localUserData.Level && itemInfo.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
						else
						{
							BagInfo biTemp = roleEquip[bi.smalltype];
							s_item_info.s_item_info_data itemInfo2 = s_item_info.GetDataById(bi.itemId);
                            if (biTemp.fight < bi.fight && itemInfo2.requireLevel <= App.game.localUserData.Level && itemInfo2.requireCareer == App.game.localUserData.Career)
							{
								roleEquip[bi.smalltype] = bi;
							}
						}
                    }
                }
            }

            if (MainCityFuncFrame.Instance != null)
            {
                updateEquieTipEventCallBack();
            }
        }

        /// <summary>
        /// Returns null when there is no pick for that slot.
        /// </summary>
        public BagInfo GetRoleEquipTipByType(int type)
        {
            if (roleEquip.ContainsKey(type))
            {
                BagInfo bagInfo = roleEquip[type];
                return bagInfo;
            }
            else
            {
                return null;
            }
        }


        public int GetRoleEquipTipCount()
        {
            return roleEquip.Count;
        }
        /// <summary>
        /// Drops all picks and closes the UpdateEquip gate in one step.
        /// </summary>
        public void ClearEquipTip()
        {
            roleEquip.Clear();
            bEquipTip = false;
        }
        /// <summary>
        /// Looks the id up in the bag, then clears the pick for that item's slot, whichever item
        /// the pick holds. Nothing happens if the id is not in the bag or the item is not
        /// equipment.
        /// </summary>
        public void RemoveEquipTipById(int id)
        {

            BagInfo itt = GetItemById(id);
            if (itt != null)
            {
                if (itt.bigtype == 1)
                {
                    if (roleEquip.ContainsKey(itt.smalltype))
                    {
                        roleEquip.Remove(itt.smalltype);
                    }
                }
            }
        }

        /// <summary>
        /// When the gate is open and curEquipinfo is equipment, its id goes into the matching worn
        /// slot and the scene model is rebuilt. An unknown smalltype changes no slot but still
        /// triggers the rebuild.
        /// </summary>
        public void UpdateEquip()
        {
	      if (!bEquipTip)
	      {
		   return;
	      }
		
		if (curEquipinfo.bigtype == 1)
		{
			switch (curEquipinfo.smalltype)
			{
				case 1:
					App.game.localUserData.weapon = curEquipinfo.itemId;
					break;
				case 2:
					App.game.localUserData.ring = curEquipinfo.itemId;
					break;
				case 3:
					App.game.localUserData.head = curEquipinfo.itemId;
					break;
				case 4:
					App.game.localUserData.chest = curEquipinfo.itemId;
					break;
				case 5:
					App.game.localUserData.shoes = curEquipinfo.itemId;
					break;
				case 6:
					App.game.localUserData.necklace = curEquipinfo.itemId;
					break;
				default:
					break;
			}
		      App.game.localUserData.ChangeSceneModel();
		}
        }


        /// <summary>
        /// Reorders the same shared list that SortItem orders, so the two sorts overwrite each
        /// other's order.
        /// </summary>
        public void SortCompareEquip()
        {
            bagInfoList.Sort(0, bagInfoList.Count, itemQualityCompare);
        }


        /// <summary>
        /// Typed static form of ItemQualityCompare with the same order, usable as a
        /// Comparison&lt;BagInfo&gt;.
        /// </summary>
        public static int CompareEquipFunc(BagInfo a, BagInfo b)
        {
            int retValue = 0;

            retValue = a.itemId - b.itemId;

            if (retValue != 0)
            {
                if (a.quality > b.quality)
                {
                    retValue = -1;
                }
                else if (a.quality < b.quality)
                {
                    retValue = 1;
                }
                else if (a.itemId < b.itemId)
                {
                    retValue = -1;
                }
                else
                {
                    retValue = 1;
                }
            }
            return retValue;
        }
    }
}
