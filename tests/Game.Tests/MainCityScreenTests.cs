using proto.cmd;
using Seed;
using UnityEngine;
using Xunit;
using static Game.Tests.BattleTests;

namespace Game.Tests
{
    /// <summary>
    /// The main city's screens that open on their reply: equipment, dig, resource dungeons, pass;
    /// each filled from the reply and the rows, and a tap on a row.
    /// </summary>
    public class MainCityScreenTests
    {
        /// <summary>
        /// Taps the given buttons in the order listed, then waits for the view by path. For
        /// example, Dig needs the activities menu tapped before the area4/dig button exists.
        /// </summary>
        static GameObject Open(string view, params string[] buttons)
        {
            // One frame runs before any lookup, so the city's frame exists when GameObject.Find
            // looks up the first button path.
            Player.Program.RunFrames(1);
            foreach (string button in buttons)
                Tap(GameObject.Find(button).transform);
            // The test fails here if the view never appears within RunFramesUntil's wait, because
            // the reply it needs did not come or was not handled.
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find(view) != null));
            return GameObject.Find(view);
        }

        /// <summary>
        /// The frame run after the click lets the handler's effects show before the caller looks
        /// them up.
        /// </summary>
        static void Tap(Transform button)
        {
            Player.Program.Click(button.gameObject, null);
            Player.Program.RunFrames(1);
        }

        [Fact]
        public void EquipmentListsTheRolesPiecesAndATapSelectsOne()
        {
            // Three pieces are listed, and two of them share item 402 at different levels, so rows
            // are matched by position and not by item id.
            var reply = new proto.equipment.FindRoleEquipResponse() { open = true };
            reply.equips.Add(new proto.equipment.FindRoleEquipResponse.EquipInfo() { item_id = 401, strengthen_level = 25 });
            reply.equips.Add(new proto.equipment.FindRoleEquipResponse.EquipInfo() { item_id = 402, strengthen_level = 5 });
            reply.equips.Add(new proto.equipment.FindRoleEquipResponse.EquipInfo() { item_id = 402, strengthen_level = 95 });
            // Item 401 has a named text row, quality 4 and an icon. Item 402's name 901 has no
            // text row.
            TestHost.Start(Row("s_item_info", "id", 401, "name", 900, "quality", 4, "icon", "helm") + Row("s_item_info", "id", 402, "name", 901, "quality", 2) + Text(900, "Helm"),
                TestHost.Reply(Cmd.Equipment_FindRoleEquip, Cmd.Equipment_FindRoleEquipReply, reply));
            GameObject view = Open("Equipment", "MainCityFunc/menu/equip");
            // Only the strength page, which the main city opens on, is shown.
            Assert.True(view.transform.Find("strength").gameObject.activeSelf);
            Assert.False(view.transform.Find("inlay").gameObject.activeSelf);
            // Row 0 is the first equip in the reply, item 401 at level 25.
            EquipmentItem helm = EquipmentItems.Instance.EquipmentItemsList[0];
            // The quality-4 item is expected to get the box4_bg frame, and its icon comes from the
            // row's icon column.
            Assert.Equal(new[] { "Helm", "box4_bg", "helm" }, new[] { helm.NameLab.text, helm.bg.spriteName, helm.Icon.TextureName });
            // At strengthen level 25 the assertion expects two filled stars and one empty star
            // box.
            Assert.Equal(new[] { "qianghua_star", "qianghua_star", "qianghua_star_box" }, System.Array.ConvertAll(helm.starBg, s => s.spriteName));
            // Levels 91 to 100 fill all three sunfires.
            Assert.Equal(new[] { "qianghua_sunfire", "qianghua_sunfire", "qianghua_sunfire" }, System.Array.ConvertAll(EquipmentItems.Instance.EquipmentItemsList[2].starBg, s => s.spriteName));

            EquipmentItem ring = EquipmentItems.Instance.EquipmentItemsList[1];
            // OnPress with false is the release of a press, which moves the shared click highlight
            // onto the tapped row.
            ring.gameObject.SendMessage("OnPress", false);
            Assert.Equal(ring.transform.position, EquipmentItems.Instance.mClickItemEffect.transform.position);
            // All three rows fit in view, so a drag upward leaves the list where it starts.
            EquipmentItems.Instance.gameObject.SendMessage("OnDrag", new Vector2(0, 50));
            Assert.Equal(0f, EquipmentItems.Instance.transform.localPosition.y);
        }

        [Fact]
        public void EquipmentOfARoleWithoutPiecesOpensWithNoRows()
        {
            // No content rows and no equips, so the list is built from an empty reply.
            TestHost.Start("", TestHost.Reply(Cmd.Equipment_FindRoleEquip, Cmd.Equipment_FindRoleEquipReply, new proto.equipment.FindRoleEquipResponse() { open = true }));
            Open("Equipment", "MainCityFunc/menu/equip");
            // One more frame so that any fill running after the view appears has also run before
            // the check.
            Player.Program.RunFrames(1);
            Assert.Empty(EquipmentItems.Instance.EquipmentItemsList);
            AssertNoException();
        }

        [Fact]
        public void EquipmentClosedByItsButtonOpensAgainWithOneRowAPiece()
        {
            var reply = new proto.equipment.FindRoleEquipResponse() { open = true };
            reply.equips.Add(new proto.equipment.FindRoleEquipResponse.EquipInfo() { item_id = 401 });
            reply.equips.Add(new proto.equipment.FindRoleEquipResponse.EquipInfo() { item_id = 402 });
            TestHost.Start(Row("s_item_info", "id", 401) + Row("s_item_info", "id", 402),
                TestHost.Reply(Cmd.Equipment_FindRoleEquip, Cmd.Equipment_FindRoleEquipReply, reply));
            Open("Equipment", "MainCityFunc/menu/equip");
            // The close button destroys the view, so the next Open builds it afresh.
            Tap(GameObject.Find("Equipment/close").transform);
            Assert.Null(GameObject.Find("Equipment"));

            Open("Equipment", "MainCityFunc/menu/equip");
            // Two rows, not four, so the first opening's rows do not carry over into the second.
            Assert.Equal(2, EquipmentItems.Instance.EquipmentItemsList.Count);
        }

        [Fact]
        public void DigShowsItsSlotsPetsTimeAndFight()
        {
            // left_time 3725 seconds is 1 h 2 min 5 s, which shows as "01:02:05". 3725 over a
            // total of 7450 gives the 0.5 fill checked below.
            var reply = new proto.dig.FindDigResponse() { fight = 1200, left_time = 3725, total_time = 7450 };
            // Slot 0 holds pet 7 and slot 1 is locked.
            reply.slots.Add(new proto.dig.FindDigResponse.Slot() { pet_id = 7 });
            reply.slots.Add(new proto.dig.FindDigResponse.Slot() { locked = true });
            reply.pets.Add(new proto.dig.FindDigResponse.Pet() { pet_id = 8, quality = 2, fight = 250 });
            reply.pets.Add(new proto.dig.FindDigResponse.Pet() { pet_id = 7, quality = 3, fight = 300 });
            // The wabao row with id 2 gives the locked second slot its level 30 and the "Lv {0}"
            // hint text.
            TestHost.Start(Row("s_pet_info_info", "id", 7, "icon", "pet_7") + Row("s_pet_info_info", "id", 8) +
                Row("s_pet_wabao_set_info", "id", 2, "level", 30, "buttonhint", 902) + Text(902, "Lv {0}"),
                TestHost.Reply(Cmd.Dig_FindDig, Cmd.Dig_FindDigReply, reply));
            GameObject view = Open("Dig", "MainCityFunc/menu/activities", "MainCityFunc/area4/dig");
            Assert.Equal(new[] { "01:02:05", "1200" }, new[] { Dig.Instance.timeLab.text, Dig.Instance.fightLab.text });
            Assert.Equal(0.5f, Dig.Instance.timeBarSpr.fillAmount);
            // Slot 0's worker is pet 7, whose quality in the reply is 3, so its frame is box3_bg.
            Assert.Equal("box3_bg", view.transform.Find("menuTra/workButton0/workerBgSpr").GetComponent<UISprite>().spriteName);
            Assert.Equal("pet_7", Dig.Instance.WorkShowList[0].petIconSpr.TextureName);
            // A full-scale lock marks the locked slot. This UI hides parts by shrinking them to
            // zero scale.
            Assert.Equal(Vector3.one, view.transform.Find("menuTra/workButton1/lockTra").localScale);
            Assert.Equal("Lv 30", view.transform.Find("menuTra/workButton1/tipLab").GetComponent<UILabel>().text);
            Transform pets = Dig.Instance.petCol.trans;
            // Pets appear in reply order: pet0 is pet 8, which holds no slot, and pet1 is pet 7,
            // which works in slot 0.
            Assert.Equal(new[] { false, true }, new[] { pets.Find("pet0").GetComponent<DigPet>().isWork, pets.Find("pet1").GetComponent<DigPet>().isWork });
        }

        [Fact]
        public void ResourceDungeonsListTheMapsAndEnterOneAsThePveChallenge()
        {
            var reply = new pve.ResourceChallengeResponse();
            reply.maps.Add(new pve.ResourceChallengeResponse.Map() { id = 1, free_times = 2 });
            reply.maps.Add(new pve.ResourceChallengeResponse.Map() { id = 2 });
            // The player is level 30. Map 1 requires level 20 and map 2 requires 40, which decides
            // which map can be entered.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 5, level = 30 }, PveMap(10, "0", 60, 30) + Text(903, "Gold mine") +
                Row("s_resource_fuben_info", "id", 1, "name", 903, "showimages", "res_gold", "pvemap", "10", "requirdlevel", 20) +
                Row("s_resource_fuben_info", "id", 2, "pvemap", "10", "requirdlevel", 40),
                TestHost.Reply(Cmd.Pve_ResourceChallenge, Cmd.Pve_ResourceChallengeReply, reply),
                TestHost.Reply(Cmd.Pve_ResourceEnter, Cmd.Pve_GetChallengeInfoReply, new pve.ChallengeInfoResponse() { map_id = 10, single = true }));
            Open("ResourcePVE", "MainCityFunc/menu/resource");
            ResourceItem gold = ResourcePVE.Instance.Trans.Find("0").GetComponent<ResourceItem>();
            ResourceItem deep = ResourcePVE.Instance.Trans.Find("1").GetComponent<ResourceItem>();
            Assert.Equal(new[] { "Gold mine", "res_gold", "2" }, new[] { gold.Title.text, gold.Icon.TextureName, gold.FreeTimes.text });
            // Level 30 meets map 1's requirement, so its enter control is shown. Map 2's is hidden
            // and its label shows the required 40.
            Assert.Equal(Vector3.one, gold.Operation.localScale);
            Assert.Equal(Vector3.zero, deep.Operation.localScale);
            Assert.Equal("40", deep.Level.text);

            Tap(gold.buttonEvent.transform);
            // The request carries the tapped row's map id 1, not the PVE map 10.
            Assert.Equal(1, TestHost.Request<pve.ResourceEnterRequest>(Cmd.Pve_ResourceEnter).map_id);
            Assert.True(TestHost.RunFramesUntil(() => App.game.sceneMgr.State is PveSceneState));
        }

        [Fact]
        public void PassMapFromTheBattleListMarksTheCellReachedAndEntersItsPass()
        {
            var list = new proto.activities.BattleActivitiesResponse();
            list.ids.Add(3);
            // Activity 3 has function "pass". Cells 1 and 2 carry coordinates and head icons, and
            // cell 3 is a box cell.
            StartInCity(Row("s_battle_activities_info", "id", 3, "function", "pass") + Row("s_pass_info", "id", 4, "resName", "obsidian_pass01") +
                Row("s_pass_mapinfo_info", "id", 1, "coordinate", "0,0", "icon", "head_1") + Row("s_pass_mapinfo_info", "id", 2, "coordinate", "150,-40", "icon", "head_2") +
                Row("s_pass_mapinfo_info", "id", 3, "coordinate", "300,0", "box", 1),
                TestHost.Reply(Cmd.Activities_BattleActivities, Cmd.Activities_BattleActivitiesReply, list),
                TestHost.Reply(Cmd.Pass_FindCrossGate, Cmd.Pass_FindCrossGateReply, new proto.pass.FindCrossGateResponse() { cur_id = 2 }),
                TestHost.Reply(Cmd.Pass_Challenge, Cmd.Pass_ChallengeReply, new proto.pass.ChallengeResponse() { pass_id = 4 }));
            // Activity id 3 from the list reply becomes the activity3 entry of the battle list.
            Open("BattleActivity/uiPanelController/trans/activity3", "MainCityFunc/menu/activities", "MainCityFunc/area4/battle");
            Open("Pass", "BattleActivity/uiPanelController/trans/activity3/attend");
            Transform map = Pass.Instance.mapPanelCol.trans;
            // cur_id 2 marks the cell before it, cell1, as passed.
            Assert.Equal(Vector3.one, map.Find("cell1/passPassedTra").localScale);
            Assert.Equal("head_2", map.Find("cell2/headIconSpr").GetComponent<UISprite>().spriteName);
            // The coordinate string "150,-40" becomes the cell's local position, with z left at 0.
            Assert.Equal(new Vector3(150, -40, 0), map.Find("cell2").localPosition);
            // Cell 3 lies beyond the current cell, so its lock shows.
            Assert.Equal(Vector3.one, map.Find("cell3/lockTra").localScale);

            // The current pass item is the cell for cur_id 2.
            Tap(Pass.Instance.curPassItem.buttonEvent.transform);
            // The challenge request goes out with an empty body.
            Assert.NotNull(TestHost.Request<core.Empty>(Cmd.Pass_Challenge));
            Assert.True(TestHost.RunFramesUntil(() => App.game.sceneMgr.State is PassSceneState));
            // The challenge reply names pass 4, whose resName row gives the scene name loaded.
            Assert.Equal("obsidian_pass01", App.game.sceneMgr.State.sceneName);
        }
    }
}
