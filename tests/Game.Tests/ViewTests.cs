/*
 * Loads single views through resMgr without their usual frames and calls the methods their hosts
 * would call. It then runs frames and clicks their buttons through Player.Program, checking
 * labels, widths, scales and the events sent to guiMgr. Every test starts TestHost with no replies
 * and ends by checking the log for lines that begin with Warning, Error or Exception.
 */
using System.Collections.Generic;
using Seed;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The views that no frame drives, one family a test: each is built from its view file as the
    /// engine loads it, fed as its host would, and run by frames and taps on its own buttons.
    /// </summary>
    public class ViewTests
    {
        static GameObject Show(string view)
        {
            // The as cast gives null if the loaded object is not a GameObject.
            GameObject go = App.game.resMgr.Instantiate(view, false) as GameObject;
            // A tap of an earlier test may still hold the items' shared 0.3 s click cooldown.
            NGUICommonTools.sNextClickTime = 0f;
            // One frame lets the new view run its start-up before the test reads it.
            Player.Program.RunFrames(1);
            return go;
        }

        static T Part<T>(GameObject view, string path) where T : Component
        {
            // Paths are relative to the view's root, so a missing part ends in a
            // NullReferenceException here.
            return view.transform.Find(path).GetComponent<T>();
        }

        static void NoFault()
        {
            // Log lines begin with their level, so a prefix match finds any warning, error or
            // exception.
            Assert.DoesNotContain(TestHost.Logged, l => l.StartsWith("Warning") || l.StartsWith("Error") || l.StartsWith("Exception"));
        }

        [Fact]
        public void ParticlesStartAfterTheDelayThenRampDownLinearlyToNothing()
        {
            TestHost.Start();
            ParticleEmitter emitter = Show("fx_Particletime").GetComponent<ParticleEmitter>();
            // Nine frames fall inside the start delay, so nothing is emitted yet.
            Player.Program.RunFrames(9);
            Assert.False(emitter.emit);

            Player.Program.RunFrames(25);
            Assert.True(emitter.emit);
            // After 34 frames in all, emission runs at its full 40.
            Assert.Equal(40f, emitter.maxEmission);

            // The ramp starts at 1 s (delay 0.5 + 0.5) and halves the emission 0.5 s later.
            Player.Program.RunFrames(40);
            // The bands allow for the frame not landing exactly on the halfway point of the ramp.
            Assert.InRange(emitter.maxEmission, 19f, 21f);
            Assert.InRange(emitter.minEmission, 4.7f, 5.3f);

            Player.Program.RunFrames(30);
            // By 104 frames in all, the ramp has ended and both values are exactly zero.
            Assert.Equal(0f, emitter.maxEmission);
            Assert.Equal(0f, emitter.minEmission);
            NoFault();
        }

        [Fact]
        public void LoginAgreementEnablesAgreeOnlyWithBothBoxesTickedAndDownloadShowsProgress()
        {
            TestHost.Start();
            GameObject protocol = Show("Protocol");
            NGUIButtonEvent agree = Part<NGUIButtonEvent>(protocol, "AgreeButton");
            string agreed = null;
            App.game.guiMgr.RegisterEvent("Protocol_Agree", msg => agreed = "yes");
            // With neither box ticked, Agree is disabled.
            Assert.False(agree.ButtonEnable);

            Player.Program.Click(protocol.transform.Find("GameBox").gameObject, null);
            Assert.True(protocol.transform.Find("GameBox/GameCheck").gameObject.activeSelf);
            Assert.False(agree.ButtonEnable);
            // Clicking a disabled Agree must send no Protocol_Agree event.
            Player.Program.Click(agree.gameObject, null);
            Assert.Null(agreed);

            Player.Program.Click(protocol.transform.Find("PlayerBox").gameObject, null);
            // Agree turns on only once both GameBox and PlayerBox are ticked.
            Assert.True(agree.ButtonEnable);
            Player.Program.Click(agree.gameObject, null);
            Assert.Equal("yes", agreed);

            // Unticking either box disables Agree again.
            Player.Program.Click(protocol.transform.Find("GameBox").gameObject, null);
            Assert.False(agree.ButtonEnable);

            // Reading the player terms shows their text and hides the game terms.
            Player.Program.Click(protocol.transform.Find("ReadPlayer").gameObject, null);
            Assert.True(protocol.transform.Find("Info/PlayerInfo").gameObject.activeSelf);
            Assert.False(protocol.transform.Find("Info/GameInfo").gameObject.activeSelf);

            GameObject download = Show("DownLoad");
            DownLoad.Instance.AddItem(7, new Vector3(0, -60, 0), "Patch 2", 0);
            DownLoad.Instance.SetExp(7, 30, 120);
            GameObject item = download.transform.Find("list/CopyItem(Clone)").gameObject;
            Assert.Equal("Patch 2", Part<UILabel>(item, "nameLabel").text);
            Assert.Equal("30/120", Part<UILabel>(item, "expvalue").text);
            // 30 of 120 is a quarter, and the bar is checked at width 75.
            Assert.Equal(75, Part<UISprite>(item, "progressExpBar").width);
            // A new row offers stop and hides start.
            Assert.True(item.transform.Find("stop").gameObject.activeSelf);
            Assert.False(item.transform.Find("start").gameObject.activeSelf);

            string started = null;
            App.game.guiMgr.RegisterEvent("DownLoad_Start", msg => started = msg);
            DownLoad.Instance.SetButtonStatus(7, 2);
            // After SetButtonStatus(7, 2), clicking start sends the row id "7" with
            // DownLoad_Start.
            Player.Program.Click(item.transform.Find("start").gameObject, null);
            Assert.Equal("7", started);
            NoFault();
        }

        [Fact]
        public void HelpersScaleInPutTipsOnOneDepthAndReportTheCameraRoam()
        {
            TestHost.Start();
            GameObject effect = Show("RechargeEffect");
            RechargeEffect.Instance.Val = "600";
            // The effect starts at zero scale and reaches full size within 30 frames.
            Assert.Equal(Vector3.zero, effect.transform.localScale);
            Player.Program.RunFrames(30);
            Assert.Equal(Vector3.one, effect.transform.localScale);
            Assert.Equal("600", Part<UILabel>(effect, "val").text);

            GameObject tips = Show("SamsaraTowerTips");
            // The tip's widgets are put on depth 20.
            Assert.Equal(20, Part<UISprite>(tips, "widgets").depth);

            GameObject roam = Show("RoamCameraObj");
            // A short move whose oncomplete callback, OnCompleteRoamPos, is checked through the
            // log line it writes.
            iTween.MoveTo(roam, iTween.Hash("position", new Vector3(0, 5, 0), "time", 0.1f, "oncomplete", "OnCompleteRoamPos"));
            Player.Program.RunFrames(10);
            Assert.Contains("Log: camera roam position complete", TestHost.Logged);
            NoFault();
        }

        [Fact]
        public void BattleViewsFloatTheDamageAndOpenTheSkillLock()
        {
            TestHost.Start();
            GameObject damage = Show("Damage");
            damage.GetComponent<Damage>().Init(2, "375");
            Mesh mesh = damage.GetComponent<MeshFilter>().mesh;
            // "375" has three digits, each drawn with four vertices and six triangle indices,
            // giving 12 and 18.
            Assert.Equal(12, mesh.vertices.Length);
            Assert.Equal(18, mesh.triangles.Length);
            Assert.Equal(new Vector2(0.7f, 0.5f), mesh.uv[4]);
            Assert.Equal(new Vector3(0.3f, 0.3f, 0.3f), damage.transform.localScale);
            Player.Program.RunFrames(30);
            Assert.True(damage != null);
            Player.Program.RunFrames(10);
            // The number removes itself between frame 30 and frame 40; Unity's == null is true for
            // a destroyed object.
            Assert.True(damage == null);

            GameObject revive = Show("PvPRevive");
            // Setting CanRevive to false hides the revive button and shows the failure mark.
            Revive.Instance.CanRevive = false;
            Assert.False(Revive.Instance.CanRevive);
            Assert.Equal(Vector3.zero, revive.transform.Find("ButtonRevive").localScale);
            Assert.Equal(Vector3.one, revive.transform.Find("Failed").localScale);

            GameObject skill = Show("EffectOpenSkillLock");
            bool ended = false;
            EffectOpenSkillLock.Instance.destoryEffectOpen = () => ended = true;
            EffectOpenSkillLock.Instance.SetIcon("skill_3");
            EffectOpenSkillLock.Instance.Play();
            // Play first shows the icon's "_cool" sprite and the unlock effect.
            Assert.Equal("skill_3_cool", Part<UISprite>(skill, "icon").spriteName);
            Assert.True(skill.transform.Find("openLockEffect").gameObject.activeSelf);
            Player.Program.RunFrames(2);
            // Two frames later the plain icon is back and LockAin is gone.
            Assert.Equal("skill_3", Part<UISprite>(skill, "icon").spriteName);
            Assert.Null(skill.transform.Find("LockAin"));
            Assert.False(ended);
            Player.Program.RunFrames(90);
            // The end callback runs only after 92 frames in all, not after the first two.
            Assert.True(ended);
            NoFault();
        }

        [Fact]
        public void EquipmentDevourColumnScrollsByDrag()
        {
            TestHost.Start();
            GameObject devour = Show("EquipmentDevour");
            UIPanelController tags = EquipmentDevour.Instance.equTagPanelCol;
            // With bottom at 300, a drag of 120 stays within range, so the column moves by exactly
            // the drag.
            tags.bottom = 300;
            devour.transform.Find("equTagPanelCol/trans/tag").gameObject.SendMessage("OnDrag", new Vector2(0, 120));
            Assert.Equal(120f, tags.trans.localPosition.y);
            NoFault();
        }

        [Fact]
        public void PassWinShowsItsCloseLaterAndPassShopItsGoods()
        {
            TestHost.Start();
            GameObject win = Show("PassWin");
            PassWin.Instance.SetInfo(new PassUIInfo.Soldier { name = "Ann", level = "12", hp = 0.5f },
                new List<PassUIInfo.Soldier> { new PassUIInfo.Soldier { level = "8" } });
            // One pet is passed, so only the first slot is active.
            Assert.True(PassWin.Instance.minePets[0].gameObject.activeSelf);
            Assert.False(PassWin.Instance.minePets[1].gameObject.activeSelf);
            Assert.Equal(Vector3.zero, PassWin.Instance.closeButtonTra.localScale);
            Player.Program.RunFrames(101);
            // The close button stays hidden at first and appears by frame 101.
            Assert.Equal(Vector3.one, PassWin.Instance.closeButtonTra.localScale);

            Show("PassShop");
            List<PassUIInfo.Item> goods = new List<PassUIInfo.Item>();
            for (int i = 0; i < 6; i++)
                goods.Add(new PassUIInfo.Item { name = "Good " + i, price = 10 * i, canBuy = i < 3 });
            PassShop.Instance.SetItem(goods);
            // Goods 0 to 2 can be bought. Good 5 costs 10 × 5 = 50 and shows the can't-buy mark.
            Assert.Equal("50", PassShop.Instance.item[5].priceLab.text);
            Assert.Equal(Vector3.one, PassShop.Instance.item[5].cantBuyTra.localScale);
            NoFault();
        }

        [Fact]
        public void SamsaraReportSendsTheTappedRewardWithItsState()
        {
            TestHost.Start();
            Show("SamsaraReport");
            SamsaraReport.Instance.AddReward(5, "10", "x3", "reward_icon", 2);
            SamsaraReport.Instance.SetState(5, 1);
            string taken = null;
            App.game.guiMgr.RegisterEvent("SamsaraReport_OnClick", msg => taken = msg);
            Player.Program.Click(SamsaraReport.Instance.transform.GetChild(1).gameObject, null);
            // Clicking the view's second child sends the id and state set above, joined as "5,1".
            Assert.Equal("5,1", taken);
            NoFault();
        }

        [Fact]
        public void PvpReportFadesInTheRowsAndRoomListPagesByDragAndArrow()
        {
            TestHost.Start();
            GameObject report = Show("PVPReport");
            PVPReport.Instance.IsWin(false);
            PVPReport.Instance.PrivateReward = "+30";
            // A loss hides the win title.
            Assert.Equal(Vector3.zero, report.transform.Find("TitleWin").localScale);
            Assert.Equal("+30", Part<UILabel>(report, "Reward/label").text);

            PVPReportTeam team = PVPReport.Instance.pvpteams[0];
            team.SetWinState(2);
            team.AddUser(1, "Ann", 5, 2, "league_1", 1200, 15, true);
            team.AddUser(2, "Bob", 3, 4, "league_2", 900, -10, false, true);
            // Kills of 5 + 3 = 8 and deaths of 2 + 4 = 6 are summed over the two rows.
            Assert.Equal("8", team.totalkillnum.text);
            Assert.Equal("6", team.totalkillednum.text);
            Transform bob = team.transform.GetChild(team.transform.childCount - 1);
            Assert.Equal("10", bob.Find("cups/new").GetComponent<UILabel>().text);
            // Bob's cup change of -10 is shown as "10" in red.
            Assert.Equal(new Color(1, 0, 0, 1), bob.Find("cups/new").GetComponent<UILabel>().color);
            // New rows start fully transparent and fade in.
            Assert.Equal(0f, bob.GetComponent<UIPanel>().alpha);

            // Bob's row starts 0.45 s in and is half shown a second later, when the outcome icon pops.
            Player.Program.RunFrames(60);
            Assert.Equal(Vector3.zero, team.winIcon.transform.localScale);
            Player.Program.RunFrames(20);
            Assert.Equal("fail_icon", team.winIcon.spriteName);
            // The fail icon pops in by scaling up from zero.
            Assert.NotEqual(Vector3.zero, team.winIcon.transform.localScale);
            Player.Program.RunFrames(50);
            Assert.Equal(Vector3.one, team.winIcon.transform.localScale);
            Assert.Equal(1f, bob.GetComponent<UIPanel>().alpha);

            GameObject rooms = Show("RoomList");
            RoomListController page = RoomListController.Instance;
            string chosen = null;
            page.clickRoomItem = id => chosen = id;
            page.CreateGroup();
            page.CreateGroup();
            // Two groups give two pages.
            Assert.Equal("1/2", page.pageNum.text);
            RoomItemController room = page.RoomList[0][0];
            room.RoomId = "1001";
            room.MaxPeople = 4;
            room.CurrentPeople = 2;
            Assert.Equal("(2/4)", room.people.text);
            // The first page's second slot stays at zero scale.
            Assert.Equal(Vector3.zero, page.RoomList[0][1].transform.localScale);
            Player.Program.Click(room.gameObject, null);
            Assert.Equal("1001", chosen);

            room.gameObject.SendMessage("OnDrag", new Vector2(-40, 0));
            // A leftward drag of 40 turns to the next page, with state 1 while it slides and the
            // right arrow hidden on the last page.
            Assert.Equal("2/2", page.pageNum.text);
            Assert.Equal(1, page.State);
            Assert.Equal(Vector3.zero, page.RightButton.localScale);
            Player.Program.RunFrames(55);
            Assert.Equal(0, page.State);
            // After 55 frames the slide has ended, with the pages moved left by one page width,
            // 800.
            Assert.Equal(-800f, room.gameObject.transform.parent.parent.localPosition.x);
            Player.Program.Click(page.LeftButton.gameObject, null);
            // The left arrow goes back a page.
            Assert.Equal("1/2", page.pageNum.text);
            NoFault();
        }

        [Fact]
        public void PartnerViewShowsItsRows()
        {
            TestHost.Start();
            Show("ProtectPartner");
            ProtectPartner.Instance.UpdatePartner(1, "partner_2", "bg_2", "Kai", "star", 2, 10, 0);
            PartnerItem kai = ProtectPartner.Instance.PartnerObjsController.items[1];
            Assert.Equal("Kai", kai.nameLab.text);
            // Row 1 is set with two stars, so its third star stays inactive.
            Assert.False(kai.stars[2].gameObject.activeSelf);
            ProtectPartner.Instance.prop.SetLevel(30, 60);
            // Level 30 of 60 fills half the bar, width 100.
            Assert.Equal(100, ProtectPartner.Instance.prop.progressLvlBar.width);
            ProtectPartner.Instance.prop.SetPower(0, 60);
            // A power of zero disables the power bar.
            Assert.False(ProtectPartner.Instance.prop.progressPowerBar.enabled);
            NoFault();
        }
    }
}
