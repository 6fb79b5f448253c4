/*
 * Three tests check the bag end to end through TestHost. Helpers build the SQL item rows (Item),
 * the ItemSync pushes (Changes) and the starting profile (Wearing). The first test follows synced
 * items into the bag, its listeners and the notice queue, then the per-slot equipment suggestion
 * and a wear round trip. The second checks that an empty slot gets a suggestion that survives
 * opening and closing the bag. The third checks the bag's order and how its tabs split items by
 * big type. Each test ends by checking that no "App update exception" was logged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using proto.cmd;
using proto.userinfo;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The bag: items pushed by the server reach the bag, its listeners and the gain notice; the
    /// main city suggests better equipment and wears it; the bag's tabs split the items by big type.
    /// </summary>
    public class BagTests
    {
        // The texts, and the configs of the quick wear and the bag's guide items.
        const string Rows =
            "INSERT INTO s_multi_language (id, name, English, Simplified, Traditional, Korean) VALUES (713001, 'sword', 'Sword', '', '', ''), (713002, 'sabre', 'Sabre', '', '', ''),"
            + " (713005, 'ring', 'Ring', '', '', ''), (713010, 'potion', 'Potion', '', '', ''), (713102, 'bag_equip', 'Equipment', '', '', '');"
            + "INSERT INTO s_config_info (id, name, type, number) VALUES (13001, 'guide_quick_wear', 'int', '1'), (13002, 'bag_guide_items', 'string', '13023');";

        /// <summary>
        /// Only the id, name id, career, level, big type, small type and fighting vary; quality is
        /// fixed at 2 and the icon is "icon" plus the id. For example, Item(13002, 713002, 1, 5, 1,
        /// 1, 50) is a career 1 sabre that needs level 5, with fighting 50, in big type 1 and small
        /// type 1.
        /// </summary>
        static string Item(int id, int name, int career, int level, int bigtype, int smalltype, int fighting)
        {
            return "INSERT INTO s_item_info (id, name, quality, petquality, describe1, describe2, describe3, icon, mesh, effect, requireCareer, requireLevel, bigtype, smalltype, period, properties, propertiesValue, propertiesValueUp, addProperties, addPropertiesValue, fighting, GemstoneType, giftSum, decomposition, instanceid, goldSale, upgradeexp, petid) VALUES ("
                + id + ", " + name + ", 2, 0, 0, 0, 0, 'icon" + id + "', '', '', " + career + ", " + level + ", " + bigtype + ", " + smalltype + ", 0, '', '', '', '', '', " + fighting + ", '', '', '', '', 0, 0, 0);";
        }

        /// <summary>
        /// idAndNum is read in pairs of id then count, so Changes(src, 13002, -1, 13001, 1) makes
        /// two changes, one removing 13002 and one adding 13001; with an odd count, idAndNum[i + 1]
        /// throws on the last pair.
        /// </summary>
        static ItemSync Changes(int source, params int[] idAndNum)
        {
            ItemSync sync = new ItemSync() { source = source };
            for (int i = 0; i < idAndNum.Length; i += 2)
                sync.items.Add(new ItemSync.ItemChange() { item_id = idAndNum[i], num = idAndNum[i + 1] });
            return sync;
        }

        /// <summary>
        /// The player of level 10 and career 1 wearing these, as the server tells it at the start.
        /// </summary>
        static profile.ProfileInfoResponse Wearing(int weapon, int ring)
        {
            // A slot given as 0 is left empty, which the second test relies on.
            return new profile.ProfileInfoResponse() { role_id = 1, level = 10, career = 1, equipment = new profile.ProfileInfoResponse.EquipmentInfo() { weapon = weapon, ring = ring } };
        }

        static string TipName()
        {
            // Reads the name label of the equipment tip cloned into the main city.
            return GameObject.Find("MainCityFunc/EquipTip(Clone)/Equipname").GetComponent<UILabel>().text;
        }

        [Fact]
        public void SyncedItemsReachTheBagAndTheBetterOneIsWornFromTheMainCity()
        {
            // The server sends the bag when the main city asks for its menu, and answers a wear
            // with the wear and the bag's change.
            TestHost.Start(Rows
                + Item(13001, 713001, 1, 1, 1, 1, 10) + Item(13002, 713002, 1, 5, 1, 1, 50)
                + Item(13003, 713002, 1, 30, 1, 1, 90) + Item(13004, 713002, 2, 1, 1, 1, 80)
                + Item(13005, 713005, 1, 1, 1, 2, 20) + Item(13006, 713005, 1, 1, 1, 2, 5)
                + Item(13010, 713010, 0, 1, 6, 1, 0),
                TestHost.Reply(Cmd.Profile_ProfileInfo, Cmd.Profile_ProfileInfoReply, Wearing(13001, 13006)),
                TestHost.Reply(Cmd.Profile_MenuInfo, Cmd.UserInfo_ItemSync,
                    Changes(SyncSource.SHOP_BUY_ITEM, 13002, 1, 13003, 1, 13004, 1, 13005, 1, 13010, 3)),
                TestHost.Reply(Cmd.UserInfo_Wear, Cmd.UserInfo_WearReply, new WearResponse() { item_id = 13002 }),
                TestHost.Reply(Cmd.UserInfo_Wear, Cmd.UserInfo_ItemSync, Changes(SyncSource.ITEM_EQUIP_WEAR, 13002, -1, 13001, 1)));
            var heard = new List<string>();
            BagMgr.UpdateItemFun listener = (id, num, add, hide) => heard.Add(id + ":" + num + ":" + add);
            // The listener records id, num and add as "id:num:add".
            BagMgr.Instance.RegisterUpdateItem(listener);
            var tasks = new List<string>();
            BagMgr.Instance.taskItemAction = d => { foreach (var p in d) tasks.Add(p.Key + ":" + p.Value); };
            try
            {
                // The MenuInfo reply pushes the synced items; the test waits frames until the
                // three potions are counted.
                Assert.True(TestHost.RunFramesUntil(() => BagMgr.Instance.GetItemNumById(13010) == 3));

                // Five distinct ids arrive carrying seven pieces in all, so the count of 5 shows
                // entries are counted and not pieces.
                Assert.Equal(5, BagMgr.Instance.GetItemsCount());
                // 13010 started at none, so both its num and add are 3.
                Assert.Contains("13010:3:3", heard);
                Assert.Contains("13010:3", tasks);
                // ObtainTipsFrame.UpdateItemLab is registered as a bag listener; this is how
                // synced items reach the gain notice.
                Assert.Contains((BagMgr.UpdateItemFun)ObtainTipsFrame.UpdateItemLab, BagMgr.Instance.updateItemFunList);
                // TipDatalist is non-public and static, so the queued notices are read through
                // reflection.
                var queued = (List<TipData>)typeof(ObtainTipsFrame).GetField("TipDatalist", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Contains(queued, t => t.itemid == 13010 && t.desc == "Potion[ffff00] X 3");
                // Suggested by slot: the stronger sabre (not the one above the player's level, nor
                // the other career's) and the ring; the tip shows the weapon first.
                Assert.Equal(13002, BagMgr.Instance.GetRoleEquipTipByType(1).itemId);
                // Weapon slot: 13003 needs level 30 and the player is 10, and 13004 is for career
                // 2, which leaves 13002 (fighting 50) ahead of the worn 13001 (10). Ring slot:
                // 13005 (20) beats the worn 13006 (5).
                Assert.Equal(13005, BagMgr.Instance.GetRoleEquipTipByType(2).itemId);
                Assert.Equal("Sabre", TipName());

                // The click wears the suggested weapon.
                Player.Program.Click(GameObject.Find("MainCityFunc/EquipTip(Clone)/EquipEvent"), null);

                Assert.Equal(13002, TestHost.Request<WearRequest>(Cmd.UserInfo_Wear).item_id);
                // The second Wear reply removes 13002 and gives the old sword 13001 back; the test
                // waits until that happens.
                Assert.True(TestHost.RunFramesUntil(() => BagMgr.Instance.GetItemNumById(13001) == 1));
                Assert.Equal(13002, App.game.localUserData.weapon);
                Assert.Equal(0, BagMgr.Instance.GetItemNumById(13002));
                // The wear is also reported as "UseItem id count" to PlatformStatistics.
                Assert.Contains("UseItem 13002 -1", PlatformStatistics.Reports);
                // No weapon left beats 13002, since 13003 and 13004 still don't fit, so the tip
                // moves on to the ring.
                Assert.Null(BagMgr.Instance.GetRoleEquipTipByType(1));
                Assert.Equal("Ring", TipName());
                Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
            }
            finally
            {
                // Runs even when an assert fails, so the listener and the task hook added above do
                // not stay on BagMgr.Instance.
                BagMgr.Instance.UnRegisterUpdateItem(listener);
                BagMgr.Instance.taskItemAction = null;
            }
        }

        [Fact]
        public void AnEmptySlotIsOfferedAPieceFromTheMainCityAndFromTheBag()
        {
            // Both slots start empty, and the MenuInfo reply syncs in a single sword.
            TestHost.StartAs(Wearing(0, 0), Rows + Item(13001, 713001, 1, 1, 1, 1, 10),
                TestHost.Reply(Cmd.Profile_MenuInfo, Cmd.UserInfo_ItemSync, Changes(SyncSource.SHOP_BUY_ITEM, 13001, 1)));

            Assert.True(TestHost.RunFramesUntil(() => BagMgr.Instance.GetItemNumById(13001) == 1));
            // With the slot empty, even a sword with fighting 10 is suggested.
            Assert.Equal(13001, BagMgr.Instance.GetRoleEquipTipByType(1).itemId);
            Assert.Equal("Sword", TipName());
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/bagHolder/bag"), null);
            Player.Program.RunFrames(1);
            Player.Program.Click(GameObject.Find("Bag/close"), null);
            Player.Program.RunFrames(1);
            // The suggestion is still there after the bag has been opened and closed.
            Assert.Equal(13001, BagMgr.Instance.GetRoleEquipTipByType(1).itemId);
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        // The item rows the bag shows (a frame runs so the rows of the tab before are gone).
        static int[] CurrentTab()
        {
            Player.Program.RunFrames(1);
            var ids = new List<int>();
            // Rows not named item(Clone) are skipped; each row's button Tag holds the item id as
            // text, and int.Parse turns it back into a number.
            foreach (Transform row in GameObject.Find("Bag/items").transform)
                if (row.name == "item(Clone)")
                    ids.Add(int.Parse(row.GetComponent<NGUIButtonEvent>().Tag));
            return ids.ToArray();
        }

        [Fact]
        public void TheBagSortsGuideItemsFirstAndSplitsItsTabsByBigType()
        {
            // There are three tab rows with lists of big types: id 1 covers 1, 6, 8 and 11, id 2
            // covers 1, 2 and 3, id 3 covers 6, 8 and 11. The worn 13020 is not put in the bag.
            TestHost.StartAs(Wearing(13020, 0), Rows
                + "INSERT INTO s_bag_table_info (id, text, levemin) VALUES (1, 713101, '1,6,8,11'), (2, 713102, '1,2,3'), (3, 713103, '6,8,11');"
                + Item(13020, 713001, 1, 1, 1, 1, 10) + Item(13021, 713002, 1, 1, 1, 1, 30) + Item(13022, 713010, 0, 1, 6, 1, 0)
                + Item(13023, 713010, 0, 1, 8, 1, 0) + Item(13025, 713010, 0, 1, 11, 1, 0));
            // The items are added in the order 13025, 13023, 13022, 13021.
            BagMgr.Instance.AddItem(13025, 1);
            BagMgr.Instance.AddItem(13023, 1);
            BagMgr.Instance.AddItem(13022, 2);
            BagMgr.Instance.AddItem(13021, 1);

            Player.Program.Click(GameObject.Find("MainCityFunc/menu/bagHolder/bag"), null);
            Player.Program.RunFrames(1);

            Assert.NotNull(BagFrame.Instance);
            // 13023 is listed in bag_guide_items, so it comes first; the rest follow as 13021,
            // 13022, 13025, not in the order they were added.
            Assert.Equal(new[] { 13023, 13021, 13022, 13025 }, new[] { BagMgr.Instance.GetItemIDByIndex(0), BagMgr.Instance.GetItemIDByIndex(1), BagMgr.Instance.GetItemIDByIndex(2), BagMgr.Instance.GetItemIDByIndex(3) });
            UITapItem[] tabs = Bag.Instance.tapGroup.Items;
            // Tab index 1 shows text 713102, "Equipment", from row id 2. Only three tab rows
            // exist, so the fourth tab is hidden.
            Assert.Equal("Equipment", tabs[1].activeLab.text);
            Assert.False(tabs[3].gameObject.activeSelf);
            // The first tab lists all four items by id, without putting the guide item first.
            Assert.Equal(new[] { 13021, 13022, 13023, 13025 }, CurrentTab());

            Player.Program.Click(tabs[1].gameObject, null);
            Assert.True(tabs[1].isChecked);
            // The Equipment tab holds only big type 1, which here is 13021; tab index 2 holds big
            // types 6, 8 and 11.
            Assert.Equal(new[] { 13021 }, CurrentTab());
            Player.Program.Click(tabs[2].gameObject, null);
            Assert.Equal(new[] { 13022, 13023, 13025 }, CurrentTab());

            // The stronger weapon is suggested once the bag is closed.
            Assert.Null(BagMgr.Instance.GetRoleEquipTipByType(1));
            // No suggestion is made while the bag is open; after closing it and one frame, 13021
            // (fighting 30) is offered over the worn 13020 (10).
            Player.Program.Click(GameObject.Find("Bag/close"), null);
            Player.Program.RunFrames(1);
            Assert.Null(BagFrame.Instance);
            Assert.Equal(13021, BagMgr.Instance.GetRoleEquipTipByType(1).itemId);
            Assert.Equal("Sabre", TipName());
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }
    }
}
