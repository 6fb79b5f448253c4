using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The player's bag (view "Bag"); the caller shows it. At its start the bag is sorted (guide
    /// items first) and split into the tabs of s_bag_table_info by ModulBagMgr, the first tab
    /// shown; a tab's button (Bag_Tap, Tag = the tab's id) shows that tab's items. Closed, it drops
    /// the tabs and looks through the bag again for better equipment to suggest, which is not done
    /// while it is open. The home land shows it with only its seeds.
    /// </summary>
    class BagFrame : GUIFrame
    {
        public static BagFrame Instance = null;

        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<BagFrame>("Bag");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Bag", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Bag_Close", Bag_Close);
            App.game.guiMgr.RegisterEvent("Bag_Tap", Bag_Tap);
            App.game.guiMgr.RegisterEvent("Bag_Item", Bag_Item);
            App.game.guiMgr.RegisterCloseEvent("Bag", Bag_Close);
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Bag_Close");
            App.game.guiMgr.UnRegisterEvent("Bag_Tap");
            App.game.guiMgr.UnRegisterEvent("Bag_Item");
            App.game.guiMgr.UnRegisterCloseEvent("Bag");
            ModulBagMgr.DestoryModulBagMgr();
        }

        public override void Start()
        {
            base.Start();
            BagMgr.Instance.SortItem();
            ShowTab(1);
        }

        public void Bag_Close(string msg)
        {
            App.game.guiMgr.CloseFrame("Bag");
            UnRegister();
            BagMgr.Instance.CompareRoleEquip();
        }

        private void Bag_Tap(string msg)
        {
            ShowTab(int.Parse(msg));
        }

        /// <summary>
        /// Shows the items of a tab (an s_bag_table_info id).
        /// </summary>
        private void ShowTab(int tapId)
        {
            ModulBagMgr.Instance.ResetCurBagItems(tapId);
            List<BagInfo> items = new List<BagInfo>();
            for (int i = 0; i < ModulBagMgr.Instance.GetCurBagItemsCount(); i++)
            {
                items.Add(ModulBagMgr.Instance.GetCurBagItemByIndex(i));
            }
            Bag.Instance.ShowItems(items);
        }

        /// <summary>
        /// Shows only the items of one big type (18 the home land's seeds).
        /// </summary>
        public void ShowItemByBigType(int bigType)
        {
            shownBigType = bigType;
            List<BagInfo> items = new List<BagInfo>();
            for (int i = 0; i < BagMgr.Instance.GetItemsCount(); i++)
            {
                BagInfo info = BagMgr.Instance.GetItemByIndex(i);
                if (info.bigtype == bigType)
                {
                    items.Add(info);
                }
            }
            Bag.Instance.ShowItems(items);
        }

        /// <summary>
        /// An item tapped in the bag shown with the home land's seeds is the seed to plant.
        /// </summary>
        void Bag_Item(string msg)
        {
            int itemId;
            if (shownBigType == SeedBigType && HomelandFrame.Instance != null && int.TryParse(msg, out itemId))
            {
                HomelandFrame.Instance.SetSeedID(itemId);
            }
        }

        private const int SeedBigType = 18;
        private int shownBigType = -1;
    }
}
