using System.Collections.Generic;
using System.IO;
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
        static string Row(string table, params object[] pairs)
        {
            var values = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
                values[(string)pairs[i]] = pairs[i + 1];
            string schema = File.ReadAllText(Path.Combine(TestHost.RepoRoot, "002_Seed/Resources/static.sql"));
            string body = Regex.Match(schema, "CREATE TABLE \"" + table + "\" \\((.*?)\\);", RegexOptions.Singleline).Groups[1].Value;
            var names = new List<string>();
            var cells = new List<string>();
            foreach (Match column in Regex.Matches(body, "\"(\\w+)\" (\\w+)"))
            {
                string name = column.Groups[1].Value;
                object value;
                if (!values.TryGetValue(name, out value))
                    value = column.Groups[2].Value == "TEXT" ? (object)"" : 0;
                names.Add(name);
                cells.Add(value is string ? "'" + ((string)value).Replace("'", "''") + "'" : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            return "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", cells) + ");";
        }

        static string Text(int id, string english)
        {
            return Row("s_multi_language", "id", id, "English", english);
        }

        static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        static void Click(string path, string tag = null)
        {
            Player.Program.Click(GameObject.Find(path), tag);
            Player.Program.RunFrames(1);
        }

        /// <summary>
        /// A button of the main city's activities area.
        /// </summary>
        static void ClickActivity(string name)
        {
            Click("MainCityFunc/menu/activities");
            Click("MainCityFunc/area4/" + name);
        }

        static void AssertNoFrameException()
        {
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        [Fact]
        public void BattleListOpensFromTheMainCityAndAttendsTheChosenActivity()
        {
            var reply = new proto.activities.BattleActivitiesResponse();
            reply.ids.Add(1);
            TestHost.Start(
                Row("s_battle_activities_info", "id", 1, "function", "samsara", "name", 100, "details", 102, "button", 101, "rewards", 200) +
                Text(100, "Samsara tower") + Text(101, "Enter") + Text(102, "Climb the tower") +
                Row("s_drop_packet_info", "id", 200, "packet", "5,300,1") +
                Row("s_item_info", "id", 300, "quality", 4, "icon", "icon_300"),
                TestHost.Reply(Cmd.Activities_BattleActivities, Cmd.Activities_BattleActivitiesReply, reply));
            Player.Program.RunFrames(1);

            ClickActivity("battle");
            Assert.False(TestHost.Request<proto.activities.BattleActivitiesRequest>(Cmd.Activities_BattleActivities).init);
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("BattleActivity/uiPanelController/trans/activity1") != null));
            Assert.Equal("Samsara tower", Label("BattleActivity/uiPanelController/trans/activity1/name"));
            Assert.Equal("Enter", Label("BattleActivity/uiPanelController/trans/activity1/attend/label"));

            Click("BattleActivity/uiPanelController/trans/activity1/introduction");
            Assert.True(GameObject.Find("ActivityIntroduction/desc") != null, string.Join("\n", TestHost.Logged));
            Assert.Equal("Climb the tower", Label("ActivityIntroduction/desc"));
            Assert.Equal("300,5", GameObject.Find("ActivityIntroduction/ActivityInfoItemGroup").GetComponent<NGUIButtonEvent>().Tag);
            Assert.Equal("box4_bg", GameObject.Find("ActivityIntroduction/ActivityInfoItemGroup/bg").GetComponent<UISprite>().spriteName);

            Click("BattleActivity/uiPanelController/trans/activity1/attend");
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Samsara_GetSamsara));
            Assert.Null(BattleActivityFrame.Instance);
            AssertNoFrameException();
        }
    }
}
