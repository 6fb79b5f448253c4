/*
 * Drives the game through TestHost in xUnit facts, each reaching a battle mode the way a player
 * would and checking what it shows. A test builds its static data as one string of SQL INSERTs:
 * Row turns column and value pairs into a full row by reading the table's columns from static.sql,
 * and Text, Config, PveMap and Leagues stack rows on top of it. The test hands that string, with
 * scripted replies keyed on the command of the request that sets them off, to TestHost.Start or
 * StartAs. StartInCity, EnterPveMap, EnterPvp, FightPvp and FightBoss wrap that start and the
 * route into a mode. The test then clicks GameObjects found by hierarchy path and runs frames
 * until a condition holds, and most tests end with AssertNoException scanning the log.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle modes from their main-city buttons: the request, the server stand-in's reply,
    /// the scene or frame it opens and what that shows; then the rules the battles rest on.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// An INSERT of one row: the columns named (name, value, name, value, ...), the others 0 or
        /// '' as the schema types them.
        /// </summary>
        internal static string Row(string table, params object[] pairs)
        {
            // Pairs alternate column name and value. A name given twice keeps its last value,
            // because the dictionary indexer overwrites it.
            var values = new Dictionary<string, object>();
            // The loop steps by two, so an odd number of arguments makes pairs[i + 1] read past
            // the end and throw. A name that is not a string throws at the cast.
            for (int i = 0; i < pairs.Length; i += 2)
                values[(string)pairs[i]] = pairs[i + 1];
            // The schema is read from disk again on every call, relative to the repository root.
            string schema = File.ReadAllText(Path.Combine(TestHost.RepoRoot, "002_Seed/Resources/static.sql"));
            // The lazy match takes everything between the table's opening parenthesis and the
            // first ");" after it, and Singleline lets it span lines. When the table is not found,
            // Groups[1].Value is empty, so no columns are read and the INSERT names none.
            string body = Regex.Match(schema, "CREATE TABLE \"" + table + "\" \\((.*?)\\);", RegexOptions.Singleline).Groups[1].Value;
            var names = new List<string>();
            var cells = new List<string>();
            // Each quoted word followed by a space and a type word counts as one column; for
            // example "icon" TEXT gives the name icon and the type TEXT. Columns come out in
            // schema order, and names in pairs that the schema lacks are never written.
            foreach (Match column in Regex.Matches(body, "\"(\\w+)\" (\\w+)"))
            {
                string name = column.Groups[1].Value;
                object value;
                if (!values.TryGetValue(name, out value))
                    value = column.Groups[2].Value == "TEXT" ? (object)"" : 0;
                names.Add(name);
                // Strings are quoted with inner single quotes doubled, so It's becomes 'It''s'.
                // Other values are formatted with the invariant culture, so a float such as 0.5
                // stays 0.5 whatever the machine's locale.
                cells.Add(value is string ? "'" + ((string)value).Replace("'", "''") + "'" : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            // For example, Row("s_item_info", "id", 300, "quality", 4, "icon", "icon_300") lists
            // every column of s_item_info in schema order. It puts 300, 4 and 'icon_300' in those
            // three columns and 0 or '' in the rest.
            return "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", cells) + ");";
        }

        internal static string Text(int id, string english)
        {
            // One localized string: the row is keyed by id and fills only the English column,
            // leaving the other language columns at their defaults.
            return Row("s_multi_language", "id", id, "English", english);
        }

        static string Label(string path)
        {
            // GameObject.Find returns null for a missing path, so GetComponent then throws a
            // NullReferenceException instead of failing an assertion.
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        static void Click(string path)
        {
            Player.Program.Click(GameObject.Find(path), null);
            // One frame runs after the click so that what the handler sets off, such as frames
            // opening or requests going out, is in place before the next lookup or assertion.
            Player.Program.RunFrames(1);
        }

        /// <summary>
        /// A button of the main city's activities area.
        /// </summary>
        static void ClickActivity(string name)
        {
            // The menu button is clicked, with its frame run, before the area4 button is looked up
            // by path.
            Click("MainCityFunc/menu/activities");
            Click("MainCityFunc/area4/" + name);
        }

        internal static void AssertNoException()
        {
            // Fails when any logged line contains "App update exception" or starts with "Error:".
            // This catches exceptions raised inside the game loop, which would otherwise be logged
            // rather than thrown to the test.
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception") || l.StartsWith("Error:"));
        }

        /// <summary>
        /// Starts the game; once the city's first entry has asked for the battle list (init set,
        /// left unanswered), the server answers with the reply lines given.
        /// </summary>
        internal static void StartInCity(string rows, params string[] replies)
        {
            TestHost.Start(rows);
            // The city's first entry sends the battle list request with init set. The replies are
            // queued only after this check, so this first request stays unanswered.
            Assert.True(TestHost.Request<proto.activities.BattleActivitiesRequest>(Cmd.Activities_BattleActivities).init);
            TestHost.Answer(replies);
        }

        [Fact]
        public void BattleListOpensFromTheMainCityAndAttendsTheChosenActivity()
        {
            // The list reply names activity 1 only. Its row gives it the samsara function and the
            // text ids for its name, details and button label, plus the drop packet 200 that holds
            // item 300 at quality 4.
            var reply = new proto.activities.BattleActivitiesResponse();
            reply.ids.Add(1);
            StartInCity(
                Row("s_battle_activities_info", "id", 1, "function", "samsara", "name", 100, "details", 102, "button", 101, "rewards", 200) +
                Text(100, "Samsara tower") + Text(101, "Enter") + Text(102, "Climb the tower") +
                Row("s_drop_packet_info", "id", 200, "packet", "5,300,1") +
                Row("s_item_info", "id", 300, "quality", 4, "icon", "icon_300"),
                TestHost.Reply(Cmd.Activities_BattleActivities, Cmd.Activities_BattleActivitiesReply, reply));

            ClickActivity("battle");
            // The button sends a second battle list request, so the count reaches 2.
            Assert.True(TestHost.RunFramesUntil(() => TestHost.RequestCount(Cmd.Activities_BattleActivities) == 2));
            // TestHost.Request reads back the button's request here, with init false, unlike the
            // city's first one. So it returns the latest request sent with that command.
            Assert.False(TestHost.Request<proto.activities.BattleActivitiesRequest>(Cmd.Activities_BattleActivities).init);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("BattleActivity/uiPanelController/trans/activity1") != null));
            Assert.Equal("Samsara tower", Label("BattleActivity/uiPanelController/trans/activity1/name"));
            Assert.Equal("Enter", Label("BattleActivity/uiPanelController/trans/activity1/attend/label"));

            Click("BattleActivity/uiPanelController/trans/activity1/introduction");
            Assert.Equal("Climb the tower", Label("ActivityIntroduction/desc"));
            // These assertions pin the item group tag that the introduction builds from drop
            // packet "5,300,1".
            Assert.Equal("300,5", GameObject.Find("ActivityIntroduction/ActivityInfoItemGroup").GetComponent<NGUIButtonEvent>().Tag);
            // Item 300 has quality 4, which gives the box4_bg background; the other tests give
            // quality 3 box3_bg and quality 5 box5_bg.
            Assert.Equal("box4_bg", GameObject.Find("ActivityIntroduction/ActivityInfoItemGroup/bg").GetComponent<UISprite>().spriteName);

            Click("BattleActivity/uiPanelController/trans/activity1/attend");
            // Attending an activity whose function is samsara sends the samsara request and closes
            // the battle list frame.
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Samsara_GetSamsara));
            Assert.Null(BattleActivityFrame.Instance);
            AssertNoException();
        }

        static string Config(int id, string name, string value)
        {
            // A config row of type string whose value goes in the number column.
            return Row("s_config_info", "id", id, "name", name, "type", "string", "number", value);
        }

        /// <summary>
        /// A PVE map on the scene obsidian_pve01 with one goal (the protect goal's condition names
        /// npc 901), its star conditions and texts ("Kill {0}/{1}", "Protect {0}%", "Stars2 {0}",
        /// "Stars3 {0}"), and the camera settings.
        /// </summary>
        internal static string PveMap(int id, string goal, int time01, int time02)
        {
            // Goal "2" selects the protect goal: the condition is npc 901 and the first text is
            // 501, "Protect {0}%". Any other goal gets condition 0 and text 500, "Kill {0}/{1}".
            // time01 and time02 appear in the second and third star texts. limitedTime 120 is
            // where the battle countdown starts, which is why a fresh map shows 00:01:5x.
            return Row("s_pve_info", "id", id, "scene", "obsidian_pve01", "type", 1, "goal", goal, "goalcondition", goal == "2" ? "901" : "0",
                    "limitedTime", 120, "time01", time01, "time02", time02, "text01", goal == "2" ? "501" : "500", "text02", 502, "text03", 503) +
                Text(500, "Kill {0}/{1}") + Text(501, "Protect {0}%") + Text(502, "Stars2 {0}") + Text(503, "Stars3 {0}") +
                Config(2, "camera_rotation_pve", "30,45,0") + Config(3, "camera_fieldOfView_pve", "40");
        }

        /// <summary>
        /// Enters the single-player map as the reply to the challenge request puts the player on
        /// it; the reply to the scene's loaded report brings the monsters (npc id, net id, group).
        /// </summary>
        static void EnterPveMap(int id, string goal, int time01, int time02, bool single, params int[] monsters)
        {
            var map = new proto.scene.LoadingSceneSuccessResponse();
            // Monsters come as triples of npc id, net id and group, each with 100 hp. For example,
            // 900, 2, 1, 900, 3, 1, 900, 4, 2 gives three monsters with net ids 2, 3 and 4.
            for (int i = 0; i < monsters.Length; i += 3)
                map.monsters.Add(new proto.scene.LoadingSceneSuccessResponse.Monster() { npc_id = monsters[i], net_id = monsters[i + 1], group = monsters[i + 2], hp = 100 });
            // The death replies for net ids 3 and 4 follow the load reply on the same request.
            // When no monster has those ids, as on the protect map or a map with none, nothing on
            // the map falls.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1 }, PveMap(id, goal, time01, time02),
                TestHost.Reply(Cmd.Pve_GetChallengeInfo, Cmd.Pve_GetChallengeInfoReply, new pve.ChallengeInfoResponse() { map_id = id, single = single }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, map),
                // Two of them fall at once.
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Player_PlayerDeadReply, new proto.player.PlayerDeadResponse() { net_id = 3 }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Player_PlayerDeadReply, new proto.player.PlayerDeadResponse() { net_id = 4 }));
            // The challenge request is sent directly, skipping the battle list, and the queued
            // challenge reply then puts the player on the map.
            MsgPVE.SendGetChallengeInfo();
            // BattleTime appears once the map's HUD is up.
            Assert.True(TestHost.RunFramesUntil(() => BattleTime.Instance != null));
        }

        [Fact]
        public void PveMapFromTheBattleListShowsItsGoalsThenTheResultAndLeaves()
        {
            // The list offers activity 2, whose pve function makes attend send the challenge
            // request for map 10.
            var list = new proto.activities.BattleActivitiesResponse();
            list.ids.Add(2);
            // The reward carries 2 stars and two of item 301, which has quality 3 and is named
            // Sword.
            var reward = new pve.RequestRewardResponse() { map_id = 10, star = 2 };
            reward.list.Add(new pve.RequestRewardResponse.RewardItem() { type = lib.ItemType.ITEM, item_id = 301, num = 2 });
            StartInCity(
                Row("s_battle_activities_info", "id", 2, "function", "pve") + PveMap(10, "0", 60, 30) +
                Row("s_item_info", "id", 301, "name", 104, "quality", 3) + Text(104, "Sword"),
                TestHost.Reply(Cmd.Activities_BattleActivities, Cmd.Activities_BattleActivitiesReply, list),
                TestHost.Reply(Cmd.Pve_GetChallengeInfo, Cmd.Pve_GetChallengeInfoReply, new pve.ChallengeInfoResponse() { map_id = 10, single = true }),
                TestHost.Reply(Cmd.Pve_GetChallengeInfo, Cmd.Pve_RequestRewardReply, reward),
                (int)Cmd.Pve_LeaveRoom + " " + (int)Cmd.Pve_LeaveRoomReply);
            ClickActivity("battle");
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("BattleActivity/uiPanelController/trans/activity2") != null));

            Click("BattleActivity/uiPanelController/trans/activity2/attend");
            // Waits for both the result frame and the goal line's first text, so the HUD and the
            // result can be checked together.
            Assert.True(TestHost.RunFramesUntil(() => BattleAccounts.Instance != null && BattleTask.Instance.baseLab.text != ""));

            PveSceneState state = Assert.IsType<PveSceneState>(App.game.sceneMgr.State);
            Assert.Equal(10, state.MapID);
            string[] hud = { "ActorBlood", "BattlePlayerInfo", "TeamMembers", "Combo", "ActivityMainUI", "BossShout", "BattleTask", "BattleTime" };
            foreach (string frame in hud)
                Assert.NotNull(App.game.guiMgr.getFrame(frame));
            Assert.NotNull(ActivityMainUI.instance);
            Assert.Equal("Kill 0/0", Label("BattleTask/Camera/baseLab"));
            Assert.Equal("[4eff00]Stars2 60[-]", Label("BattleTask/Camera/star2Lab"));
            Assert.Equal("[4eff00]Stars3 30[-]", Label("BattleTask/Camera/star3Lab"));
            // The 120 second limit has just started counting down, so the clock reads one minute
            // and fifty-odd seconds.
            Assert.StartsWith("00:01:5", Label("BattleTime/time"));
            Assert.True(GameObject.Find("BattleAccounts/winObj") != null);
            // A reward of 2 stars enables the first two of the three star sprites.
            Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(BattleAccounts.Instance.stars, star => star.enabled));
            // The reward came in the same answer, before the goal line's first refresh.
            Assert.Equal(new[] { "", "Stars2 60", "Stars3 30" }, System.Array.ConvertAll(BattleAccounts.Instance.targetLabs, lab => lab.text));
            Assert.Equal("Sword", Label("BattleAccounts/gifts/giftObjList/name"));
            Assert.Equal("2", Label("BattleAccounts/gifts/giftObjList/num"));
            Assert.Equal("box3_bg", GameObject.Find("BattleAccounts/gifts/giftObjList/bg").GetComponent<UISprite>().spriteName);

            Click("BattleAccounts/ensure");
            // The leave request carries single set to true.
            Assert.True(TestHost.Request<pve.LeaveRoomRequest>(Cmd.Pve_LeaveRoom).single);
            // The leave's answer closes the result, the connecting notice and the battle's HUD,
            // and the main city is entered again.
            Assert.True(TestHost.RunFramesUntil(() => App.game.sceneMgr.State is NpcSceneState));
            // Every HUD frame that was present on the map is checked again after the return to the
            // city, and each must be gone.
            foreach (string frame in hud)
                Assert.Null(App.game.guiMgr.getFrame(frame));
            Assert.Null(BattleAccountsFrame.Instance);
            Assert.Null(App.game.guiMgr.getFrame("Connecting"));
            Assert.NotNull(GameObject.Find("MainCityFunc/menu/activities"));
            AssertNoException();
        }

        [Fact]
        public void LeavingThePveResultDestroysTheMapsMonsters()
        {
            var map = new proto.scene.LoadingSceneSuccessResponse();
            // Npc 981 appears as a GameObject named "981", which the test uses to see the monster
            // both spawn and go.
            map.monsters.Add(new proto.scene.LoadingSceneSuccessResponse.Monster() { npc_id = 981, net_id = 2, group = 1, hp = 100 });
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1 }, PveMap(12, "0", 60, 30),
                TestHost.Reply(Cmd.Pve_GetChallengeInfo, Cmd.Pve_GetChallengeInfoReply, new pve.ChallengeInfoResponse() { map_id = 12, single = true }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, map),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Pve_RequestRewardReply, new pve.RequestRewardResponse() { map_id = 12, star = 3 }),
                (int)Cmd.Pve_LeaveRoom + " " + (int)Cmd.Pve_LeaveRoomReply);
            MsgPVE.SendGetChallengeInfo();
            Assert.True(TestHost.RunFramesUntil(() => BattleAccounts.Instance != null && GameObject.Find("981") != null));

            Click("BattleAccounts/ensure");
            Assert.True(TestHost.RunFramesUntil(() => App.game.sceneMgr.State is NpcSceneState));
            Assert.Null(GameObject.Find("981"));
            // Net id 2 must also be gone from ObjectContainer, not just its GameObject.
            Assert.Null(ObjectContainer.GetPlayerObject(2));
            AssertNoException();
        }

        [Fact]
        public void KillGoalCountsTheMapsMonstersAsTheyFallAndLosesTheThirdStarAfterItsTime()
        {
            // Three monsters with net ids 2, 3 and 4; the deaths of 3 and 4 in EnterPveMap make
            // the kill line read 2/3.
            EnterPveMap(11, "0", 60, 30, true, 900, 2, 1, 900, 3, 1, 900, 4, 2);
            // BattleTimer counts down from the 120 second limit, so 75 left means 45 seconds have
            // passed. That is beyond time02 (30) but within time01 (60).
            BattleTime.Instance.BattleTimer = 120 - 45;

            Assert.True(TestHost.RunFramesUntil(() => Label("BattleTask/Camera/baseLab") == "Kill 2/3"));
            Assert.Equal("[4eff00]Stars2 60[-]", Label("BattleTask/Camera/star2Lab"));
            // Past the 30 second mark the third star's text turns from the green 4eff00 to the
            // grey C0C0C0, and the star count drops to 2.
            Assert.Equal("[C0C0C0]Stars3 30[-]", Label("BattleTask/Camera/star3Lab"));
            Assert.Equal(2, App.game.simulationMgr.SinglePveDataIns.Star);
            AssertNoException();
        }

        [Fact]
        public void ProtectGoalShowsTheProtectedNpcsHealthAndEarnsStarsAtOrAboveItsShares()
        {
            // Npc 901, the protected one, has net id 77, so the deaths of net ids 3 and 4 hit
            // nothing and it stays at full health.
            EnterPveMap(12, "2", 40, 50, true, 900, 2, 1, 901, 77, 2);

            Assert.True(TestHost.RunFramesUntil(() => Label("BattleTask/Camera/baseLab") == "Protect 100%"));
            Assert.Equal("[4eff00]Stars2 40[-]", Label("BattleTask/Camera/star2Lab"));
            Assert.Equal("[4eff00]Stars3 50[-]", Label("BattleTask/Camera/star3Lab"));
            // At 100% health both star texts stay green and all 3 stars are kept.
            Assert.Equal(3, App.game.simulationMgr.SinglePveDataIns.Star);
            ObjectContainer.DestroyAllPlayers();
        }

        /// <summary>
        /// Four leagues of 100 cups each from 0, the last from 300 to 999, with their names and
        /// icons; the texts of the report's "score" and "denouce".
        /// </summary>
        static string Leagues()
        {
            // The report's two labels are looked up by their name column rather than by id.
            string rows = Row("s_multi_language", "id", 600, "name", "score", "English", "Score") +
                Row("s_multi_language", "id", 601, "name", "denouce", "English", "Denounce");
            for (int i = 1; i <= 4; i++)
                rows += Row("s_league_info", "id", i, "name", 610 + i, "icon", "cup" + i, "darkIcon", "cup" + i + "_gray",
                    "integralMin", (i - 1) * 100, "integralMax", i == 4 ? 999 : i * 100 - 1) + Text(610 + i, "League " + i);
            return rows;
        }

        /// <summary>
        /// The match of the main city's pvp button on map 1 (scene obsidian_pvp01), the server
        /// answering also with the replies given.
        /// </summary>
        static void EnterPvp(params string[] replies)
        {
            // Pvp map 1 points at scene row 5, which names the scene obsidian_pvp01.
            // PvpReviveWaitTime sets the 5 second revive wait.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1 }, Leagues() + Row("s_pvp_info", "id", 1, "scene", 5) +
                    Row("s_scene_list", "id", 5, "scene", "obsidian_pvp01") + Config(4, "camera_rotation_pvp", "30,45,0") +
                    Config(5, "camera_fieldOfView_pvp", "40") + Config(10, "PvpReviveWaitTime", "5"),
                new[] { TestHost.Reply(Cmd.Pvp_SinglePvp, Cmd.Pvp_SinglePvpReply, new proto.pvp.SinglePvpResponse() { map_id = 1, battle_model = 1 }) }.Concat(replies).ToArray());
            ClickActivity("pvp");
        }

        /// <summary>
        /// The match answered with the cups report at its end.
        /// </summary>
        static void FightPvp(int cups, int rewardCups)
        {
            // Cups is the count before the match and reward_cups the change, so the report shows
            // their sum as the score.
            EnterPvp(TestHost.Reply(Cmd.Pvp_SinglePvp, Cmd.Pvp_CupsReportReply, new proto.pvp.CupsReportResponse() { cups = cups, reward_cups = rewardCups, denounce = 50 }));
            Assert.True(TestHost.RunFramesUntil(() => PVPCupsReport.Instance != null));
        }

        [Fact]
        public void PvpMatchKeepsTheScoreThenReportsTheCupsAndLeaves()
        {
            // 150 cups plus 30 gives 180, which lies in league 2. The report shows the leagues on
            // either side of it, 1 to 3.
            FightPvp(150, 30);

            Assert.Equal("obsidian_pvp01", Assert.IsType<PvpSceneState>(App.game.sceneMgr.State).sceneName);
            Assert.NotNull(BattlePVPScoreFrame.Instance);
            Assert.NotNull(MainPlayerInfoFrame.Instance);
            Assert.Equal(new[] { "League 1", "League 2", "League 3" }, System.Array.ConvertAll(PVPCupsReport.Instance.Cups, cup => cup.name.text));
            Assert.Equal("Denounce:50", Label("PVPCupsReport/RewardCoin"));
            Assert.Equal("Score:180", Label("PVPCupsReport/TotalCups"));
            // From 150 to 180 cups in league 2: the first bar is full, the second goes from 0.5 to 0.8.
            Assert.True(TestHost.RunFramesUntil(() => System.Math.Abs(PVPCupsReport.Instance.Process[1].fillAmount - 0.8f) < 0.001f));
            Assert.Equal(1f, PVPCupsReport.Instance.Process[0].fillAmount);
            // The middle cup, league 2, shows its lit icon cup2 rather than the cup2_gray dark
            // icon.
            Assert.Equal("cup2", PVPCupsReport.Instance.Cups[1].icon.spriteName);

            Click("PVPCupsReport/ensure");
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Pvp_LeaveRoom));
            Assert.Null(PVPCupsReportFrame.Instance);
            AssertNoException();
        }

        [Fact]
        public void CupsReportFromTheFirstCupOfALeagueFillsTheSecondBar()
        {
            FightPvp(100, 30);

            // From 100 to 130 cups in league 2: the first bar is full, the second goes from 0 to 0.3.
            Assert.True(TestHost.RunFramesUntil(() => System.Math.Abs(PVPCupsReport.Instance.Process[1].fillAmount - 0.3f) < 0.001f));
            Assert.Equal(1f, PVPCupsReport.Instance.Process[0].fillAmount);
            AssertNoException();
        }

        [Fact]
        public void CupsReportOnTheLastLeagueShowsTheMiddleCupOnly()
        {
            // 350 plus 20 is 370, in league 4, the last league. Its range starts at 300, which the
            // middle cup's label shows as "300Score".
            FightPvp(350, 20);

            Assert.False(PVPCupsReport.Instance.Cups[0].gameObject.activeSelf);
            Assert.False(PVPCupsReport.Instance.Cups[2].gameObject.activeSelf);
            Transform cup = PVPCupsReport.Instance.Cups[1].transform;
            // On the last league the middle cup's progress bar is hidden as well as the cups
            // beside it.
            Assert.False(cup.FindChild("process").gameObject.activeSelf);
            Assert.Equal("League 4", cup.FindChild("label").GetComponent<UILabel>().text);
            Assert.Equal("300Score", cup.FindChild("num/label").GetComponent<UILabel>().text);
            Assert.Equal("cup4", cup.FindChild("action/bg").GetComponent<UISprite>().spriteName);
            AssertNoException();
        }

        [Fact]
        public void FallInPvpShowsTheReviveCountdownAndItsReviveIsSent()
        {
            // The player has net id 1, so the death reply for net id 1 brings the player to 0%
            // health. The revive reply is keyed on the revive request.
            EnterPvp(TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, new proto.scene.LoadingSceneSuccessResponse() { hp = 80, hp_max = 80 }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Player_PlayerDeadReply, new proto.player.PlayerDeadResponse() { net_id = 1 }),
                TestHost.Reply(Cmd.Player_PlayerRevive, Cmd.Player_PlayerReviveReply, new core.Empty()));
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("PvPRevive") != null));

            Assert.Equal("0%", Label("BattlePlayerInfo/Precent"));
            // The 5 second wait shows as 00:00:0x.
            Assert.StartsWith("00:00:0", Label("PvPRevive/Normal/ReviveRemainTime"));
            Click("PvPRevive/ButtonRevive");
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Player_PlayerRevive));
            // The revive reply closes the panel.
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("PvPRevive") == null));
            AssertNoException();
        }

        [Fact]
        public void RevivePanelShowsItsCountdownUntilTheTimeIsOutThenOnlyTheFailure()
        {
            EnterPvp(TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, new proto.scene.LoadingSceneSuccessResponse() { hp = 80, hp_max = 80 }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Player_PlayerDeadReply, new proto.player.PlayerDeadResponse() { net_id = 1 }));
            Assert.True(TestHost.RunFramesUntil(() => Revive.Instance != null));
            // The panel shows and hides its parts by localScale: one means shown, zero hidden.
            Assert.Equal(new[] { Vector3.one, Vector3.zero }, new[] { Revive.Instance.Normal.localScale, Revive.Instance.Failed.localScale });

            // The wait is 5 s, 250 frames.
            Player.Program.RunFrames(260);
            Assert.Equal(new[] { Vector3.zero, Vector3.one }, new[] { Revive.Instance.Normal.localScale, Revive.Instance.Failed.localScale });
            // Once the time is out, the revive button is also scaled to zero.
            Assert.Equal(Vector3.zero, Revive.Instance.ButtonRevive.localScale);
            AssertNoException();
        }

        /// <summary>
        /// The world boss of the main city's boss button on scene 6: the reply to the scene's loaded
        /// report brings the player's health and mana, then the result at its end; the server
        /// answers the exit. With the entry it sends the player's 100 coins and the diamonds given.
        /// </summary>
        static void FightBoss(int diamonds, string rows = "", profile.ProfileInfoResponse player = null)
        {
            // Item 302 has quality 5, so its background is box5_bg. The rank, damage and reward
            // title appear on the result panel.
            var result = new proto.boss.WorldBossResultResponse() { rank = 3, damage = 12345 };
            result.rewards.Add(new proto.boss.WorldBossResultResponse.Reward() { title = 620, type = lib.ItemType.ITEM, item_id = 302, num = 4 });
            // The revive cost in diamonds is configured as 20, and boss_battle_desc formats the
            // damage into "Damage {0}".
            TestHost.StartAs(player ?? new profile.ProfileInfoResponse() { role_id = 1 }, Row("s_scene_list", "id", 6, "scene", "obsidian_boss01") + Config(6, "battle_boss_revive_diamond", "20") +
                    Row("s_item_info", "id", 302, "name", 621, "quality", 5, "icon", "icon_302") + Text(620, "Rank reward") + Text(621, "Helmet") +
                    Row("s_multi_language", "id", 622, "name", "boss_battle_desc", "English", "Damage {0}") + rows,
                TestHost.Reply(Cmd.Boss_WorldBossMapEnter, Cmd.Boss_WorldBossMapEnterReply, new proto.boss.WorldBossMapEnterResponse() { scene_id = 6 }),
                TestHost.Reply(Cmd.Boss_WorldBossMapEnter, Cmd.Profile_Sync, new profile.Sync() { type = profile.Sync.SyncType.Cash, value = 100 }),
                TestHost.Reply(Cmd.Boss_WorldBossMapEnter, Cmd.Profile_Sync, new profile.Sync() { type = profile.Sync.SyncType.Premium, value = diamonds }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, new proto.scene.LoadingSceneSuccessResponse() { hp = 50, hp_max = 200, mp = 30, mp_max = 60 }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Boss_WorldBossResultReply, result),
                (int)Cmd.Boss_WorldBossExit + " " + (int)Cmd.Boss_WorldBossExitReply);
            ClickActivity("boss");
            Assert.True(TestHost.RunFramesUntil(() => BossBattle.instance != null));
            // One more frame runs after the result panel appears, before the assertions read it.
            Player.Program.RunFrames(1);
        }

        static int ExitsSent()
        {
            return TestHost.RequestCount(Cmd.Boss_WorldBossExit);
        }

        [Fact]
        public void WorldBossShowsThePlayersPanelsThenTheResultAndTheCountdownToLeave()
        {
            // Level 12 with 30 of 120 exp gives a ring at 0.25. Health 50 of 200 shows 25% and a
            // bar at 0.25, and mana 30 of 60 gives 0.5.
            FightBoss(0, "", new profile.ProfileInfoResponse() { role_id = 1, level = 12, exp = 30, expmax = 120 });

            Assert.IsType<BossSceneState>(App.game.sceneMgr.State);
            Assert.Equal("25%", Label("BattlePlayerInfo/Precent"));
            // Damage 12345 is shown with a thousands separator.
            Assert.Equal("12,345", Label("BattlePlayerInfo/damage"));
            Assert.Equal("12", Label("Root/Camera/Anchor/Panel/Transform/exp/num"));
            Assert.Equal(0.25f, GameObject.Find("Root/Camera/Anchor/Panel/Transform/exp").GetComponent<NGUIAnnularSlider>().currentvalue);
            Assert.Equal(0.25f, GameObject.Find("Root/Camera/Anchor/Panel/Transform/HP").GetComponent<NGUISlider>().currentvalue);
            Assert.Equal(0.5f, GameObject.Find("Root/Camera/Anchor/Panel/Transform/MP").GetComponent<NGUISlider>().currentvalue);
            Assert.Equal("3", Label("BossBattle/obj/value"));
            Assert.Equal("Damage 12,345", Label("BossBattle/desc"));
            Assert.Equal("Rank reward", Label("BossBattle/items/title"));
            Assert.Equal("Helmet", Label("BossBattle/items/itemname"));
            Assert.Equal("4", Label("BossBattle/items/num"));
            Assert.Equal("box5_bg", GameObject.Find("BossBattle/items/bg").GetComponent<UISprite>().spriteName);

            Click("BossBattle/get");
            Assert.Null(BossBattleFrame.Instance);
            // Taking the reward closes the result panel and opens a countdown to leave that starts
            // just under two minutes.
            Assert.StartsWith("00:01:5", Label("ActivityFinish/time"));
            Click("ActivityFinish/leave");
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Boss_WorldBossExit));
            AssertNoException();
        }

        [Fact]
        public void AutoReviveIsKeptOnlyWhileTheReviveCostCanBePaid()
        {
            // 10 diamonds is below the revive cost of 20. The test also adds the tip text that is
            // shown when the cost cannot be paid.
            FightBoss(10, Text(10000074, "Not enough diamonds"));
            BossSceneState state = (BossSceneState)App.game.sceneMgr.State;

            Click("BattlePlayerInfo/autoRevive");
            // The toggle is refused, so both the checkbox and the scene state stay false.
            Assert.False(BattlePlayerInfo.Instance.autoRevive.value);
            Assert.False(state.autoRevive);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("ObtainTips/tipItem(Clone)/desc") != null));
            Assert.Equal("Not enough diamonds", Label("ObtainTips/tipItem(Clone)/desc"));

            // With 20 diamonds, exactly the cost, the same click now turns auto revive on, so an
            // equal amount is enough.
            App.game.localUserData.Diaminds_Blue = 20;
            Click("BattlePlayerInfo/autoRevive");
            Assert.True(BattlePlayerInfo.Instance.autoRevive.value);
            Assert.True(state.autoRevive);
            AssertNoException();
        }

        [Fact]
        public void BossExitIsSentOnceWhenTheCountdownEndsAndLeaveIsPressed()
        {
            FightBoss(0);
            Click("BossBattle/get");
            // The exit goes unanswered, so the countdown stays up.
            TestHost.Answer();
            // Cutting the countdown to 1 second lets it run out within a few frames; running out
            // sends the exit by itself.
            ActivityFinishFrame.Instance.SetTime(1);

            Assert.True(TestHost.RunFramesUntil(() => ExitsSent() == 1));
            // The countdown bar is empty once the time is out.
            Assert.Equal(0f, ActivityFinish.instance.bar.fillAmount);
            Click("ActivityFinish/leave");
            Player.Program.RunFrames(20);
            // Pressing leave after the countdown has already sent the exit does not send a second
            // one.
            Assert.Equal(1, ExitsSent());
            AssertNoException();
        }

        [Fact]
        public void SamsaraTowerShowsTheFloorsAndATappedFloorIsEnteredWithItsCountdownAndMonsters()
        {
            var monsters = new proto.scene.LoadingSceneSuccessResponse();
            // The monster spawns at x 1 and z 2 with 800 hp, in group 2.
            monsters.monsters.Add(new proto.scene.LoadingSceneSuccessResponse.Monster() { net_id = 501, npc_id = 900, x = 1, z = 2, group = 2, hp = 800 });
            // Only floor 3 sets a time limit, 90 seconds. Npc 900's born effect time and the sound
            // and camera configs are used when the floor is entered.
            TestHost.Start(Row("s_samsara_tower_floor", "id", 1) + Row("s_samsara_tower_floor", "id", 2) + Row("s_samsara_tower_floor", "id", 3, "timeLimit", 90) +
                    Row("s_samsara_tower_floor", "id", 4) + Row("s_npc_info", "id", 900, "bornEffectTime", 1500) +
                    Config(7, "pve_samsara_scene_sound", "sound_lunhuita01") + Config(8, "camera_rotation_samsara", "30,45,0") + Config(9, "camera_fieldOfView_samsara", "40"),
                TestHost.Reply(Cmd.Samsara_GetSamsara, Cmd.Samsara_GetSamsaraReply, new proto.samsara.GetSamsaraResponse() { floor = 3 }),
                TestHost.Reply(Cmd.Scene_LoadingSceneSuccess, Cmd.Scene_LoadingSceneSuccessReply, monsters));
            Player.Program.RunFrames(1);

            Click("MainCityFunc/menu/samsara");
            Assert.True(TestHost.RunFramesUntil(() => SamsaraTowerFrame.Instance != null));
            // Floors 1 and 2 climbed, 3 open, 4 locked; the character stands on floor 2.
            List<SamsaraFloorItem> floors = SamsaraTower.Instance.FloorItems;
            Assert.Equal(new[] { "1", "2", "3", "4" }, floors.ConvertAll(f => f.Name[0].text).ToArray());
            Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.one, Vector3.one }, floors.ConvertAll(f => f.Head.localScale).ToArray());
            Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.one }, floors.ConvertAll(f => f.Lock.localScale).ToArray());
            Assert.Same(floors[1].transform, SamsaraTower.Instance.Character.parent);

            // Floor 3, the open one, is tapped by clicking its object directly.
            Player.Program.Click(floors[2].gameObject, null);
            Assert.True(TestHost.RunFramesUntil(() => ObjectContainer.GetPlayerObject(501) != null));
            // Entering a floor closes the tower frame.
            Assert.Null(SamsaraTowerFrame.Instance);

            SamsaraSceneState state = Assert.IsType<SamsaraSceneState>(App.game.sceneMgr.State);
            Assert.Equal(3, state.floorCurrent);
            Assert.Equal(3, BattleNameFrame.NowFloor);
            // 90 seconds is 00:01:30, and a few frames in the clock reads 00:01:29, so the prefix
            // is 00:01:2.
            Assert.StartsWith("00:01:2", Label("BattleName/Value"));
            // The configured scene sound plays in a loop on the AudioSource of the object named
            // main.
            Assert.True(GameObject.Find("main").GetComponent<AudioSource>().loop);
            Assert.NotNull(BattlePlayerInfo.Instance);
            PlayerObject monster = ObjectContainer.GetPlayerObject(501);
            Assert.Equal(new Vector3(1, 0, 2), monster.Position);
            // The spawn's hp of 800 sets both the current and the maximum health.
            Assert.Equal(800, monster.actorData.HP);
            Assert.Equal(800, monster.actorData.HPMAX);
            Assert.Equal(2, monster.actorData.Group);
            ObjectContainer.DestroyAllPlayers();
            AssertNoException();
        }

        [Fact]
        public void ALockedSamsaraFloorTapEntersNothing()
        {
            TestHost.Start(Row("s_samsara_tower_floor", "id", 1) + Row("s_samsara_tower_floor", "id", 2),
                TestHost.Reply(Cmd.Samsara_GetSamsara, Cmd.Samsara_GetSamsaraReply, new proto.samsara.GetSamsaraResponse() { floor = 1 }));
            Player.Program.RunFrames(1);
            Click("MainCityFunc/menu/samsara");
            Assert.True(TestHost.RunFramesUntil(() => SamsaraTowerFrame.Instance != null));

            Player.Program.Click(SamsaraTower.Instance.FloorItems[1].gameObject, null);
            // Twenty frames give the tap time to act. The game must still be in the city with the
            // tower frame open, so the locked floor was not entered.
            Player.Program.RunFrames(20);
            Assert.IsType<NpcSceneState>(App.game.sceneMgr.State);
            Assert.NotNull(SamsaraTowerFrame.Instance);
            AssertNoException();
        }

        [Fact]
        public void PausedTimeIsTakenOffTheCountdownsDownToZero()
        {
            // A multiplayer map with no monsters, used only for its countdown timer.
            EnterPveMap(13, "0", 60, 30, false);
            BattleNameFrame.Register();
            // The floor name frame is registered here and its countdown set to 0.1 s, less than
            // the pause, so taking the paused time off must stop at zero.
            BattleNameFrame.Instance.BattleTime = 0.1f;
            float left = BattleTime.Instance.BattleTimer;

            Engine.Pause(true);
            // The pause lasts at least 300 ms. The range allows between 0.3 and 1 second to be
            // taken off, which leaves room for timing jitter.
            System.Threading.Thread.Sleep(300);
            Engine.Pause(false);

            Assert.InRange(BattleTime.Instance.BattleTimer, left - 1f, left - 0.3f);
            // Only 0.1 s was left, so 0.3 s or more of pause brings this countdown to exactly 0
            // and not below.
            Assert.Equal(0f, BattleNameFrame.Instance.BattleTime);
            AssertNoException();
        }

        [Fact]
        public void TestScenePutsItsCubeOnTheCubeLayer()
        {
            // No static rows are given; the scene is entered straight through the scene manager.
            TestHost.Start();
            App.game.sceneMgr.enterScene(new SCSceneState("SC", App.game.sceneMgr));

            // The cube must not stay on layer 0, the default, and must be on the layer named cube.
            Assert.NotEqual(0, GameObject.Find("Cube").layer);
            Assert.Equal(LayerMask.NameToLayer("cube"), GameObject.Find("Cube").layer);
        }
    }
}
