/*
 * Runs the game client against scripted server replies. Each test writes its table rows as SQL and
 * starts TestHost with replies tied to request commands. It then clicks main-city and window
 * buttons through Player.Program and runs frames until a window or label appears. Checks read
 * labels, which parts are shown, the requests the client sent, and the local user data changed by
 * Profile_Sync pushes. Most tests end by searching the log for exceptions.
 */
using System;
using System.Linq;
using gift;
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Chests, pet summons, the festival exchange and the gain notices: from the main city's
    /// buttons through the server stand-in's replies to what the frames show.
    /// </summary>
    public class TreasureTests
    {
        /// <summary>
        /// Short alias for the ordinary chest pool, used in both requests and replies.
        /// </summary>
        const MsgGift.OpenTreasureTypeE Normal = MsgGift.OpenTreasureTypeE.Normal;

        // A chest for every level (one draw 100 diamonds, ten 900) holding potions; ten potions
        // (items 1001..1010 named "Potion 1".."Potion 10"), gold, and the texts and settings read.
        static string Rows()
        {
            string rows = "INSERT INTO s_treasure_info VALUES (1, 1, 0, 100, 1, 2, 100, 900);"
                + "INSERT INTO s_treasure_info VALUES (2, 2, 0, 100, 1, 2, 50, 450);"
                + "INSERT INTO s_pet_info_info VALUES (1, 7, 0, 0, 0, 'pet_cat', 1, 1, 'cat_icon', 0, 1001, 10, '', '', 1, 1001, 5, '');"
                + "INSERT INTO s_pet_evolution_info VALUES (1, 7, 3, 8007, 'cat', 'kuang3', '', '', '', '', 1, '', '', 0);"
                + "INSERT INTO s_pet_step_info VALUES (1, 1, 80, 0, 0);"
                + "INSERT INTO s_drop_packet_info VALUES (1, '5,1001,0,1;2,0,0,500', '', '', '', '');"
                + "INSERT INTO s_drop_packet_info VALUES (2, '5,1002,0,10', '', '', '', '');"
                + "INSERT INTO s_resources_info VALUES (1, 21, 'spirit_icon', 6000);"
                + "INSERT INTO s_resources_info VALUES (2, 2, 'jinbi_icon', 6001);"
                + "INSERT INTO s_resources_info VALUES (3, 22, 'petsoul_icon', 6002);"
                + "INSERT INTO s_integral_info VALUES (1, 1, 1, 1, 0, 300);"
                + "INSERT INTO s_integral_info VALUES (2, 1, 2, 10, 0, 100);"
                + Text(6001, "gold", "Gold") + Text(7001, "hint_noenough_coin", "Not enough diamonds")
                + Text(7002, "hint_noenough_crystal", "Not enough crystal") + Text(8007, "pet7", "Kitty")
                + Config(2, "openTreasure_high_quality", "1,2") + Config(3, "system_daily_refresh_hour", "5")
                + Config(4, "guide_pet_init", "1") + Config(5, "pet_defend_see", "0");
            // Each item's name column points at a text id, so item 1003 reads text 5003, "Potion
            // 3".
            for (int i = 1; i <= 10; i++)
                rows += Item(1000 + i, 5000 + i, "potion" + i) + Text(5000 + i, "item" + i, "Potion " + i);
            return rows;
        }

        static string Item(int id, int name, string icon)
        {
            // The name argument fills the column that the tests read back through
            // s_multi_language; every other column is fixed.
            return "INSERT INTO s_item_info VALUES (" + id + ", " + name + ", 1, 0, 0, 0, 0, '" + icon
                + "', '', '', 0, 0, 2, 0, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);";
        }

        static string Text(int id, string name, string text)
        {
            // Values are pasted between single quotes, so the names and texts given here must not
            // contain one.
            return "INSERT INTO s_multi_language VALUES (" + id + ", '" + name + "', '" + text + "', '', '', '');";
        }

        static string Config(int id, string name, string number)
        {
            // Every setting is stored with type 'string', whatever its value.
            return "INSERT INTO s_config_info VALUES (" + id + ", '" + name + "', 'string', '" + number + "');";
        }

        /// <summary>The server's push of a changed player value, sent with the reply to request.</summary>
        static string Sync(Cmd request, profile.Sync.SyncType type, long value, long change)
        {
            // The push is tied to request's command. For example, Sync(Cmd.Gift_FindLucky,
            // Premium, 1000, 0) gives the player 1000 diamonds when the chest is opened.
            return TestHost.Reply(request, Cmd.Profile_Sync, new profile.Sync() { type = type, value = value, change = change });
        }

        static string Chest(int remainTime)
        {
            // remain_time is the seconds until the free draw: 0 offers it at once, and 3725 shows
            // a countdown from 01:02:05.
            return TestHost.Reply(Cmd.Gift_FindLucky, Cmd.Gift_FindLuckyReply, new FindLuckyResponse() { type = Normal, remain_time = remainTime, luck_time = 7 });
        }

        static string Prizes(MsgGift.OpenTreasureTypeE type, int itemType, params int[] ids)
        {
            // Every listed id becomes one prize of count 2, and all prizes share the given item
            // type.
            var reply = new ReceiveLuckyResponse() { type = type, remain_time = 3600 };
            foreach (int id in ids)
                reply.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = itemType, item_id = id, item_num = 2 });
            return TestHost.Reply(Cmd.Gift_ReceiveLucky, Cmd.Gift_ReceiveLuckyReply, reply);
        }

        static void Start(params string[] replies)
        {
            TestHost.Start(Rows(), replies);
        }

        static void OpenChestFromMainCity()
        {
            // Two frames let the main city finish building before its buttons are looked up.
            Player.Program.RunFrames(2);
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/openTreasure"), null);
            // Opening the chest must send a FindLucky request for the ordinary pool before the
            // window appears.
            Assert.Equal(Normal, TestHost.Request<FindLuckyRequest>(Cmd.Gift_FindLucky).type);
            // RunFramesUntil reports whether the condition came true while frames ran.
            Assert.True(TestHost.RunFramesUntil(() => OpenTreasureFrame.Instance != null));
            Player.Program.RunFrames(2);
        }

        static void Click(string path)
        {
            // A wrong or inactive path fails the test here.
            GameObject button = GameObject.Find(path);
            Assert.NotNull(button);
            Player.Program.Click(button, null);
        }

        static string Label(string path)
        {
            // A missing path or a part without a UILabel ends in a NullReferenceException.
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        static bool Shown(string path)
        {
            GameObject go = GameObject.Find(path);
            // GameObject.Find only finds active objects, and these windows hide parts by scaling
            // them to zero. So "shown" means found and at unit scale.
            return go != null && go.transform.localScale == Vector3.one;
        }

        static bool TipShown(string text)
        {
            // The false argument skips inactive labels, so a tip only counts while its label is
            // active.
            return ObtainTips.Instance != null && ObtainTips.Instance.GetComponentsInChildren<UILabel>(false).Any(l => l.text == text);
        }

        static void NoException()
        {
            // Both spellings are searched, so an exception is caught whichever case the log line
            // uses.
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("Exception") || l.Contains("exception"));
        }

        [Fact]
        public void TenDrawShowsTheTenPrizesOfTheReply()
        {
            Start(Chest(3725), Sync(Cmd.Gift_FindLucky, profile.Sync.SyncType.Premium, 1000, 0),
                Prizes(Normal, (int)lib.ItemType.ITEM, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010),
                Sync(Cmd.Gift_ReceiveLucky, profile.Sync.SyncType.Premium, 100, -900));

            OpenChestFromMainCity();

            // 3725 s is 1 h 2 min 5 s. Only the prefix is compared, because the countdown may have
            // ticked while frames ran.
            Assert.StartsWith("01:02:0", Label("OpenTreasure/treasureTran/TreasureFreeTimeLab"));
            Assert.Equal("100", Label("OpenTreasure/treasureTran/costOneTran/OneCoinLab"));
            Assert.Equal("900", Label("OpenTreasure/treasureTran/TenCoinLab"));
            Assert.Equal("x1", Label("OpenTreasure/previewTran/grid/page_0/item_0/ItemNum"));
            // The 1000 comes from the Premium sync pushed with the FindLucky reply.
            Assert.Equal(1000, App.game.localUserData.Diaminds_Blue);

            Click("OpenTreasure/treasureTran/Ten");

            Assert.True(TestHost.Request<ReceiveLuckyRequest>(Cmd.Gift_ReceiveLucky).ten);
            // Waits until every prize label holds a name, not just until the frame opens.
            Assert.True(TestHost.RunFramesUntil(() => OpenTreasureEffectFrame.Instance != null && OpenTreasureEffect.Instance.itemsLab.All(l => l.text != "")));
            Assert.True(Shown("OpenTreasureEffect/tenBtn") && Shown("OpenTreasureEffect/confirmBtn"));
            // Names arrive wrapped in a colour tag. Both lists are sorted, so the order in which
            // prizes are revealed does not matter.
            string[] names = Enumerable.Range(1, 10).Select(i => "[eeffbd]Potion " + i + "[-]").OrderBy(t => t).ToArray();
            Assert.Equal(names, OpenTreasureEffect.Instance.itemsLab.Select(l => l.text).OrderBy(t => t).ToArray());
            // The ReceiveLucky sync sets 100, which is 1000 less the 900 of a ten draw.
            Assert.Equal(100, App.game.localUserData.Diaminds_Blue);

            Click("OpenTreasureEffect/confirmBtn");
            Player.Program.RunFrames(1);
            // Confirming closes the reveal and leaves the chest window open.
            Assert.Null(OpenTreasureEffectFrame.Instance);
            Assert.NotNull(OpenTreasureFrame.Instance);
            NoException();
        }

        [Fact]
        public void NotEnoughDiamondsSendsNothingAndShowsTheTip_FreeDrawShowsItsGains()
        {
            // No Premium sync is queued, so the player holds 0 diamonds. Chest(0) makes the free
            // draw available at once.
            Start(Chest(0), Prizes(Normal, 2, 0),
                Sync(Cmd.Gift_ReceiveLucky, profile.Sync.SyncType.Cash, 600, 500));

            OpenChestFromMainCity();
            Assert.Equal(0, App.game.localUserData.Diaminds_Blue);
            // A ten draw costs 900 diamonds, so the client must show the tip and send no
            // ReceiveLucky.
            Click("OpenTreasure/treasureTran/Ten");

            Assert.True(TestHost.RunFramesUntil(() => TipShown("Not enough diamonds")));
            Assert.Null(TestHost.Request<ReceiveLuckyRequest>(Cmd.Gift_ReceiveLucky));

            // The free draw gives 500 gold: the reveal names it, the gain notice shows the amount.
            Assert.True(Shown("OpenTreasure/treasureTran/costFreeTran"));
            Click("OpenTreasure/treasureTran/costFreeTran/Free");
            // The free draw is sent as a single draw.
            Assert.False(TestHost.Request<ReceiveLuckyRequest>(Cmd.Gift_ReceiveLucky).ten);
            Assert.True(TestHost.RunFramesUntil(() => TipShown("500")));
            // Coin takes the Cash sync's value of 600, and the sync's change of 500 is the number
            // the tip shows.
            Assert.Equal(600, App.game.localUserData.Coin);
            Assert.True(TestHost.RunFramesUntil(() => OpenTreasureEffectFrame.Instance != null && Label("OpenTreasureEffect/titleLab") != ""));
            Assert.True(Shown("OpenTreasureEffect/oneBtn") && Shown("OpenTreasureEffect/confirmBtn"));
            Assert.Equal("[eeffbd]Gold[-]", Label("OpenTreasureEffect/titleLab"));
            // Once the free draw is used, the paid single draw takes its place.
            Assert.True(Shown("OpenTreasure/treasureTran/costOneTran"));

            // Items gained in the main city (the bag's sync adds them) are told too.
            Click("OpenTreasure/Close");
            Player.Program.RunFrames(1);
            // Adding three of item 1003 outside the chest raises its own notice, built from the
            // item's text and the count.
            BagMgr.Instance.AddItem(1003, 3);
            Assert.True(TestHost.RunFramesUntil(() => TipShown("Potion 3[ffff00] X 3")));
            NoException();
        }

        [Fact]
        public void ResourceSyncRefreshesTheChestsSpirit()
        {
            // The resource sync arrives with the FindLucky reply and carries Verve at 55.
            Start(Chest(0), TestHost.Reply(Cmd.Gift_FindLucky, Cmd.Profile_Sync,
                new profile.Sync() { type = profile.Sync.SyncType.Sync_Resource, resource_id = (int)lib.ResourceType.Verve, value = 55 }));

            OpenChestFromMainCity();

            // The chest window shows the Verve value in its spirit label.
            Assert.Equal("55", Label("OpenTreasure/lblSpirit"));
            NoException();
        }

        [Fact]
        public void FestivalBannerLeadsToTheExchangeLeaderboard()
        {
            int now = CommonTools.getCurrentTime();
            // The event started an hour ago and ends a day from now, so it is running and its
            // banner can show.
            var integral = new ActivityIntegralResponse() { fragment = 42, integral = 77, start_time = now - 3600, end_time = now + 86400 };
            integral.infos.Add(new ActivityIntegralResponse.IntegralInfo() { role_id = 9, role_name = "Bob", rank = 2, integral = 90 });
            integral.infos.Add(new ActivityIntegralResponse.IntegralInfo() { role_id = 8, role_name = "Ann", rank = 1, integral = 120 });
            Start(Chest(0), TestHost.Reply(Cmd.Gift_ActivityIntegral, Cmd.Gift_ActivityIntegralReply, integral));

            OpenChestFromMainCity();
            Assert.True(TestHost.RunFramesUntil(() => Shown("OpenTreasure/transActivity")));
            DateTime end = TimeMgr.FormatStamp(now + 86400);
            // The deadline is the local end time written as year.month.day-hour, with no padding.
            Assert.Equal(end.Year + "." + end.Month + "." + end.Day + "-" + end.Hour, Label("OpenTreasure/transActivity/lblActivityDeadline"));
            // Here the spirit label shows the reply's fragment count, 42.
            Assert.Equal("42", Label("OpenTreasure/lblSpirit"));

            Click("OpenTreasure/transActivity/RankDetail");

            Assert.True(TestHost.RunFramesUntil(() => ExchangeView.Instance != null));
            Assert.Equal("77", Label("Exchange/lblMyScore"));
            Assert.Equal("0", Label("Exchange/lblMyRank"));
            // Only visible rows are counted; each is read as rank, name, score and bonus.
            string[] rows = ExchangeView.Instance.GetComponentsInChildren<Transform>(false)
                .Where(t => t.name.StartsWith("rowItem") && t.localScale == Vector3.one)
                .Select(t => t.Find("rank").GetComponent<UILabel>().text + " " + t.Find("name").GetComponent<UILabel>().text
                    + " " + t.Find("score").GetComponent<UILabel>().text + " " + t.Find("bonus").GetComponent<UILabel>().text)
                .ToArray();
            // Ann is sent second but listed first, so rows follow rank. The bonuses 300 and 100
            // are the last values of the two s_integral_info rows.
            Assert.Equal(new[] { "1 Ann 120 300", "2 Bob 90 100" }, rows);
            NoException();
        }

        [Fact]
        public void PetSummonShowsThePetsOfTheReply()
        {
            // The crystal pool's free draw is 600 s away, while the diamond pool's is free now.
            var res = new FindLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostRes, remain_time = 600, luck_time = 4 };
            var diamond = new FindLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostDiamond, remain_time = 0, luck_time = 9 };
            var prizes = new ReceiveLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostDiamond };
            prizes.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = (int)lib.ItemType.Pet, item_id = 7, item_num = 1 });
            // The prize list holds pet 7 and items 1002 to 1010, ten in all.
            for (int i = 2; i <= 10; i++)
                prizes.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = (int)lib.ItemType.Item, item_id = 1000 + i, item_num = 1 });
            // An empty pet list means no pet is owned before the draw.
            Start(TestHost.Reply(Cmd.Pet_FindPetInfo, Cmd.Pet_FindPetInfoReply, new proto.pet.FindPetInfoResponse()),
                TestHost.Reply(Cmd.Gift_FindLucky, Cmd.Gift_FindLuckyReply, res),
                TestHost.Reply(Cmd.Gift_FindLucky, Cmd.Gift_FindLuckyReply, diamond),
                Sync(Cmd.Gift_FindLucky, profile.Sync.SyncType.Premium, 1000, 0),
                TestHost.Reply(Cmd.Gift_ReceiveLucky, Cmd.Gift_ReceiveLuckyReply, prizes));
            Player.Program.RunFrames(2);

            // The pet window opens on its summon tab until the pet guide is done; back on it from
            // another tab, the summon tab asks for both pools again.
            Click("MainCityFunc/menu/pet");
            Assert.True(TestHost.RunFramesUntil(() => PetOpenTreasureFrame.Instance != null && Shown("tapPetOpenTreasure/activeTran")));
            Click("tapPetDegrade/button");
            Assert.Null(PetOpenTreasureFrame.Instance);
            Click("tapPetOpenTreasure/button");
            Assert.True(TestHost.RunFramesUntil(() => PetOpenTreasureFrame.Instance != null && Shown("PetOpenTreasure/diamond/costFreeDiamondTran")));
            Assert.True(Shown("PetOpenTreasure/res/costOneResTran"));
            Assert.Equal("50", Label("PetOpenTreasure/res/costOneResTran/oneCostReslabel"));
            Assert.Equal("900", Label("PetOpenTreasure/diamond/tenCostDiamondlabel"));
            Click("PetOpenTreasure/res/ResOne");
            // The player holds no crystal, so the single resource draw only shows the tip.
            Assert.True(TestHost.RunFramesUntil(() => TipShown("Not enough crystal")));

            Click("PetOpenTreasure/diamond/DiamondTen");

            Assert.True(TestHost.Request<ReceiveLuckyRequest>(Cmd.Gift_ReceiveLucky).ten);
            Assert.True(TestHost.RunFramesUntil(() => PetOpenTreasureEffectFrame.Instance != null && Shown("PetOpenTreasureEffect/tenTran/tenConfirmBtn")));
            string[] titles = PetOpenTreasureEffect.Instance.EffectItemsList.Select(item => item.title.text).OrderBy(t => t).ToArray();
            // The pet is titled by its evolution row's text, 8007 "Kitty", and the items by their
            // own names.
            Assert.Equal(new[] { "Kitty" }.Concat(Enumerable.Range(2, 9).Select(i => "Potion " + i)).OrderBy(t => t).ToArray(), titles);
            // The drawn pet is added to the owned pets.
            Assert.Contains(7, App.game.localUserData.owePetId);
            // Only update-loop exceptions are searched for here.
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        [Fact]
        public void NewPetSummonedAfterADrawOfAnOwnedPetShowsNoDecomposeReward()
        {
            // Pet 7 is already owned, so the ten draw repeats an owned pet before the single draw
            // brings pet 8, which is new.
            var owned = new proto.pet.FindPetInfoResponse();
            owned.pets.Add(new proto.pet.PetMsg() { pet_id = 7, quality = 3 });
            var pool = new FindLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostDiamond, remain_time = 0, luck_time = 9 };
            var ten = new ReceiveLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostDiamond };
            ten.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = (int)lib.ItemType.Pet, item_id = 7, item_num = 1 });
            ten.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = (int)lib.ItemType.Item, item_id = 1002, item_num = 1 });
            var one = new ReceiveLuckyResponse() { type = MsgGift.OpenTreasureTypeE.PetCostDiamond };
            one.items.Add(new ReceiveLuckyResponse.LuckyItem() { item_type = (int)lib.ItemType.Pet, item_id = 8, item_num = 1 });
            // Adds pet 8 and its evolution row, titled "Doggy" through text 8008.
            TestHost.Start(Rows() + "INSERT INTO s_pet_info_info VALUES (2, 8, 0, 0, 0, 'ch_pc_hou_base', 1, 1, 'dog_icon', 0, 1001, 10, '', '', 1, 1001, 5, '');"
                + "INSERT INTO s_pet_evolution_info VALUES (2, 8, 3, 8008, 'dog', 'kuang3', '', '', '', '', 1, '', '', 0);" + Text(8008, "pet8", "Doggy"),
                TestHost.Reply(Cmd.Pet_FindPetInfo, Cmd.Pet_FindPetInfoReply, owned),
                TestHost.Reply(Cmd.Gift_FindLucky, Cmd.Gift_FindLuckyReply, pool),
                Sync(Cmd.Gift_FindLucky, profile.Sync.SyncType.Premium, 1000, 0),
                TestHost.Reply(Cmd.Gift_ReceiveLucky, Cmd.Gift_ReceiveLuckyReply, ten));
            Player.Program.RunFrames(2);
            Click("MainCityFunc/menu/pet");
            Assert.True(TestHost.RunFramesUntil(() => PetOpenTreasureFrame.Instance != null && Shown("PetOpenTreasure/diamond/costFreeDiamondTran")));
            Click("PetOpenTreasure/diamond/DiamondTen");
            Assert.True(TestHost.RunFramesUntil(() => PetOpenTreasureEffectFrame.Instance != null && Shown("PetOpenTreasureEffect/tenTran/tenConfirmBtn")));

            // This reply is queued after start, so it answers the next ReceiveLucky, the single
            // draw.
            TestHost.Answer(TestHost.Reply(Cmd.Gift_ReceiveLucky, Cmd.Gift_ReceiveLuckyReply, one));
            Click("PetOpenTreasure/diamond/DiamondOne");

            Assert.True(TestHost.RunFramesUntil(() => Shown("PetOpenTreasureEffect/oneTran/oneConfirmBtn")));
            Assert.Equal("Doggy", PetOpenTreasureEffect.Instance.onePetName.text);
            // Zero scale means the owned-pet part stays hidden for the new pet, even right after a
            // draw that held an owned one.
            Assert.Equal(Vector3.zero, PetOpenTreasureEffect.Instance.oneHasModeTran.localScale);
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }
    }
}
