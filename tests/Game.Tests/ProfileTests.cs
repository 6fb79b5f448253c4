using System;
using System.Linq;
using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The profile (own and another player's), the leaderboards and the private chat, from the
    /// main city's buttons through the server stand-in's replies.
    /// </summary>
    public class ProfileTests
    {
        /// <summary>
        /// Me is the player's role id and Rival another player's. Both appear in replies and in the
        /// requests checked.
        /// </summary>
        const int Me = 5;
        const int Rival = 9;

        /// <summary>
        /// Builds one item row. The icon and level come from the arguments, the mesh name is "mesh"
        /// plus the id, and properties and values are optional comma strings.
        /// </summary>
        static string Item(int id, string icon, int level, int smalltype, string properties = "", string values = "")
        {
            return "INSERT INTO s_item_info VALUES (" + id + ", 0, 2, 0, 0, 0, 0, '" + icon + "', 'mesh" + id + "', '', 1, " + level + ", 1, " + smalltype
                + ", 0, '" + properties + "', '" + values + "', '', '', '', 0, '', '', '', '', 0, 0, 0);";
        }

        /// <summary>
        /// The content all these tests read: the six pieces of equipment of career 1 (slot types 1
        /// to 6) with their refine rows, a costume for sale, two image titles, a filtered word.
        /// </summary>
        static string Rows()
        {
            string rows = "INSERT INTO s_config_info VALUES (2, 'role_init_fashion', 'int', '0');"
                + "INSERT INTO s_multi_language VALUES (10491, '', 'Level', '', '', '');"
                + "INSERT INTO s_common_properties_info VALUES (1, 1.0, 0, 0);"
                + Item(1201, "costume", 1, 2, "1", "10")
                + "INSERT INTO s_fashion_info VALUES (1201, 1, '7,0', '2,2', '', '100,1000');"
                + "INSERT INTO s_title_info VALUES (1301, 1, 0, 0, 0, '', 0, 2, 'title_a', 0, '', '', 0);"
                + "INSERT INTO s_title_info VALUES (1302, 1, 0, 0, 0, '', 0, 2, 'title_b', 0, '', '', 0);"
                + "INSERT INTO s_filter_info VALUES (1, 'fool');";
            // One piece per slot type 1 to 6. For slot 6 that is item 1106 with icon equip6, level
            // 60 and slot type 6, plus its refine row.
            for (int slot = 1; slot <= 6; slot++)
            {
                rows += Item(1100 + slot, "equip" + slot, 10 * slot, slot)
                    + "INSERT INTO s_equip_refine_info VALUES (" + (1100 + slot) + ", 1, " + slot + ", 0, 0, 'refine', 1, 0, 0);";
            }
            return rows;
        }

        static profile.ProfileInfoResponse.EquipmentInfo Equipment()
        {
            return new profile.ProfileInfoResponse.EquipmentInfo() { head = 1101, chest = 1102, ring = 1103, shoes = 1104, necklace = 1105, weapon = 1106 };
        }

        static profile.ProfileInfoResponse Role(long roleId, string name, int level)
        {
            // Every role built here has career 1 and the same six pieces, whether it is the player
            // or the rival.
            return new profile.ProfileInfoResponse() { role_id = roleId, nickname = name, level = level, career = 1, equipment = Equipment() };
        }

        /// <summary>
        /// Starts the game as the player Me (career 1, wearing the six pieces), as the server tells
        /// it at the start.
        /// </summary>
        static void Start(params string[] replies)
        {
            TestHost.StartAs(Role(Me, "Hero", 12), Rows(), replies);
        }

        /// <summary>
        /// The profile of the rival, once the start has the player's own data.
        /// </summary>
        static void OpenRivalProfile()
        {
            Start();
            TestHost.Answer(TestHost.Reply(Cmd.Profile_ProfileInfo, Cmd.Profile_ProfileInfoReply, Role(Rival, "Rival", 30)));
            // What the ranking scene sends for a tapped podium model (the stand-in engine's
            // raycasts hit nothing, so the tap itself cannot be played).
            MsgProfile.SendProfileInfo(Rival);
            // Waiting on the name, not only on the instance, tells the rival's profile apart from
            // any earlier one.
            Assert.True(TestHost.RunFramesUntil(() => Profile.Instance != null && Profile.Instance.NickName.text == "Rival"));
        }

        static void OpenOwnProfile()
        {
            Player.Program.Click(GameObject.Find("MainCityFunc/menu/activities"), null);
            // The fashion button opens the player's own profile.
            Player.Program.Click(GameObject.Find("MainCityFunc/area4/fashion"), null);
            Assert.True(TestHost.RunFramesUntil(() => Profile.Instance != null && Profile.Instance.NickName.text == "Hero"));
        }

        static void Click(Component button)
        {
            Player.Program.Click(button.gameObject, null);
            Player.Program.RunFrames(1);
        }

        static void AssertNoException()
        {
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        [Fact]
        public void OwnProfileShowsTheReplyTheEquipmentAttributesAndBattleRecord()
        {
            profile.AttributeResponse attributes = new profile.AttributeResponse();
            attributes.list.Add(new profile.AttributeInfo() { index = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_HP, value = 500 });
            Start(TestHost.Reply(Cmd.Profile_Attribute, Cmd.Profile_AttributeReply, attributes),
                TestHost.Reply(Cmd.Profile_BattleScore, Cmd.Profile_BattleScoreReply, new profile.BattleScoreResponse() { pvp_win_times = 7 }));
            // The start's own data opens no profile; the fashion button does.
            Assert.Null(Profile.Instance);

            OpenOwnProfile();

            // The "Level" text row gives the label's prefix, followed by the reply's level 12.
            Assert.Equal("Level:12", Profile.Instance.Level.text);
            Assert.Equal("friends_userid" + Me, Profile.Instance.UserId.text);
            // Index 2 of the profile's equipment items holds the weapon 1106.
            ProfileEquipmentItem weapon = ProfileEquipment.Instance.EquipmentItems[2];
            Assert.Equal(1106, weapon.Id);
            Assert.Equal("equip6", weapon.Icon.TextureName);
            // Slot 6's level is 10 × 6 = 60.
            Assert.Equal("Lv60", weapon.Level.text);
            Assert.Equal("box2_bg", weapon.bg.spriteName);
            // The other-player controls are hidden on the player's own profile.
            Assert.Equal(Vector3.zero, Profile.Instance.Trans_OtherInformation.localScale);
            // The HP attribute of 500 from the attribute reply fills the first attribute label.
            Assert.True(TestHost.RunFramesUntil(() => ProfileAttribute.Instance.Attributes[0].AtValue.text == "500"));

            // Tab 2 is the battle record, which shows the score reply's PVP wins.
            Click(Profile.Instance.tapGroup.Items[2]);
            Assert.True(TestHost.RunFramesUntil(() => Profile.Instance.BattleScore_PVP_Wintimes.text == "7"));
            AssertNoException();
        }

        [Fact]
        public void AnotherPlayersProfileOffersFriendshipAndChat()
        {
            OpenRivalProfile();

            Assert.Equal("Level:30", Profile.Instance.Level.text);
            // On another player's profile the other-player controls show. Delete-friend is hidden,
            // so add-friend is the one offered.
            Assert.Equal(Vector3.one, Profile.Instance.Trans_OtherInformation.localScale);
            Assert.Equal(Vector3.zero, Profile.Instance.Trans_DelFriendButton.localScale);
            Click(Profile.Instance.Trans_AddFriendButton);
            Assert.Equal(Rival, TestHost.Request<proto.friends.AddFriendRequest>(Cmd.Friends_AddFriend).role_id);
            AssertNoException();
        }

        [Fact]
        public void LeaderboardShowsThePodiumAndTheRows()
        {
            ranking.RankingModelResponse board = new ranking.RankingModelResponse();
            int[] ids = { Rival, Me, 11, 12 };
            string[] names = { "Rival", "Hero", "Third", "Fourth" };
            for (int i = 0; i < ids.Length; i++)
            {
                // The values fall by 10 per place: 80, 70, 60 and 50.
                board.list.Add(new ranking.RankingModelResponse.ModelInfo() { role_id = ids[i], nickname = names[i], value = 80 - 10 * i, equipment = Equipment() });
            }
            // The leaderboard data arrives as the reply to the leave-city request the rank button
            // sends.
            Start(TestHost.Reply(Cmd.Scene_LeaveCity, Cmd.Scene_LeaveCityReply, board));

            Player.Program.Click(GameObject.Find("MainCityFunc/menu/rank"), null);
            // The wait ends once Me's podium model exists. The rival's model is then checked as
            // already present.
            Assert.True(TestHost.RunFramesUntil(() => ObjectContainer.GetPlayerObject(Me) != null));

            Assert.NotNull(ObjectContainer.GetPlayerObject(Rival));
            Assert.Equal("Rival", GameObject.Find("ActorBlood/ActorBlood" + Rival + "/name").GetComponent<UILabel>().text);
            // Only cloned rows are kept, so the template row in the list is not counted.
            RankingItem[] rows = Ranking.instance.Trans.GetComponentsInChildren<RankingItem>(true)
                .Where(r => r.name.EndsWith("(Clone)")).ToArray();
            Assert.Equal(names, rows.Select(r => r.nickNameLab.text));
            Assert.Equal(new[] { "80", "70", "60", "50" }, rows.Select(r => r.valueLab1.text));
            // The level label stays empty for the first three places and shows "4" only in the
            // fourth row.
            Assert.Equal(new[] { "", "", "", "4" }, rows.Select(r => r.level.valuelab.text));
            // The city's frame is gone while the ranking scene is up, and back after it; the
            // podium names go with the scene.
            Assert.Null(GameObject.Find("MainCityFunc"));

            Player.Program.Click(GameObject.Find("RankingUI/RankingUI_Close"), null);
            Player.Program.RunFrames(1);
            // Closing the ranking removes the podium name plates and brings back the city's frame.
            Assert.Null(GameObject.Find("ActorBlood"));
            Assert.NotNull(GameObject.Find("MainCityFunc/menu/rank"));
            Assert.NotNull(MainCityFuncFrame.Instance);
            AssertNoException();
        }

        [Fact]
        public void PrivateMessageFromTheProfileIsFilteredAndAdded()
        {
            OpenRivalProfile();

            // The chat button closes the profile and makes the rival the current private-chat
            // partner.
            Click(GameObject.Find("Profile/Trans_OtherInformation/chat").transform);
            Assert.Null(App.game.guiMgr.getFrame("Profile"));
            Assert.Equal(Rival, ChatFrame.curPrivateRoleId);
            Player.Program.TypeText(GameObject.Find("PrivateChat/input"), "you fool");
            Click(GameObject.Find("PrivateChat/submit").transform);

            // The filtered word "fool" is replaced by four asterisks, one per letter, before the
            // message is stored under the rival's id.
            Assert.Equal("you ****", ChatFrame.privateChats[Rival].Last());
            // The input box is cleared after sending.
            Assert.Equal(string.Empty, GameObject.Find("PrivateChat/input").GetComponent<UIInput>().value);
            Click(GameObject.Find("PrivateChat/close").transform);
            // Closing the private chat resets the current partner to -1.
            Assert.Equal(-1, ChatFrame.curPrivateRoleId);
            AssertNoException();
        }

        [Fact]
        public void FashionBuyIsRefusedWhenTheCoinsAreShort()
        {
            // The package-fashion reply is empty, so the costume shows only as one for sale.
            Start(TestHost.Reply(Cmd.UserInfo_FindPackageFashion, Cmd.UserInfo_FindPackageFashionReply, new proto.userinfo.FindPackageFashionResponse()));
            // 99 coins, one short of the 100 that the purchase is checked against below.
            App.game.localUserData.Coin = 99;
            OpenOwnProfile();
            // Tab 3 is the fashion list. Its costume item appears only after the reply.
            Click(Profile.Instance.tapGroup.Items[3]);
            Assert.True(TestHost.RunFramesUntil(() => Profile.Instance.GetFashionItemById(1201) != null));

            Click(Profile.Instance.GetFashionItemById(1201));
            FashionTimeItem rent = Profile.Instance.GetFashionTimeItemById(1201);
            // Selecting the costume shows its rental options.
            Assert.True(rent.gameObject.activeSelf);
            Click(rent.buybutton);
            // The dialog's second button confirms the purchase. With coins short, no buy request
            // goes out.
            Click(GameObject.Find("SelectDialog/btn2").transform);
            Assert.Null(TestHost.Request<proto.userinfo.BuyFashionRequest>(Cmd.UserInfo_BuyFashion));

            App.game.localUserData.Coin = 100;
            Click(rent.buybutton);
            Click(GameObject.Find("SelectDialog/btn2").transform);
            proto.userinfo.BuyFashionRequest buy = TestHost.Request<proto.userinfo.BuyFashionRequest>(Cmd.UserInfo_BuyFashion);
            Assert.Equal(1201, buy.fashion_id);
            // The purchase sends the costume's id with day_state 1.
            Assert.Equal(1, buy.day_state);
            AssertNoException();
        }

        [Fact]
        public void TitleEnableAndDisableSendTheTitleClicked()
        {
            title.ListResponse titles = new title.ListResponse();
            titles.list.Add(new title.ListResponse.TitleInfo() { title_id = 1301 });
            titles.list.Add(new title.ListResponse.TitleInfo() { title_id = 1302 });
            Start(TestHost.Reply(Cmd.Title_List, Cmd.Title_ListReply, titles),
                TestHost.Reply(Cmd.Title_Enable, Cmd.Title_EnableReply, new core.Empty()),
                TestHost.Reply(Cmd.Title_Disable, Cmd.Title_DisableReply, new core.Empty()));
            OpenOwnProfile();
            // Tab 4 lists the titles from the list reply. The second item is title 1302.
            Click(Profile.Instance.tapGroup.Items[4]);
            Assert.True(TestHost.RunFramesUntil(() => Profile.Instance.myTitleTra.GetComponentsInChildren<ProfileTitleItem>(true).Length == 2));
            ProfileTitleItem second = Profile.Instance.myTitleTra.GetComponentsInChildren<ProfileTitleItem>(true)[1];

            // Enabling sends the clicked title's id, and on the reply that title becomes the
            // player's title.
            Click(second.enableButtonEvent);
            Assert.Equal(1302, TestHost.Request<title.EnableRequest>(Cmd.Title_Enable).title_id);
            Assert.True(TestHost.RunFramesUntil(() => App.game.localUserData.titleId == 1302));
            // Once the title is enabled, its disable button shows.
            Assert.Equal(Vector3.one, second.disableButtonTra.localScale);

            Click(second.disableButtonTra);
            // Disabling sends an empty body, and on the reply the player's title returns to 0.
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Title_Disable));
            Assert.True(TestHost.RunFramesUntil(() => App.game.localUserData.titleId == 0));
            Assert.Equal(Vector3.one, second.enableButtonTra.localScale);
            AssertNoException();
        }
    }
}
