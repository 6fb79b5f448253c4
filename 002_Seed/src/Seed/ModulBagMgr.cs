/*
 * Builds the lists the modular bag UI shows from BagMgr's bag: all items, equipment (big types 1
 * to 3), resources (6 and 8), and the current tab, whose big types come from that tab's
 * s_bag_table_info row. These lists hold the same BagInfo objects as BagMgr, so setting an item id
 * through them changes the bag entry too. Items gained while the manager exists reach a listener
 * registered with BagMgr and wait in a pending list until AddBagPickCur moves them into the
 * current tab. roleEquipDic keeps the worn id per slot, SetItemIdByType updates it, and a tip
 * warns when the new item has fewer gem slots. The first read of Instance also fills the Bag tab
 * UI, so Bag.Instance must exist before then.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

namespace Seed
{
    public class ModulBagMgr
    {
        private static ModulBagMgr instance = null;
        public static ModulBagMgr Instance 
        { 
            get 
            {
                if (instance == null)
                {
                    // Init runs right after construction, so the listener is registered exactly
                    // once per instance.
                    instance = new ModulBagMgr();
                    instance.Init();
                }
                return instance; 
            }
        }
        /// <summary>
        /// 修改模块化背包的分类
        /// </summary>
        public enum BagTagE
        {
            All = 1,
            Equip = 2,
            Res = 3,
            Other =4,
        }
        /// <summary>
        /// Items for the all tab. Init and ResetAllBagItems fill it.
        /// </summary>
        ArrayList allBagInfoList = new ArrayList();
        /// <summary>
        /// Equipment and resource lists are filled only in Init and are not refreshed by later bag
        /// changes.
        /// </summary>
        ArrayList equipBagInfoList = new ArrayList();
        ArrayList resBagInfoList = new ArrayList();
        /// <summary>
        /// Items gained since the last pick, one entry per id, keeping the first change reported.
        /// </summary>
        ArrayList addBagItemsInfo = new ArrayList();
        /// <summary>
        /// Items for the selected tab.
        /// </summary>
        ArrayList curBagInfoList = new ArrayList();
        /// <summary>
        /// Worn item id for slots 1 to 6, copied from localUserData in Init. No other keys exist.
        /// </summary>
        Dictionary<int, int> roleEquipDic = new Dictionary<int, int>();
        
        /// <summary>
        /// The selected tab kind. Nothing in this class reads it.
        /// </summary>
        public BagTagE bagType = BagTagE.All;

        /// <summary>
        /// Reads instance to unregister, so an instance must exist when this is called. The next
        /// read of Instance builds a fresh one and registers again.
        /// </summary>
        public static void DestoryModulBagMgr()
        {
            BagMgr.Instance.UnRegisterUpdateItem(instance.AddBagItemFormBag);
            instance.roleEquipDic.Clear();
            instance.allBagInfoList.Clear();
            instance.equipBagInfoList.Clear();
            instance.resBagInfoList.Clear();
            instance.addBagItemsInfo.Clear();
            instance.curBagInfoList.Clear();
            
            instance = null; 
        }

        /// <summary>
        /// Copies the bag in its current order. A second call would throw, because roleEquipDic.Add
        /// rejects keys that already exist.
        /// </summary>
        public void Init()
        {
            InitTaps();

            BagInfo bagInfo = null;
            for (int i = 0, max = BagMgr.Instance.GetItemsCount(); i < max; i++)
            {
                bagInfo = BagMgr.Instance.GetItemByIndex(i);
                allBagInfoList.Add(bagInfo);
                if (bagInfo.bigtype == 1 || bagInfo.bigtype == 2 || bagInfo.bigtype == 3)
                {
                    equipBagInfoList.Add(bagInfo);
                }
                else if (bagInfo.bigtype == 6 || bagInfo.bigtype == 8)
                {
                    resBagInfoList.Add(bagInfo);
                }
            }
            roleEquipDic.Add(1, App.game.localUserData.weapon);
            roleEquipDic.Add(2, App.game.localUserData.ring);
            roleEquipDic.Add(3, App.game.localUserData.head);
            roleEquipDic.Add(4, App.game.localUserData.chest);
            roleEquipDic.Add(5, App.game.localUserData.shoes);
            roleEquipDic.Add(6, App.game.localUserData.necklace);

            BagMgr.Instance.RegisterUpdateItem(AddBagItemFormBag);
        }

        /// <summary>
        /// Tab ids run from 1 to GetDataCount(); row i+1 labels Items[i], so tapGroup must hold at
        /// least that many items. Only the first tab starts checked.
        /// </summary>
        public void InitTaps()
        {
            for (int i = 0; i < s_bag_table_info.GetDataCount(); i++)
            {
                s_bag_table_info.s_bag_table_info_data tabData = s_bag_table_info.GetDataById(i + 1);
                Bag.Instance.tapGroup.Items[i].activeLab.text = App.game.multiLangMgr.GetText(tabData.text);
                Bag.Instance.tapGroup.Items[i].disActiveLab.text = App.game.multiLangMgr.GetText(tabData.text);
                Bag.Instance.tapGroup.Items[i].ItemId = (i + 1)  + "";
                if (i == 0)
                {
                    Bag.Instance.tapGroup.Items[i].isChecked = true;
                }
                else
                {
                    Bag.Instance.tapGroup.Items[i].isChecked = false;
                }
                Bag.Instance.tapGroup.Items[i].gameObject.SetActive(true);
            }
        }

        public int GetAllBagItemsCount()
        {
           return allBagInfoList.Count;
        }
        public BagInfo GetAllBagItemByIndex(int index)
        {
            if (index >= allBagInfoList.Count) return null;
            return allBagInfoList[index] as BagInfo;
        }
        public void SetAllBagItemIdByIndex(int index, int itemId)
        {
            if (index >= allBagInfoList.Count) return;
            (allBagInfoList[index] as BagInfo).itemId = itemId;
        }
        /// <summary>
        /// A bigtype at or below zero (default -1) copies the whole bag. A positive value keeps
        /// only that big type.
        /// </summary>
        public void ResetAllBagItems(int bigtype = -1)
        {
            allBagInfoList.Clear();
            BagInfo bagInfo = null;
            for (int i = 0, max = BagMgr.Instance.GetItemsCount(); i < max; i++)
            {
                bagInfo = BagMgr.Instance.GetItemByIndex(i);

                if (bigtype > 0)
                {
                    if (bagInfo.bigtype == bigtype)
                    {
                        allBagInfoList.Add(bagInfo);
                    }
                }
                else
                {
                    allBagInfoList.Add(bagInfo);
                }

               
            }
        }
        /// <summary>
        /// Appends in the given order. An id not in the bag appends null.
        /// </summary>
        public void AddAllBagItemFromBag(int[] itemId)
        {
            BagInfo bagInfo = null;
            for (int i = 0, max = itemId.Length; i < max; i++)
            {
                bagInfo = BagMgr.Instance.GetItemById(itemId[i]);
                allBagInfoList.Add(bagInfo);
            }
        }

        /// <summary>
        /// Keeps the position. A null is placed there when the id is not in the bag.
        /// </summary>
        public void ReplaceAllBagItemFromBag(int index, int itemId)
        {
            if (index >= allBagInfoList.Count)
            {
                return;
            }
            BagInfo bagInfo = BagMgr.Instance.GetItemById(itemId);
            allBagInfoList.RemoveAt(index);
            allBagInfoList.Insert(index , bagInfo);
        }



        public int GetCurBagItemsCount()
        {
            return curBagInfoList.Count;
        }
        public BagInfo GetCurBagItemByIndex(int index)
        {
            if (index >= curBagInfoList.Count) return null;
            return curBagInfoList[index] as BagInfo;
        }
        public void SetCurBagItemIdByIndex(int index, int itemId)
        {
            if (index >= curBagInfoList.Count) return;
            (curBagInfoList[index] as BagInfo).itemId = itemId;
        }
        /// <summary>
        /// The tab row's levemin field is read as a comma-separated list of big types. Items are
        /// grouped in that order, with bag order inside each group. Example: "6,8" gives all type 6
        /// items, then all type 8 items. tapId must have a row.
        /// </summary>
        public void ResetCurBagItems(int tapId)
        {
           
            curBagInfoList.Clear();
            BagInfo bagInfo = null;
            int bagItemCount = BagMgr.Instance.GetItemsCount();

            string[] bagTypes = s_bag_table_info.GetDataById(tapId).levemin.Split(',');

            for (int j = 0; j < bagTypes.Length; j++)
            {
                for (int i = 0; i < bagItemCount; i++)
                {
                    bagInfo = BagMgr.Instance.GetItemByIndex(i);
                    if (int.Parse(bagTypes[j]) == bagInfo.bigtype)
                    {
                        curBagInfoList.Add(bagInfo);
                    }
                }
            }
        }
       
        /// <summary>
        /// Returns the number appended, which always equals itemId.Length, nulls included.
        /// </summary>
        public int AddCurBagItemFromBag(int[] itemId)
        {
            int curCount = 0;
            BagInfo bagInfo = null;
            for (int i = 0, max = itemId.Length; i < max; i++)
            {
                bagInfo = BagMgr.Instance.GetItemById(itemId[i]);
                curBagInfoList.Add(bagInfo);
                curCount++;
            }
            return curCount;
        }
        public void ReplaceCurBagItemFromBag(int index, int itemId)
        {
            if (index >= curBagInfoList.Count)
            {
                return;
            }
            BagInfo bagInfo = BagMgr.Instance.GetItemById(itemId);
            curBagInfoList.RemoveAt(index);
            curBagInfoList.Insert(index, bagInfo);
        }

        public void ClearAddBagItems()
        {
            addBagItemsInfo.Clear();
        }
        /// <summary>
        /// Keeps the first entry per item id. Later changes for that id are ignored until
        /// ClearAddBagItems or AddBagPickCur empties the list.
        /// </summary>
        public void AddBagItems(BagInfo bagInfo)
        {
            for (int i = 0, max = addBagItemsInfo.Count; i < max; i++)
            {
                if ((addBagItemsInfo[i] as BagInfo).itemId == bagInfo.itemId)
                {
                    return;
                }
            }
            addBagItemsInfo.Add(bagInfo);
        }
        public int GetAddBagItemsCount()
        {
            return addBagItemsInfo.Count;
        }
        /// <summary>
        /// No bounds check; index must be below GetAddBagItemsCount().
        /// </summary>
        public int GetAddBagItemIdByIndex(int index)
        {
          return (addBagItemsInfo[index] as BagInfo).itemId;
        }
        //背包增加物品的回调
        void AddBagItemFormBag(int itemId, int num, int addNum, bool bHide)
        {
            // Listener for BagMgr.AddItem. It records the change, not the new total, with big and
            // small type taken from the item table. Spends are recorded as well, and bHide is
            // ignored.
            BagInfo bagInfo = new BagInfo();
            bagInfo.itemId = itemId;
            bagInfo.itemNum = addNum;
            s_item_info.s_item_info_data itemInfo = s_item_info.GetDataById(bagInfo.itemId);
            bagInfo.bigtype = itemInfo.bigtype;
            bagInfo.smalltype = itemInfo.smalltype;
            AddBagItems(bagInfo);
        }

        public void AddBagPickCur()
        {
            int count = addBagItemsInfo.Count;
            BagInfo bagInfo = null;

            // Walks from the end so RemoveAt never shifts an entry still to be visited. Pending
            // items enter the tab list in reverse arrival order, and the pending list ends empty.
            for (int i = count - 1; i >= 0; i--)
            {
                bagInfo = addBagItemsInfo[i] as BagInfo;
                curBagInfoList.Add(bagInfo);
                addBagItemsInfo.RemoveAt(i);
            }
        }

        //获取战力根据装备的类型
        public int GetPowerByType(int bigType, int smallType)
        {
            // Fighting value of the worn item in an equipment slot, or 0 for other big types. For
            // bigType 1, smallType must be 1 to 6, or the dictionary lookup throws
            // KeyNotFoundException.
            int power = 0;
            int itemId = 0;
            s_item_info.s_item_info_data itemData = null;
            if (bigType == 1)
            {
                itemId = roleEquipDic[smallType];
                itemData = s_item_info.GetDataById(itemId);
                power = itemData.fighting;
            }
            return power;
        }

        public int GetItemIdByType(int bigType, int smallType)
        {
            // Returns 0 for other big types. Same key rule as GetPowerByType.
            int itemId = 0;
            if (bigType == 1)
            {
                itemId = roleEquipDic[smallType];
            }
            return itemId;
        }

        public void SetItemIdByType(int bigType, int smallType, int itemId)
        {
            // For equipment, counts the comma-separated GemstoneType entries of the old worn item
            // and of the new one, then records the new one as worn. If any pending item has big
            // type 11 and the new item has fewer slots, the "hint_equip_jewel_wear" tip is shown.
            // Example: old "1,2,3" counts 3, new "4" counts 1, so with a type 11 item pending the
            // tip appears. For other big types both counts stay 0 and no tip is shown.
            s_item_info.s_item_info_data oldItemData = null;
            int oldItemProperCount = 0;
            int itemProperCount = 0;
            if (bigType == 1)
            {
                oldItemData = s_item_info.GetDataById(roleEquipDic[smallType]);
                if (!string.IsNullOrEmpty(oldItemData.GemstoneType))
                {
                    oldItemProperCount = oldItemData.GemstoneType.Split(',').Length;
                }
                oldItemData = s_item_info.GetDataById(itemId);
                if (!string.IsNullOrEmpty(oldItemData.GemstoneType))
                {
                    itemProperCount = oldItemData.GemstoneType.Split(',').Length;
                }
                roleEquipDic[smallType] = itemId;
            }

            //判断新获得的物品中是否存在宝石,如果有而且小于就的个数就给出提示
            int count = GetAddBagItemsCount();
            int newItemId = 0;
            bool isHaveGemstone = false;
            for (int i = 0; i < count; i++)
            {
                newItemId = GetAddBagItemIdByIndex(i);
                // oldItemData is reused here to hold each pending item's table row.
                oldItemData = s_item_info.GetDataById(newItemId);
                if (oldItemData.bigtype == 11)
                {
                    isHaveGemstone = true;
                    break;
                }
            }
            if (isHaveGemstone && itemProperCount<oldItemProperCount)
            {
                string tips = App.game.multiLangMgr.GetText("hint_equip_jewel_wear");
                ObtainTipsFrame.AddStringTip(tips);
            }
        }
    }
}
