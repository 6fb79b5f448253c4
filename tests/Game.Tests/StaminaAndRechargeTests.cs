/*
 * Checks the stamina gift and top-up screens. Each test starts the game as role 1 with extra table
 * rows and canned server replies, clicks menu buttons, and reads UILabel texts found by their
 * hierarchy paths. The expected texts are derived from those rows and replies, so changing one
 * means changing the other.
 */
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The main city's stamina gift and top-up screen, filled from the server stand-in's replies
    /// and the static tables.
    /// </summary>
    public class StaminaAndRechargeTests
    {
        /// <summary>
        /// GameObject.Find returns null when no object matches the path, so a wrong path fails here
        /// with a NullReferenceException rather than an assertion.
        /// </summary>
        static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void StaminaGiftShowsThePlayersStaminaAndTheGiftsPeriods()
        {
            // The config row gives the gift's periods as one string. The reply answers the
            // client's Profile_MenuInfo request with a Profile_Sync message that sets Stamina to
            // 60.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1 },
                BattleTests.Row("s_config_info", "id", 2, "name", "gift_stamina_period", "number", "12:00-14:00,18:00-20:00"),
                TestHost.Reply(Cmd.Profile_MenuInfo, Cmd.Profile_Sync, new profile.Sync() { type = profile.Sync.SyncType.Stamina, value = 60 }));
            // Waiting for Stamina to equal 60 ensures the sync has been handled before the screen
            // is opened.
            Assert.True(TestHost.RunFramesUntil(() => App.game.localUserData.Stamina == 60));

            Player.Program.Click(GameObject.Find("MainCityFunc/menu/giftStamina"), null);

            // The value and the period must appear as given: "60" and the config row's number
            // column verbatim.
            Assert.Equal("60", Label("ReceiveStamina/value"));
            Assert.Equal("12:00-14:00,18:00-20:00", Label("ReceiveStamina/periodTra/period"));
            Assert.Equal(Vector3.zero, GameObject.Find("ReceiveStamina/timeTra").transform.localScale);
            Player.Program.Click(GameObject.Find("ReceiveStamina/close"), null);
            // The closed screen is only expected to be gone after one frame has run.
            Player.Program.RunFrames(1);
            Assert.Null(GameObject.Find("ReceiveStamina"));
        }

        [Fact]
        public void RechargeShowsARowPerItemAndTheVipProgressOfTheReply()
        {
            // The reply gives a vip_exp of 100 and lists item 1 in first_recharge.
            var list = new proto.payment.FirstRechargeListResponse() { vip_exp = 100 };
            list.first_recharge.Add(1);
            // The rows define two items. The s_vip_info row with id 2 has value 400. Text 5691
            // formats an item's extra.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1, vip_level = 1 },
                BattleTests.Row("s_recharge_info", "id", 1, "icon", "gems_60", "name", "60 gems", "extra", 6, "cost", 0.99)
                + BattleTests.Row("s_recharge_info", "id", 2, "icon", "gems_300", "name", "300 gems", "cost", 4.99)
                + BattleTests.Row("s_vip_info", "id", 2, "value", 400) + BattleTests.Row("s_multi_language", "id", 5691, "English", "+{0} gems"),
                TestHost.Reply(Cmd.Payment_FirstRechargeList, Cmd.Payment_FirstRechargeListReply, list));

            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/recharge"), null);

            Assert.True(TestHost.RunFramesUntil(() => RechargeFrame.Instance != null));
            // The player is at vip level 1, so the progress is compared with the row for level 2.
            // 100/400 leaves 400 - 100 = 300 to recharge.
            Assert.Equal("100/400", Label("Recharge/expvalue"));
            Assert.Equal("300", Label("Recharge/needrechargenum"));
            // Child 0 of the template's parent is the template itself. Children 1 and 2 are the
            // rows for items 1 and 2, in table order.
            Transform[] rows = { Recharge.Instance.CopyItem.transform.parent.GetChild(1).Find("bg"), Recharge.Instance.CopyItem.transform.parent.GetChild(2).Find("bg") };
            Assert.Equal("60 gems", rows[0].Find("nameLabel").GetComponent<UILabel>().text);
            // Item 1's extra of 6 goes through text 5691, and "+{0} gems" becomes "+6 gems".
            Assert.Equal("+6 gems", rows[0].Find("coinpackage").GetComponent<UILabel>().text);
            // Item 1 is listed in first_recharge and must hide doublelogo. Item 2 is not listed
            // and must show both doublelogo and coinpackage_first.
            Assert.False(rows[0].Find("doublelogo").gameObject.activeSelf);
            Assert.Equal("300 gems", rows[1].Find("nameLabel").GetComponent<UILabel>().text);
            Assert.True(rows[1].Find("doublelogo").gameObject.activeSelf && rows[1].Find("coinpackage_first").gameObject.activeSelf);
            Player.Program.Click(GameObject.Find("Recharge/close"), null);
            // No frame runs after the close click, so the instance must be cleared during the
            // click itself.
            Assert.Null(RechargeFrame.Instance);
        }

        [Fact]
        public void RechargeListSentTwiceShowsItsRowsOnce()
        {
            // The same reply line is passed twice, so the list request is answered twice.
            string list = TestHost.Reply(Cmd.Payment_FirstRechargeList, Cmd.Payment_FirstRechargeListReply, new proto.payment.FirstRechargeListResponse());
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1 },
                BattleTests.Row("s_recharge_info", "id", 1, "name", "60 gems") + BattleTests.Row("s_recharge_info", "id", 2, "name", "300 gems"), list, list);
            int shown = 0;
            System.Action counter = () => shown++;
            // The counter is registered before the clicks so that both list handlings are counted.
            // The finally block removes it even if an assertion fails.
            MsgPayment.RegisterSyncLab(counter);
            try
            {
                Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
                Player.Program.Click(GameObject.Find("MainCityFunc/area4/recharge"), null);

                // A count of 2 shows both replies were handled. Two handlings of a two-item list
                // must still leave 3 children, not 5.
                Assert.True(TestHost.RunFramesUntil(() => shown == 2));
                // The template and one row for each item.
                Assert.Equal(3, Recharge.Instance.CopyItem.transform.parent.childCount);
            }
            finally
            {
                MsgPayment.UnRegisterSyncLab(counter);
            }
        }
    }
}
