using System.Collections.Generic;
using System.Linq;
using proto.cmd;
using proto.pet;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The pet window from the main city's pet button: its tabs, equipment synthesis, promotion,
    /// evolution and the skill windows.
    /// </summary>
    public class PetTests
    {
        // Fox (8101, two qualities) and Owl (8102); their scrolls 81201, 81202; the promotion stone
        // 81301 (10 diamonds each); the equipment piece Claw 81401, upgraded to Claw+ 81402 with four
        // more Claws and 500 coins; two defend pages, the second from level 30.
        const string Rows =
            "INSERT INTO s_config_info VALUES (8101, 'guide_pet_init', 'int', '1');" +
            "INSERT INTO s_config_info VALUES (8102, 'pet_defend_see', 'int', '1');" +
            "INSERT INTO s_config_info VALUES (8103, 'open_pet_defend_lv', 'int', '20');" +
            "INSERT INTO s_multi_language VALUES (810101, 'pet_fox', 'Fox', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810102, 'pet_fox2', 'Great Fox', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810103, 'pet_owl', 'Owl', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810104, 'pet_lot_common', 'Common pets', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810105, 'item_claw', 'Claw', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810106, 'item_claw2', 'Claw+', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810107, 'prop_attack', 'Attack', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810108, 'defend_page_1', 'Guard', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810109, 'defend_page_2', 'Ward', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810110, 'level_open_lock', 'Opens at level {0}', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810111, 'hint_no_enough_res_compound', 'Not enough pieces', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810112, 'hint_noenough_money', 'Not enough coins', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810113, 'hint_compound_success', '{0} made', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810114, 'hint_pet_promote_success', 'Promoted', '', '', '');" +
            "INSERT INTO s_multi_language VALUES (810115, 'hint_noenough_resource', 'Not enough stones', '', '', '');" +
            "INSERT INTO s_pet_info_info VALUES (8101, 8101, 0, 1, 810104, 'fox', 1, 1, 'fox_icon', 0, 81201, 10, '', '', 1, 0, 0, '');" +
            "INSERT INTO s_pet_info_info VALUES (8102, 8102, 0, 1, 810104, 'owl', 1, 1, 'owl_icon', 0, 81202, 10, '', '', 1, 0, 0, '');" +
            "INSERT INTO s_pet_evolution_info VALUES (810101, 8101, 1, 810101, 'fox1', 'kuang1', '', '', '', '', 0, '', '', 0);" +
            "INSERT INTO s_pet_evolution_info VALUES (810102, 8101, 2, 810102, 'fox2', 'kuang2', '', '1', '81301', '3', 1, '', '', 0);" +
            "INSERT INTO s_pet_evolution_info VALUES (810103, 8102, 1, 810103, 'owl1', 'kuang1', '', '', '', '', 0, '', '', 0);" +
            "INSERT INTO s_pet_step_info VALUES (8101, 2, 20, 81301, 8);" +
            "INSERT INTO s_material_info VALUES (8101, 81301, 10);" +
            "INSERT INTO s_item_info VALUES (81301, 0, 2, 0, 0, 0, 0, 'stone', '', '', 0, 0, 3, 0, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);" +
            "INSERT INTO s_item_info VALUES (81202, 0, 2, 0, 0, 0, 0, 'owl_scroll', '', '', 0, 0, 5, 0, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);" +
            "INSERT INTO s_item_info VALUES (81401, 810105, 1, 1, 0, 0, 0, 'claw', '', '', 0, 0, 2, 0, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);" +
            "INSERT INTO s_item_info VALUES (81402, 810106, 2, 2, 0, 0, 0, 'claw2', '', '', 0, 0, 2, 0, 0, '', '', '', '', '', 0, '', '', '', '', 0, 0, 0);" +
            "INSERT INTO s_pet_compound_info VALUES (8101, 81401, 81402, 4, 2, 1, 0, 500);" +
            "INSERT INTO s_common_properties_info VALUES (81, 1, 810107, 0);" +
            "INSERT INTO s_pos_open_info VALUES (8101, 1, 810108, 1, '', '', '');" +
            "INSERT INTO s_pos_open_info VALUES (8102, 2, 810109, 30, '', '', '');";

        /// <summary>
        /// Builds a pet-info reply with one pet, Fox, at quality 1 and rank 1 with a 25% promote
        /// rate. Fox wears Claw 81401 in slot 0 and its other three slots are empty. The player
        /// holds the given number of 81301 stones.
        /// </summary>
        static FindPetInfoResponse Pets(int stones)
        {
            FindPetInfoResponse pets = new FindPetInfoResponse() { promote_vip = 3 };
            PetMsg fox = new PetMsg() { pet_id = 8101, quality = 1, rank = 1, level = 0, combat = 1200, fight = 1, promote_success_rate = 25 };
            fox.equip_ids.AddRange(new int[] { 81401, 0, 0, 0 });
            pets.pets.Add(fox);
            pets.items.Add(new PetItemMsg() { item_id = 81301, num = stones });
            return pets;
        }

        /// <summary>
        /// Starts the game with the player at that level, taps the pet button and, once the pets
        /// came, the pet tab.
        /// </summary>
        static void OpenPetWindow(int level, int stones, params string[] replies)
        {
            // The pet-info reply is queued first and the test's own replies follow it in the order
            // given.
            TestHost.StartAs(new profile.ProfileInfoResponse() { role_id = 1, level = level, vip_level = 3 }, Rows,
                new[] { TestHost.Reply(Cmd.Pet_FindPetInfo, Cmd.Pet_FindPetInfoReply, Pets(stones)) }.Concat(replies).ToArray());

            Player.Program.Click(GameObject.Find("MainCityFunc/menu/pet"), null);

            // The pet window's first request asks with pet_id 0.
            Assert.Equal(0, TestHost.Request<FindPetInfoRequest>(Cmd.Pet_FindPetInfo).pet_id);
            // Without the pet guide done, the window opens on the summon tab.
            Assert.True(TestHost.RunFramesUntil(() => GameObject.Find("tapPet/activeTran") != null
                && Shown("tapPetOpenTreasure/activeTran") && !Shown("tapPet/activeTran")));
            // The pet tab is tapped only after the summon tab has been seen active, so the switch
            // starts from a built window.
            Player.Program.Click(GameObject.Find("tapPet/button"), null);
            Player.Program.RunFrames(1);
        }

        static string Text(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// A part counts as shown only at full scale, because this UI hides parts by scaling them
        /// to zero.
        /// </summary>
        static bool Shown(string path)
        {
            return GameObject.Find(path).transform.localScale == Vector3.one;
        }

        /// <summary>
        /// Waits for the tips view to hold a label with exactly that text. It returns false if the
        /// wait runs out.
        /// </summary>
        static bool TipShown(string text)
        {
            return TestHost.RunFramesUntil(() => GameObject.Find("ObtainTips") != null
                && GameObject.Find("ObtainTips").GetComponentsInChildren<UILabel>().Any(l => l.text == text));
        }

        /// <summary>
        /// An exception thrown in the game's update is logged with this phrase, so its absence
        /// means no step threw.
        /// </summary>
        static void NoException()
        {
            Assert.DoesNotContain(TestHost.Logged, l => l.Contains("App update exception"));
        }

        [Fact]
        public void PetButtonShowsThePetsAndTheTabsSwitch()
        {
            // Level 25 is above the defend tab's opening level of 20, and no stones are given.
            OpenPetWindow(25, 0);

            Assert.NotNull(PetFrame.Instance);
            Assert.Equal("Fox", Text("petItemsControl/petItem(Clone)0/petName"));
            Assert.Equal("1200", Text("petItemsControl/petItem(Clone)0/combat"));
            Assert.Equal("Fox", Text("Pet/petInfo/petTran/namelabel"));
            Assert.Equal("1", Text("Pet/petInfo/petTran/ranklabel"));
            Assert.Equal("fox_icon", GameObject.Find("petFightItemsControl/petItem(Clone)0/Icon").GetComponent<DynamicTexture>().TextureName);

            // The bag tab: every pet by its summon type; Fox is owned, Owl has 3 of its 10 scrolls.
            BagMgr.Instance.AddItem(81202, 3, true);
            Player.Program.Click(GameObject.Find("tapPetBag/button"), null);
            // Two frames are run because the bag tab builds its items after the frame switch.
            Player.Program.RunFrames(2);
            // Tabs replace one another, so opening the bag destroys the pet frame.
            Assert.Null(PetFrame.Instance);
            Assert.Equal("Common pets", Text("PetBagType0/title"));
            Assert.Equal("Owl", Text("PetBagItem1/petName"));
            Assert.True(Shown("PetBagItem0/hasTran"));
            // Three owned scrolls against the pet row's count of 10 give "3/10".
            Assert.Equal("3/10", Text("PetBagItem1/progressTran/percentNumLab"));

            Player.Program.Click(GameObject.Find("tapPetDegrade/button"), null);
            Assert.Null(PetBagFrame.Instance);
            Assert.NotNull(PetDegradeFrame.Instance);

            // Back to the pets; the window's close button closes it.
            Player.Program.Click(GameObject.Find("tapPet/button"), null);
            Assert.Null(PetDegradeFrame.Instance);
            Assert.NotNull(PetFrame.Instance);
            // The close button shuts the whole tab window, not only the current tab.
            Player.Program.Click(GameObject.Find("WinTap/close"), null);
            Player.Program.RunFrames(1);
            Assert.Null(PetTapFrame.Instance);
            Assert.Null(GameObject.Find("Pet"));
            NoException();
        }

        [Fact]
        public void DefendTabOpensAtItsLevel()
        {
            // Level 19 is one below open_pet_defend_lv, so the defend tab stays locked.
            OpenPetWindow(19, 0);
            Assert.Equal("Opens at level 20", Text("tapPetDefend/lockTran/lockLab"));
            Player.Program.Click(GameObject.Find("tapPetDefend/button"), null);
            // The tap is refused: the defend frame is never built and the pet frame stays.
            Player.Program.RunFrames(1);
            Assert.Null(PetDefendFrame.Instance);
            Assert.NotNull(PetFrame.Instance);

            // This restarts the game at level 20, the opening level itself.
            OpenPetWindow(20, 0);
            Player.Program.Click(GameObject.Find("tapPetDefend/button"), null);
            Player.Program.RunFrames(2);
            Assert.NotNull(PetDefendFrame.Instance);
            Assert.Null(PetFrame.Instance);
            Assert.Equal("Guard", Text("item_0/NameLab"));
            Assert.Equal("Ward", Text("item_1/NameLab"));
            Assert.False(Shown("item_0/lockTran"));
            // At level 20 the second page, which opens from level 30, still shows its lock.
            Assert.True(Shown("item_1/lockTran"));
            NoException();
        }

        [Fact]
        public void SynthesisUpgradesTheWornPieceAndRefusesEmptySlotsOrShortCoins()
        {
            // The synthesis reply is empty. The client then applies the upgrade from what it sent.
            OpenPetWindow(25, 0, TestHost.Reply(Cmd.Pet_SynthetizeEquip, Cmd.Pet_SynthetizeEquipReply, new core.Empty()));
            // Five Claws are in the bag, more than the four needed, and the coins are one short of
            // 500.
            BagMgr.Instance.AddItem(81401, 5, true);
            App.game.localUserData.Coin = 499;
            Player.Program.Click(GameObject.Find("tapPetEquipSynthesise/button"), null);
            Player.Program.RunFrames(2);
            // The worn tab lists the pieces that pets have equipped.
            Player.Program.Click(GameObject.Find("PetEquipSynthesise/wearTab"), null);

            // Fox's Claw is the piece to upgrade: the cost shows; with the other slots empty it is refused.
            Assert.Equal("Claw", Text("synthResItem0/nameLab"));
            Assert.Equal("Fox", Text("synthResItem0/ownTran/ownNameLab"));
            Player.Program.Click(GameObject.Find("synthResItem0"), null);
            Assert.Equal("500", Text("synthTran/costCoinlabel"));
            // No material slot is filled yet, so the tap stops with the pieces tip.
            Player.Program.Click(GameObject.Find("synthTran/synth"), null);
            Assert.True(TipShown("Not enough pieces"));

            // Four Claws from the bag fill the slots; 499 coins are short of 500.
            Player.Program.Click(GameObject.Find("synthTran/pick"), null);
            Player.Program.Click(GameObject.Find("synthTran/synth"), null);
            Assert.True(TipShown("Not enough coins"));
            // Neither refusal sent a request.
            Assert.Null(TestHost.Request<SynthetizeEquipRequest>(Cmd.Pet_SynthetizeEquip));

            App.game.localUserData.Coin = 500;
            Player.Program.Click(GameObject.Find("synthTran/synth"), null);
            SynthetizeEquipRequest request = TestHost.Request<SynthetizeEquipRequest>(Cmd.Pet_SynthetizeEquip);
            Assert.Equal(81401, request.equip_id);
            Assert.Equal(8101, request.pet_id);
            // The four material ids are the Claws picked from the bag, and the equip id is the
            // worn Claw being upgraded.
            Assert.Equal(new List<int> { 81401, 81401, 81401, 81401 }, request.material_ids);
            Assert.True(TipShown("Claw+ made"));
            // After the reply, Fox's slot 0 holds Claw+ instead of Claw.
            Assert.Equal(81402, PetMgr.Instance.GetPetById(8101).equipIds[0]);
            Assert.Equal("Claw+", Text("synthResItem0/nameLab"));
            NoException();
        }

        [Fact]
        public void PromoteFromTheCultureWithEnoughStones()
        {
            PromoteResponse promoted = new PromoteResponse() { success = true };
            promoted.items.Add(new PetItemMsg() { item_id = 81301, num = 1 });
            // Nine stones are given against the eight the step row asks for rank 2, so no diamonds
            // are needed.
            OpenPetWindow(25, 9, TestHost.Reply(Cmd.Pet_Promote, Cmd.Pet_PromoteReply, promoted));
            Player.Program.Click(GameObject.Find("Pet/petInfo/cultureBtnTran"), null);
            Assert.Equal("9/8", Text("PromoteBtn/promoteCostNumLab"));
            Player.Program.Click(GameObject.Find("PromoteBtn"), null);
            Player.Program.RunFrames(1);
            Assert.Equal("25%", Text("PetPromote/successRateLab"));
            Assert.Equal("9/8", Text("PetPromote/CostNumLab"));

            Player.Program.Click(GameObject.Find("PetPromote/promote"), null);

            // Stones cover the cost, so the request does not use diamonds.
            Assert.False(TestHost.Request<PromoteRequest>(Cmd.Pet_Promote).use_diamond);
            Assert.True(TipShown("Promoted"));
            // The promote window closes after a successful reply.
            Assert.Null(PetPromoteFrame.Instance);
            // The successful reply raises Fox from rank 1 to 2, and the pet list shows the new
            // rank.
            Assert.Equal(2, PetMgr.Instance.GetPetById(8101).rank);
            Assert.Equal("2", Text("petItemsControl/petItem(Clone)0/rank"));
            NoException();
        }

        [Fact]
        public void PromoteShortOfStonesTakesDiamondsOnlyWhenChecked()
        {
            // Two stones leave the player 6 short of 8. The queued reply is a failure.
            OpenPetWindow(25, 2, TestHost.Reply(Cmd.Pet_Promote, Cmd.Pet_PromoteReply, new PromoteResponse() { success = false }));
            // Exactly the 60 diamonds the shortfall costs.
            App.game.localUserData.Diaminds_Blue = 60;
            Player.Program.Click(GameObject.Find("Pet/petInfo/cultureBtnTran"), null);
            Player.Program.Click(GameObject.Find("PromoteBtn"), null);
            Player.Program.RunFrames(1);
            // 6 stones short at 10 diamonds each.
            Assert.Equal("60", Text("PetPromote/useCoinTran/Coin"));

            // With the diamond box unchecked, the shortfall is refused and no request is sent.
            Player.Program.Click(GameObject.Find("PetPromote/promote"), null);
            Assert.True(TipShown("Not enough stones"));
            Assert.Null(TestHost.Request<PromoteRequest>(Cmd.Pet_Promote));

            Player.Program.Click(GameObject.Find("PetPromote/useCoinTran/CheckUseCoin"), null);
            // With diamonds checked, the shortfall counts as covered, so the cost reads 8/8.
            Assert.Equal("8/8", Text("PetPromote/CostNumLab"));
            Player.Program.Click(GameObject.Find("PetPromote/promote"), null);

            Assert.True(TestHost.Request<PromoteRequest>(Cmd.Pet_Promote).use_diamond);
            // After the failed reply the shown rate is expected to move from 25% to 26% while the
            // rank stays 1.
            Assert.True(TestHost.RunFramesUntil(() => Text("PetPromote/successRateLab") == "26%"));
            Assert.Equal(1, PetMgr.Instance.GetPetById(8101).rank);
            NoException();
        }

        [Fact]
        public void EvolutionReplyShowsWhatWasGained()
        {
            EvolutionResponse evolved = new EvolutionResponse() { pet_id = 8101 };
            evolved.props.Add(new PetPropMsg() { type = 81, value = 300, add = 45 });
            // Three stones meet the quality-2 evolution row's need of 3 of item 81301.
            OpenPetWindow(25, 3, TestHost.Reply(Cmd.Pet_Evolution, Cmd.Pet_EvolutionReply, evolved));
            Player.Program.Click(GameObject.Find("Pet/petInfo/evolutionBtnTran"), null);
            // The next name comes from the quality-2 evolution row's text, "Great Fox".
            Assert.Equal("Great Fox", Text("CanEvolutionTran/NextName"));
            Assert.Equal("3/3", Text("CanEvolutionTran/resTran/resNum"));

            Player.Program.Click(GameObject.Find("CanEvolutionTran/evolve"), null);

            Assert.Equal(8101, TestHost.Request<EvolutionRequest>(Cmd.Pet_Evolution).pet_id);
            Assert.True(TestHost.RunFramesUntil(() => PetEvolutionSuccessFrame.Instance != null));
            // Property type 81 maps through the common-properties row to "Attack". The gain of 45
            // follows the value 300 inside label colour markup.
            Assert.Equal("Attack:300[4eff00]+45[-]", Text("PetEvolutionSuccess/prop"));
            // The reply raises Fox from quality 1 to 2, and the list takes the new name.
            Assert.Equal(2, PetMgr.Instance.GetPetById(8101).quality);
            Assert.Equal("Great Fox", Text("petItemsControl/petItem(Clone)0/petName"));
            Assert.True(Shown("TopEvolutionTran"));
            NoException();
        }

        [Fact]
        public void SkillWindowsOpenFromThePetPage()
        {
            OpenPetWindow(25, 0);
            // A locked skill slot opens the skill-open window, while an unlocked one opens the
            // skill-up window below.
            Player.Program.Click(GameObject.Find("petOwnSkillItemsControl/skill0/lock0"), null);
            Player.Program.RunFrames(1);
            Assert.NotNull(PetSkillOpenFrame.Instance);
            Player.Program.Click(GameObject.Find("PetSkillOpen/close"), null);
            Assert.Null(PetSkillOpenFrame.Instance);

            Player.Program.Click(GameObject.Find("petOwnSkillItemsControl/skill1"), null);
            Player.Program.RunFrames(1);
            Assert.NotNull(PetSkillUpFrame.Instance);
            Player.Program.Click(GameObject.Find("PetSkillUp/close"), null);
            Assert.Null(PetSkillUpFrame.Instance);
            NoException();
        }
    }
}
