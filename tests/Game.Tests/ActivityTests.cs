/*
 * Two xUnit tests drive the game through TestHost and Player.Program. Each starts the host with
 * SQL rows for one item and a canned server reply for one command, clicks the main city's buttons,
 * then checks the request the client sent and the bag and UI state the reply produced. The first
 * test follows an active code: an empty input sends nothing, and a typed code is sent and its
 * reward lands in the bag and in the gain notice. The second follows the recharge event list: the
 * tabs and reward tiers are built from the reply, and receiving sends the clicked tier. Both tests
 * end by checking that no "App update exception" was logged.
 */
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Active codes and the recharge events, from the main city's buttons through the server
    /// stand-in to the frames.
    /// </summary>
    public class ActivityTests
    {
        /// <summary>
        /// Item 301 and its language row are joined by the name id 9301, which is why the notice
        /// and the tier show "Potion" and not the key.
        /// </summary>
        const string Potion = "INSERT INTO s_item_info VALUES (301, 9301, 2, 0, 0, 0, 0, 'potion', '', '', 0, 1, 1, 1, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);"
            + "INSERT INTO s_multi_language VALUES (9301, 'potion', 'Potion', '', '', '');";

        static string Label(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void TypedCodeReachesServerAndItsRewardReachesBagNoticeAndFrame()
        {
            proto.activities.ActiveCodeResponse reply = new proto.activities.ActiveCodeResponse();
            reply.rewards.Add(new proto.activities.ActiveCodeResponse.RewardItem() { item_id = 301, num = 3 });
            // TestHost.Reply pairs the ActiveCode command with the reply command and its message,
            // so the request typed in below is answered with three of item 301.
            TestHost.Start(Potion, TestHost.Reply(Cmd.Activities_ActiveCode, Cmd.Activities_ActiveCodeReply, reply));
            Player.Program.RunFrames(1);
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activeCode"), null);
            Player.Program.RunFrames(1);
            GameObject fetch = GameObject.Find("ActiveCode/fetch");
            Assert.NotNull(fetch);

            Player.Program.Click(fetch, null);
            // The input is still empty here, so the click must send no ActiveCode request and
            // Request gives null.
            Assert.Null(TestHost.Request<proto.activities.ActiveCodeRequest>(Cmd.Activities_ActiveCode));

            Player.Program.TypeText(GameObject.Find("ActiveCode/input"), "GIFT-2024");
            Player.Program.Click(fetch, null);
            Assert.Equal("GIFT-2024", TestHost.Request<proto.activities.ActiveCodeRequest>(Cmd.Activities_ActiveCode).code);
            // RunFramesUntil reports whether the condition came true within its frames; the test
            // expects the frame to close once the reply is handled, and checks the bag and the
            // notice only after that.
            Assert.True(TestHost.RunFramesUntil(() => ActiveCodeFrame.Instance == null));
            Assert.Null(GameObject.Find("ActiveCode"));
            Assert.Equal(3, BagMgr.Instance.GetItemNumById(301));
            // The notice row is a cloned tipItem that appears some frames later; its label is the
            // item name, the colour tag ffff00, " X " and the count 3.
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("ObtainTips/tipItem(Clone)/desc") != null));
            Assert.Equal("Potion[ffff00] X 3", Label("ObtainTips/tipItem(Clone)/desc"));
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        [Fact]
        public void EventListShowsTabsAndTiersAndReceiveSendsTheTierClicked()
        {
            // The first subject (type 7, id 41) has show set, and the test expects it to be the
            // selected tab: its selectTra is at scale one and the second tab's at zero.
            gift.ActivityShowResponse show = new gift.ActivityShowResponse() { describe = "Spend and get more", banner_button = gift.ActivityButton.ActivityButton_None };
            show.subjects.Add(new gift.ActivitySubject() { type = (gift.ActivityType)7, activity_id = 41, name = "Spend gifts", number = 1, show = true });
            show.subjects.Add(new gift.ActivitySubject() { type = (gift.ActivityType)8, activity_id = 42, name = "Login gifts" });
            // A TimesUp tier is expected to show receiveYetTra and hide receiveTra; the Receive
            // tier below shows receiveTra, which is the one clicked later.
            gift.ActivityShowResponse.RewardInfo first = new gift.ActivityShowResponse.RewardInfo() { id = 501, describe = "Spend 100", button = gift.ActivityButton.ActivityButton_TimesUp };
            first.reward_packet.AddRange(new[] { 5, 301, 2 });
            gift.ActivityShowResponse.RewardInfo second = new gift.ActivityShowResponse.RewardInfo() { id = 502, describe = "Spend 500", button = gift.ActivityButton.ActivityButton_Receive };
            // The test expects this tier to show item 301's name and the count 10, so the packet's
            // second and third values reach the item row as id and count.
            second.reward_packet.AddRange(new[] { 5, 301, 10 });
            show.rewards.Add(first);
            show.rewards.Add(second);
            TestHost.Start(Potion, TestHost.Reply(Cmd.RechargeActivity_ActivityShow, Cmd.RechargeActivity_ActivityShowReply, show));
            Player.Program.RunFrames(1);
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            // The activity list is opened in two clicks, first the menu and then the Activity
            // button under area4.
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/Activity"), null);

            // The opening request carries no subject; the reply decides which subject is shown
            // first.
            Assert.Null(TestHost.Request<gift.ActivityShowRequest>(Cmd.RechargeActivity_ActivityShow).subject);
            Assert.True(TestHost.RunFramesUntil(() => ActivityFrame.Instance != null));
            // The tag and gift containers are expected to hold one child per subject and per tier,
            // two each here.
            Transform tags = GameObject.Find("Activity/tagPanelController/tagTran").transform;
            Transform gifts = GameObject.Find("Activity/giftPanelController/giftTran").transform;
            Assert.Equal(2, tags.childCount);
            Assert.Equal("Spend gifts", tags.GetChild(0).Find("nameLab").GetComponent<UILabel>().text);
            Assert.Equal(Vector3.one, tags.GetChild(0).Find("selectTra").localScale);
            Assert.Equal("Login gifts", tags.GetChild(1).Find("nameLab").GetComponent<UILabel>().text);
            Assert.Equal(Vector3.zero, tags.GetChild(1).Find("selectTra").localScale);
            Assert.Equal("Spend and get more", Label("Activity/briefing/contentLab"));
            Assert.Equal(2, gifts.childCount);
            Assert.Equal("Spend 100", gifts.GetChild(0).Find("titleLab").GetComponent<UILabel>().text);
            Assert.Equal(Vector3.one, gifts.GetChild(0).Find("receiveYetTra").localScale);
            Assert.Equal(Vector3.zero, gifts.GetChild(0).Find("receiveTra").localScale);
            Transform tier = gifts.GetChild(1);
            Assert.Equal("Spend 500", tier.Find("titleLab").GetComponent<UILabel>().text);
            Assert.Equal("Potion", tier.Find("item/nameLab").GetComponent<UILabel>().text);
            Assert.Equal("10", tier.Find("item/numbLab").GetComponent<UILabel>().text);
            Assert.Equal(Vector3.one, tier.Find("receiveTra").localScale);

            Player.Program.Click(tier.Find("receiveTra/receiveEvent").gameObject, null);

            // The click request carries the selected subject (type 7, id 41, taken from the first
            // subject) together with the clicked tier's id 502 rather than the first tier's 501.
            gift.ActivityButtonClickRequest click = TestHost.Request<gift.ActivityButtonClickRequest>(Cmd.RechargeActivity_ActivityButtonClick);
            Assert.Equal(7, (int)click.subject.type);
            Assert.Equal(41, click.subject.activity_id);
            Assert.Equal(502, click.reward_id);
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }
    }
}
