/*
 * Runs the game client through TestHost: each test starts it with seeded table rows and a queue of
 * server replies, clicks scene objects by path, runs frames until an expected object or label
 * shows, then checks the requests the client sent and what it displays. OpenHomeland is the shared
 * start. It puts the homepage reply first, then any replies a test adds, in order. ServerRequests
 * counts requests of one command by reading TestHost's private static serverLog through
 * reflection. Every test checks the log for an update exception.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using proto.cmd;
using proto.godtree;
using proto.homeland;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The homeland from the main city's button: its plots from the seed and level tables, the
    /// harvest of a ripe plot, the board's messages; the guild battle's revive countdown.
    /// </summary>
    public class HomelandTests
    {
        /// <summary>
        /// Level 3 needs 100 exp and unlocks 4 plots, which gives the "40/100" label and plots 0-3.
        /// Level 5 unlocks 8 plots, so plot 5 reports level 5 through the {0} slot of the language
        /// row. Seed 501 grows for 60 s and then ripens over another 30 s.
        /// </summary>
        const string Rows =
            "INSERT INTO s_home_level_info (id, level_up_exp, unlock_land) VALUES (1, 50, 2), (3, 100, 4), (5, 200, 8);" +
            "INSERT INTO s_home_seed_info (id, state1, need_home_level, need_land_level, grow_time, state2, harvest_time, state3, harvest_item_id)" +
            " VALUES (501, 'bean_sprout', 1, 1, 60, 'bean_young', 30, 'bean_ripe', '');" +
            "INSERT INTO s_multi_language (id, name, English, Simplified, Traditional, Korean) VALUES (8000387, 'homeland_unlock', 'Opens at home level {0}', '', '', '');";

        /// <summary>
        /// Planting times are offsets from now, so each plot has a fixed age: plot 0 is 1000 s old,
        /// plot 1 is 10 s old and plot 2 is 70 s old. Plot 3 gets no entry and stays empty.
        /// </summary>
        static HomePageResponse Home(long roleId)
        {
            // The time is read once, so all three ages count from the same instant.
            int now = CommonTools.getCurrentTime();
            HomePageResponse home = new HomePageResponse() { role_id = roleId, nickname = "Farmer", career = 1, home_level = 3, exp = 40 };
            home.lands.Add(new LandInfo() { land_id = 0, status = 0, seed_id = 501, seed_at = now - 1000 });
            home.lands.Add(new LandInfo() { land_id = 1, status = 2, seed_id = 501, seed_at = now - 10 });
            home.lands.Add(new LandInfo() { land_id = 2, status = 1, seed_id = 501, seed_at = now - 70 });
            return home;
        }

        /// <summary>
        /// Starts the game as player 7, opens the homeland from the main city and waits for its page.
        /// </summary>
        static void OpenHomeland(long owner, params string[] replies)
        {
            // One slot more than the extra replies, because slot 0 holds the homepage reply.
            string[] lines = new string[replies.Length + 1];
            lines[0] = TestHost.Reply(Cmd.Homeland_HomePage, Cmd.Homeland_HomePageReply, Home(owner));
            replies.CopyTo(lines, 1);
            // The player is always role 7. The homepage owner can differ, as the board test's
            // owner 9 does.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 7 }, Rows, lines);
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/homeland"), null);
            // The homepage request carries the player's id, 7, whatever the owner is.
            Assert.Equal(7, TestHost.Request<HomePageRequest>(Cmd.Homeland_HomePage).role_id);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("Homeland") != null));
            Player.Program.RunFrames(2);
        }

        static GameObject Land(int i, string part)
        {
            // A null part gives the plot's root object, which is what the locked-plot test clicks.
            return GameObject.Find("Homeland/scrollview/lands/land" + i + (part == null ? "" : "/" + part));
        }

        static string Sprite(int i, string part)
        {
            return Land(i, part).GetComponent<UISprite>().spriteName;
        }

        static string Plant(int i)
        {
            return Land(i, "vegetationPics").GetComponent<DynamicTexture>().TextureName;
        }

        static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Whether a label below the object shows the text.
        /// </summary>
        static bool Shows(string path, string text)
        {
            GameObject go = GameObject.Find(path);
            // Returns false while the object is missing, so RunFramesUntil can poll before it
            // exists.
            return go != null && System.Array.Exists(go.GetComponentsInChildren<UILabel>(), l => l.text == text);
        }

        static void AssertNoException()
        {
            // On failure the message lists every logged line containing "exception".
            Assert.False(TestHost.Logged.Exists(l => l.Contains("App update exception")), string.Join("\n", TestHost.Logged.FindAll(l => l.Contains("exception")).ToArray()));
        }

        [Fact]
        public void HomePageShowsPlotsFromSeedAndLevelTables()
        {
            OpenHomeland(7);

            Assert.Equal("Farmer", Label("Homeland/userName"));
            Assert.Equal("Lv.3", Label("Homeland/userLevel"));
            Assert.Equal("40/100", Label("Homeland/userExp"));
            // Level 3 opens plots 0-3; the other 12 are locked.
            for (int i = 0; i < 16; i++)
                Assert.Equal(i < 4 ? "" : "garden_filed_locked", Sprite(i, "landPics"));
            // Plot 0 is 1000 s old, well past 60 + 30, so it shows the ripe sprite and the harvest
            // icon.
            Assert.Equal("bean_ripe", Plant(0));
            Assert.Equal("garden_get_icon", Sprite(0, "opPics"));
            // Plot 1 is 10 s old, under the 60 s grow time, so it is still a sprout.
            Assert.Equal("bean_sprout", Plant(1));
            Assert.Equal("garden_water_icon", Sprite(1, "opPics"));
            // Plot 2 is 70 s old, past 60 but under 90, so it shows the young state.
            Assert.Equal("bean_young", Plant(2));
            Assert.Equal("garden_maomaochong_icon", Sprite(2, "opPics"));
            Assert.Equal("", Plant(3));
            Assert.Equal("", Sprite(3, "opPics"));
            AssertNoException();
        }

        [Fact]
        public void TapOnRipePlotSendsHarvest()
        {
            // The queued reply repeats op_type 2 for plot 0. The client must clear that plot when
            // the reply arrives.
            OpenHomeland(7, TestHost.Reply(Cmd.Homeland_Operate, Cmd.Homeland_OperateReply, new OperateResponse() { role_id = 7, land_id = 0, op_type = 2 }));

            Player.Program.Click(Land(0, "opPics"), null);

            OperateRequest op = TestHost.Request<OperateRequest>(Cmd.Homeland_Operate);
            Assert.Equal(7, op.role_id);
            Assert.Equal(0, op.land_id);
            Assert.Equal(2, op.op_type);
            // The plant texture empties only after the reply is handled, so frames run until then.
            Assert.True(TestHost.RunFramesUntil(() => Plant(0) == ""));
            Assert.Equal("", Sprite(0, "opPics"));
            AssertNoException();
        }

        [Fact]
        public void LockedPlotShowsUnlockLevelAndSendsNothing()
        {
            OpenHomeland(7);

            // Plot 5 lies beyond level 3's four plots. The row that opens it is level 5, with 8
            // plots.
            Player.Program.Click(Land(5, null), null);

            Assert.True(TestHost.RunFramesUntil(() => Shows("ObtainTips", "Opens at home level 5")));
            // A locked plot shows only the tip and must send no operate request.
            Assert.Null(TestHost.Request<OperateRequest>(Cmd.Homeland_Operate));
            AssertNoException();
            Assert.Null(GameObject.Find("ObtainTips"));
        }

        [Fact]
        public void BoardMessageReachesServerWithItsReceiver()
        {
            // This page with one message answers the send. The first page reply is empty, so the
            // message can only appear after sending.
            MessagePageResponse page = new MessagePageResponse() { page = 1, max_page = 1 };
            page.messages.Add(new MessageInfo() { message_id = 1, career = 1, level = 20, nickname = "Visitor", message = "Nice farm" });
            OpenHomeland(9,
                TestHost.Reply(Cmd.GodTree_MessagePage, Cmd.GodTree_MessagePageReply, new MessagePageResponse() { page = 1, max_page = 1 }),
                TestHost.Reply(Cmd.GodTree_LeaveMessage, Cmd.GodTree_LeaveMessageReply, page));

            Player.Program.Click(GameObject.Find("Homeland/tip"), null);
            Assert.Equal(1, TestHost.Request<MessagePageRequest>(Cmd.GodTree_MessagePage).page);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("HomelandMessageBoard/page") != null && Label("HomelandMessageBoard/page") == "1/1"));
            Player.Program.TypeText(GameObject.Find("HomelandMessageBoard/input"), "Nice farm");
            Player.Program.Click(GameObject.Find("HomelandMessageBoard/send"), null);

            LeaveMessageRequest sent = TestHost.Request<LeaveMessageRequest>(Cmd.GodTree_LeaveMessage);
            // The receiver is the homeland's owner, 9, not the visiting player 7.
            Assert.Equal(9, sent.receive_id);
            Assert.Equal("Nice farm", sent.message);
            Assert.True(TestHost.RunFramesUntil(() => Shows("HomelandMessageBoard", "Nice farm")));
            // A successful send leaves the input empty.
            Assert.Equal("", GameObject.Find("HomelandMessageBoard/input").GetComponent<UIInput>().value);
            AssertNoException();
            // The visit's tip column closes itself (its queue is static: left open it would outlive this start).
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("ObtainTips") == null));
        }

        [Fact]
        public void EachFriendPanelTabAsksForItsOwnList()
        {
            OpenHomeland(7);
            Player.Program.Click(GameObject.Find("Homeland/showfriend"), null);

            Player.Program.Click(GameObject.Find("Homeland/friendPanel/Family"), null);
            Assert.Equal(MsgHomeland.FriendType.Family, TestHost.Request<FriendListRequest>(Cmd.Homeland_FriendList).type);
            Player.Program.Click(GameObject.Find("Homeland/friendPanel/Other"), null);
            // Waiting for a second FriendList request makes sure the Other tab's request has
            // arrived before its type is checked.
            Assert.True(TestHost.RunFramesUntil(() => ServerRequests(Cmd.Homeland_FriendList) == 2));
            Assert.Equal(MsgHomeland.FriendType.Other, TestHost.Request<FriendListRequest>(Cmd.Homeland_FriendList).type);
            AssertNoException();
        }

        [Fact]
        public void ReviveCountdownSendsOnceAtZero()
        {
            // The wait time is set to 1. Two replies answer BattleEnter: the enter reply and then
            // a dead reply, so the revive panel opens.
            TestHost.Start("INSERT INTO s_config_info (id, name, type, number) VALUES (2, 'PvpReviveWaitTime', 'int', '1');",
                TestHost.Reply(Cmd.GuildBattle_BattleEnter, Cmd.GuildBattle_BattleEnterReply, new core.Empty()),
                // Entered, the player falls at once.
                TestHost.Reply(Cmd.GuildBattle_BattleEnter, Cmd.Player_PlayerDeadReply, new core.Empty()));
            Player.Program.RunFrames(1);
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/guild_pvp"), null);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("GuildOnlineRecover") != null));
            Assert.NotNull(GameObject.Find("GuildStatus"));
            Assert.NotNull(GameObject.Find("GuildTotem"));

            // 1 s at 0.02 s a frame: nothing before, one revive at zero, none after.
            Player.Program.RunFrames(40);
            // 40 frames are 0.8 s at 0.02 s each, still short of the 1 s wait, so no revive is
            // sent yet.
            Assert.Equal(0, ServerRequests(Cmd.Player_PlayerRevive));
            // Once the countdown reaches zero, a revive request must arrive.
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Player_PlayerRevive));
            Player.Program.RunFrames(100);
            // A hundred more frames must not send a second revive.
            Assert.Equal(1, ServerRequests(Cmd.Player_PlayerRevive));
            AssertNoException();
        }

        /// <summary>
        /// How many requests of that command the server stand-in has received.
        /// </summary>
        static int ServerRequests(Cmd cmd)
        {
            // Reads TestHost's private static serverLog through reflection, since TestHost exposes
            // no count.
            object log = typeof(TestHost).GetField("serverLog", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string text;
            // The log is turned into a string inside a lock on the log, and that single snapshot
            // is what gets searched.
            lock (log)
                text = log.ToString();
            // Multiline makes ^ match at each line start. The trailing space keeps command 12 from
            // also counting lines for 123.
            return Regex.Matches(text, "^request " + (int)cmd + " ", RegexOptions.Multiline).Count;
        }
    }
}
