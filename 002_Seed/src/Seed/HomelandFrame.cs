/*
 * Controls the homeland garden window. SetHomeInfo loads the shown home's owner and level and one
 * landinfo per unlocked plot into landinfolist. Click handlers turn plot, tab and button clicks
 * into server requests. The reply paths OperateSuccess, SetLandInfo and HomeLevelUpdate update
 * entries and plot pictures on the Homeland view. A seed picked from the bag is held in
 * SelectSeedID and highlighted on every empty plot until planted, used up or cleared. Update
 * refreshes growing plots once per second so their pictures follow the growth stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    class HomelandFrame : GUIFrame
    {
        public static HomelandFrame Instance = null;

        public static void Register(bool isShow = false)
        {
            App.game.guiMgr.RegisterFrame<HomelandFrame>("Homeland");
        }

        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Homeland", false);
        }

        public override void RegisterEvents()
        {
            Instance = this;
            App.game.guiMgr.RegisterEvent("Homeland_Op", Homeland_Op);
            App.game.guiMgr.RegisterEvent("Homeland_tip", Homeland_tip);
            App.game.guiMgr.RegisterEvent("Homeland_land", Homeland_land);
            App.game.guiMgr.RegisterEvent("Homeland_showfriend", Homeland_showfriend);
            App.game.guiMgr.RegisterEvent("Homeland_search", Homeland_search);
            App.game.guiMgr.RegisterEvent("Homeland_closefriend", Homeland_closefriend);
            App.game.guiMgr.RegisterEvent("Homeland_Friend", Homeland_Friend);
            App.game.guiMgr.RegisterEvent("Homeland_Family", Homeland_Family);

            App.game.guiMgr.RegisterEvent("Homeland_Other", Homeland_Other);
            App.game.guiMgr.RegisterEvent("Homeland_refresh", Homeland_refresh);
            App.game.guiMgr.RegisterEvent("Homeland_player", Homeland_player);
            App.game.guiMgr.RegisterEvent("Homeland_myhome", Homeland_myhome);
            App.game.guiMgr.RegisterEvent("Homeland_bag", Homeland_bag);
            App.game.guiMgr.RegisterEvent("Homeland_close", Homeland_close);
            App.game.guiMgr.RegisterEvent("Homeland_shop", Homeland_shop);
            App.game.guiMgr.RegisterEvent("Homeland_tree", Homeland_tree);
            App.game.guiMgr.RegisterEvent("Homeland_cancel", Homeland_cancel);
            // The manager's close action shares Homeland_close with the close button, so both
            // clear the selection and unregister the frame.
            App.game.guiMgr.RegisterCloseEvent("Homeland", Homeland_close);

            // The friend panel starts hidden; Homeland.Instance must already exist when events are
            // registered.
            Homeland.Instance.CloseFriend();
        }

        public override void UnRegisteEvents()
        {
            Instance = null;
            App.game.guiMgr.UnRegisterEvent("Homeland_Op");
            App.game.guiMgr.UnRegisterEvent("Homeland_tip");
            App.game.guiMgr.UnRegisterEvent("Homeland_land");
            App.game.guiMgr.UnRegisterEvent("Homeland_showfriend");
            App.game.guiMgr.UnRegisterEvent("Homeland_search");
            App.game.guiMgr.UnRegisterEvent("Homeland_closefriend");
            App.game.guiMgr.UnRegisterEvent("Homeland_Friend");
            App.game.guiMgr.UnRegisterEvent("Homeland_Family");

            App.game.guiMgr.UnRegisterEvent("Homeland_Other");
            App.game.guiMgr.UnRegisterEvent("Homeland_refresh");
            App.game.guiMgr.UnRegisterEvent("Homeland_player");
            App.game.guiMgr.UnRegisterEvent("Homeland_myhome");
            App.game.guiMgr.UnRegisterEvent("Homeland_bag");
            App.game.guiMgr.UnRegisterEvent("Homeland_close");
            App.game.guiMgr.UnRegisterEvent("Homeland_shop");
            App.game.guiMgr.UnRegisterEvent("Homeland_tree");
            App.game.guiMgr.UnRegisterEvent("Homeland_cancel");
            App.game.guiMgr.UnRegisterCloseEvent("Homeland");
        }

        public override void Start()
        {
            base.Start();

            {
                // Sets the scroll view's clip size to twice the top-left anchor's offset and keeps
                // the clip centre. An anchor at (-400, 300) gives a clip 800 wide and 600 high; x
                // is negated because a left anchor lies at negative x.
                Vector4 clipRange = Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange;
                float x = Homeland.Instance.AncorLefTop.transform.localPosition.x * -2;
                float y = Homeland.Instance.AncorLefTop.transform.localPosition.y * 2;
                Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange = new Vector4(clipRange.x, clipRange.y, x, y);
                Debuger.LogError("Homeland.Instance.AncorLefTop.transform.localPosition.x=" + Homeland.Instance.AncorLefTop.transform.localPosition.x.ToString());
                Debuger.LogError("Homeland.Instance.AncorLefTop.transform.localPosition.y=" + Homeland.Instance.AncorLefTop.transform.localPosition.y.ToString());
            }
        }

        public override void Update()
        {
            base.Update();
            // DateTime ticks are 100 ns, so 10,000,000 ticks is one second, and the work below
            // runs at most once per second. lastupdatetime starts at 0, so the first Update always
            // runs it.
            if (DateTime.Now.Ticks - lastupdatetime < 10000000)
            {
                return;
            }
            lastupdatetime = DateTime.Now.Ticks;
            // Only seeded, still-growing plots are redrawn. SetLandInfo finds each key present and
            // adds none, so the dictionary is not changed during the loop. Because the seed is
            // kept, only the stage icon and action icon are re-picked for the current time.
            foreach (int field_id in landinfolist.Keys)
            {
                landinfo pLandInfo = landinfolist[field_id];
                if (pLandInfo.hasSeed() && !pLandInfo.isMature())
                {
                    SetLandInfo(field_id, pLandInfo.status, pLandInfo.seedid, pLandInfo.seedat);
                }
            }

            {
                Vector4 clipRange = Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange;
                float x = Homeland.Instance.AncorLefTop.transform.localPosition.x * -2;
                float y = Homeland.Instance.AncorLefTop.transform.localPosition.y * 2;
                Homeland.Instance.scrollview.GetComponent<UIPanel>().clipRange = new Vector4(clipRange.x, clipRange.y, x, y);
                Debuger.LogError("Homeland.Instance.AncorLefTop.transform.localPosition.x=" + Homeland.Instance.AncorLefTop.transform.localPosition.x.ToString());
                Debuger.LogError("Homeland.Instance.AncorLefTop.transform.localPosition.y=" + Homeland.Instance.AncorLefTop.transform.localPosition.y.ToString());
            }
        }

        /// <summary>
        /// homeroleid is set by SetHomeInfo; before that it compares the user against 0.
        /// </summary>
        public bool isMyHome()
        {
            return App.game.localUserData.UserID == homeroleid;
        }

        /// <summary>
        /// Takes a seed item id from the bag. It returns silently if the item is unknown or none is
        /// held, and shows a tip if the seed needs a higher home level than homelevel. Otherwise it
        /// stores the id in SelectSeedID, highlights every empty plot with the seed's icon and
        /// closes the bag. If no plot is empty it shows the no-land tip, leaves the bag open and
        /// keeps the previous selection.
        /// </summary>
        public void SetSeedID(int seedid)
        {
            if (s_item_info.GetDataById(seedid) == null)
            {
                return;
            }

            if (BagMgr.Instance.GetItemNumById(seedid) <= 0)
            {
                return;
            }

            // The item table and the home seed table are separate; an item with no home seed row
            // is logged and ignored.
            s_home_seed_info.s_home_seed_info_data pdata = s_home_seed_info.GetDataById(seedid);
            if (pdata == null)
            {
                Debuger.Log("error for setSeedID " + seedid.ToString());
                return;
            }
            if (pdata.need_home_level > homelevel)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700149));
                return;
            }
            bool fIsSetSuccess = false;
            foreach (int field_id in landinfolist.Keys)
            {
                landinfo pLandInfo = landinfolist[field_id];
                if (!pLandInfo.hasSeed())
                {
                    SelectSeedID = seedid;
                    SetLandSelectStatus(field_id);
                    fIsSetSuccess = true;
                    continue;
                }
            }
            if (fIsSetSuccess == false)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText("homeland_no_land"));
                return;
            }
            BagFrame.Instance.Bag_Close(string.Empty);
            return;
        }

        public void ClearFriendList()
        {
            Homeland.Instance.ClearFriendList();
        }

        /// <summary>
        /// The homelevel parameter hides the field of the same name, so the label uses the friend's
        /// home level: 0 shows a text from the language table, 3 shows "Lv.3". The status number is
        /// passed to the view as text.
        /// </summary>
        public void AddFriend(long role_id, string nickname, int level, int homelevel, int status, int carrer)
        {
            string slevel = null;
            if (homelevel == 0)
            {
                slevel = App.game.multiLangMgr.GetText(5096);
            }
            else
            {
                slevel = "Lv." + homelevel.ToString();
            }


            Homeland.Instance.AddItem(role_id, nickname, level, slevel, CommonTools.GetHeadIcon(carrer), status.ToString());
        }
        /// <summary>
        /// Operation codes sent with RequestOperate. WORM, WATER and GRASS share the value 3, so
        /// any care action sends code 3. OperateSuccess compares optype with 1 and 2 as plain
        /// numbers.
        /// </summary>
        public enum OPType
        {
            EMPTY = 0,
            SEED = 1,
            GAIN = 2,
            WORM=3,
            WATER=3,
            GRASS=3,
        }
        /// <summary>
        /// The care a plot needs; NORMAL means none. GetOpIcon maps each need to its icon.
        /// </summary>
        public enum LandStatus
        {
            NORMAL = 0,
            NEED_WORM = 1,
            NEED_WATER = 2,
            NEED_GRASS = 3,
        }

        /// <summary>
        /// Click on a plot's action icon; msg carries the plot index. It sends the operation that
        /// matches the plot's state, then at once redraws the plot as NORMAL without waiting for
        /// the reply; OperateSuccess later applies the result.
        /// </summary>
        private void Homeland_Op(string msg)
        {
            Debuger.LogError(" Homeland_Op " + msg);
            ClearAllSelectStatus();
            int landid = 0;
            if (!int.TryParse(msg, out landid) || !landinfolist.ContainsKey(landid))
            {
                Debuger.Log(" Homeland_Op error tag " + msg);
                return;
            }
            landinfo pLandInfo = landinfolist[landid];

            // The -1 is the seed argument; only planting through Homeland_land passes a real seed
            // id.
            MsgHomeland.RequestOperate(homeroleid, landid, (int)pLandInfo.getOPType(), -1);

            // The plot still has its seed, so SetLandInfo keeps the seed id and plant time and
            // changes only status and icons.
            SetLandInfo(landid, LandStatus.NORMAL, pLandInfo.seedid, pLandInfo.seedat);
        }
        private void Homeland_tree(string msg)
        {
            Debuger.Log(" Homeland_tree " + msg);
            ClearAllSelectStatus();
            // Opens the tree page of whichever home is shown, which may belong to another player.
            MsgGodTree.SendTreePage(this.homeroleid);
        }
        private void Homeland_shop(string msg)
        {
            Debuger.Log(" Homeland_shop " + msg);
            ClearAllSelectStatus();
            if (!isMyHome())
            {
                return;
            }
            // The seed shop opens only in the user's own home.
            MsgShop.SendFindShopLab(MsgShop.ShopType.HOME_SEED, MsgShop.ShopTagType.other);
        }
        private void Homeland_cancel(string msg)
        {
            Debuger.Log(" Homeland_cancel " + msg);
            ClearAllSelectStatus();
        }
        private void Homeland_close(string msg)
        {
            Debuger.Log(" Homeland_close " + msg);
            ClearAllSelectStatus();
            App.game.guiMgr.CloseFrame("Homeland");
            // The window is closed before the frame is unregistered.
            HomelandFrame.UnRegister();
        }
        private void Homeland_myhome(string msg)
        {
            Debuger.Log(" Homeland_myhome " + msg);
            ClearAllSelectStatus();
            if (isMyHome())
            {
                return;
            }

            // Does nothing when the user's own home is already shown.
            MsgHomeland.RequestHomePage(App.game.localUserData.UserID);
        }
        private void Homeland_bag(string msg)
        {
            Debuger.Log(" Homeland_bag " + msg);
            ClearAllSelectStatus();
            if (!isMyHome())
            {
                return;
            }
            BagFrame.Register();
            App.game.guiMgr.ShowFrame("Bag", false);
            // Opens the bag on one item big type; the call is skipped outside the user's own home.
            BagFrame.Instance.ShowItemByBigType(18);
            
        }
        private void Homeland_tip(string msg)
        {
            Debuger.Log(" Homeland_tip " + msg);
            ClearAllSelectStatus();
            // The board opens for the shown home's owner, so a visitor reaches that owner's board.
            HomelandMessageBoardFrame.openMessageBoard(homeroleid);
            
        }
        /// <summary>
        /// Click on a plot itself; msg is the plot index. In the user's own home, a locked plot
        /// shows the home level that unlocks it. A seeded plot shows nothing if mature, or a tip
        /// with the time left until maturity. An empty plot in the user's own home plants
        /// SelectSeedID, or opens the bag when no seed is selected. An empty plot in another home
        /// does nothing.
        /// </summary>
        private void Homeland_land(string msg)
        {
            Debuger.Log(" Homeland_land " + msg);
            int landid = 0;

            if (!int.TryParse(msg, out landid))
            {
                Debuger.Log(" Homeland_land error tag " + msg);
                return;
            }

            // The lock tip applies only at home. A visitor's click on a locked plot falls to the
            // ContainsKey check below, which fails unless SetLandInfo has added that index.
            if (!isLandUnLock(landid) && isMyHome())
            {
                ClearAllSelectStatus();
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000387, getUnLockLevel(landid).ToString()));
                return;
            }

            if (!landinfolist.ContainsKey(landid))
            {
                Debuger.Log("home_land error for landid " + landid.ToString());
                return;
            }
            landinfo pLandInfo = landinfolist[landid];

            if (pLandInfo.hasSeed())
            {
                // Selection is cleared only on seeded plots. On an empty plot it stays, so the
                // same seed can be planted on several plots in a row.
                ClearAllSelectStatus();
                if (pLandInfo.isMature())
                {
                    Debuger.Log("home_land 333 ");
                }
                else
                {
                    Debuger.Log("home_land 444 ");
                    // DistanceNextStateTime counts to grow_time plus harvest_time, that is, to
                    // maturity. With 600 and 300 and a seed planted 200 ago, the tip shows 700.
                    ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000386, CommonTools.FormatTime(pLandInfo.DistanceNextStateTime()).ToString()));
                }
            }
            else
            {
                Debuger.Log("home_land 555 ");
                if (isMyHome())
                {
                    if (SelectSeedID <= 0)
                    {
                        Homeland_bag(string.Empty);
                        return;
                    }
                    // Code 1 is OPType.SEED; the plot is redrawn only when OperateSuccess arrives.
                    MsgHomeland.RequestOperate(homeroleid, landid, 1, SelectSeedID);
                }
            }
        }
        private void Homeland_showfriend(string msg)
        {
            Debuger.Log(" Homeland_showfriend " + msg);
            ClearAllSelectStatus();
            Homeland.Instance.ShowFriend();
        }
        private void Homeland_refresh(string msg)
        {
            ClearAllSelectStatus();
            Debuger.Log(" Homeland_refresh " + msg);
        }
        private void Homeland_search(string msg)
        {
            ClearAllSelectStatus();
            Debuger.Log(" Homeland_search " + msg);
        }
        private void Homeland_closefriend(string msg)
        {
            Debuger.Log(" Homeland_closefriend " + msg);
            ClearAllSelectStatus();
            Homeland.Instance.CloseFriend();
        }
        private void Homeland_Friend(string msg)
        {
            Debuger.Log(" Homeland_Friend " + msg);
            ClearAllSelectStatus();
            MsgHomeland.RequestFriendList(MsgHomeland.FriendType.Friend, string.Empty);
        }
        private void Homeland_Family(string msg)
        {
            Debuger.Log(" Homeland_Family " + msg);
            ClearAllSelectStatus();
            MsgHomeland.RequestFriendList(MsgHomeland.FriendType.Family, string.Empty);
        }
        private void Homeland_Other(string msg)
        {
            Debuger.Log(" Homeland_Other " + msg);
            ClearAllSelectStatus();
            MsgHomeland.RequestFriendList(MsgHomeland.FriendType.Other, string.Empty);
        }
        private void Homeland_player(string msg)
        {
            Debuger.Log(" Homeland_player " + msg);
            ClearAllSelectStatus();
            // msg is the player id; int.Parse throws FormatException if the tag is not a number.
            MsgHomeland.RequestHomePage(int.Parse(msg));
        }

        /// <summary>
        /// Plots are numbered from 0, and a level opens the first unlock_land of them: with
        /// unlock_land 6, indices 0 to 5 are open. An unknown home level makes every plot locked.
        /// </summary>
        bool isLandUnLock(int landid)
        {
            s_home_level_info.s_home_level_info_data pdata = s_home_level_info.GetDataById(homelevel);
            if (pdata==null)
            {
                return false;
            }
            if (landid < 0 || landid >= pdata.unlock_land)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resets the frame for a newly shown home. It drops the previous plots, stores owner and
        /// level, and creates an empty landinfo with cleared pictures for each plot the level
        /// opens. Seeds and states arrive afterwards through SetLandInfo. If the level has no table
        /// row, the method stops after the header, leaving no plots and the bag and home buttons
        /// unchanged.
        /// </summary>
        public void SetHomeInfo(long role_id, string nickname, int career, int home_level, int exp, int status)
        {
            landinfolist.Clear();

            this.homeroleid = role_id;

            this.homelevel = home_level;
            Homeland.Instance.SetUserHead(CommonTools.GetHeadIcon(career));
            Homeland.Instance.SetUserLevel(homelevel);
            Homeland.Instance.SetUserName(nickname);
            if (!isMyHome())
            {
                // Visiting another home shows a tip naming its owner.
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(8000406, nickname));
            }

            Debuger.LogError("homelevel is " + homelevel.ToString());
            s_home_level_info.s_home_level_info_data pdata = s_home_level_info.GetDataById(homelevel);

            if (pdata == null)
            {
                return;
            }
            Homeland.Instance.SetUserExp(exp, pdata.level_up_exp);
            int i = 0;
            for (; i < pdata.unlock_land; ++i)
            {
                landinfo pLandInfo = new landinfo();
                pLandInfo.status = LandStatus.NORMAL;
                // seedid 0 counts as empty only while the seed table has no row with id 0, because
                // hasSeed is a table lookup.
                pLandInfo.seedat = 0;
                pLandInfo.seedid = 0;
                pLandInfo.homeroleid = homeroleid;

                landinfolist.Add(i, pLandInfo);
                Homeland.Instance.SetLandPic(i, string.Empty);
                Homeland.Instance.SetOpPic(i, string.Empty);
                Homeland.Instance.SetVegetationPic(i, string.Empty);
            }
            // i carries on from unlock_land, so all 16 view slots, 0 to 15, are drawn. With
            // unlock_land 6, slots 6 to 15 get the locked picture.
            for (; i < 16; ++i)
            {
                Homeland.Instance.SetLandPic(i, "garden_filed_locked");
                Homeland.Instance.SetOpPic(i, string.Empty);
                Homeland.Instance.SetVegetationPic(i, string.Empty);
            }

            Homeland.Instance.SetBagActive(isMyHome());
            Homeland.Instance.SetMyHomeActive(!isMyHome());

        }
        /// <summary>
        /// Stores a plot's state and redraws its growth and action pictures; an unknown index gets
        /// a fresh entry. The given seed id and time replace the stored ones only while the plot
        /// has no seed, so a planted seed survives a call with -1. To empty a plot, seedid must
        /// first be set to -1, as OperateSuccess does on harvest.
        /// </summary>
        public void SetLandInfo(int field_id, LandStatus status, int seed_id = -1, int seed_at = -1)
        {
            if (!landinfolist.ContainsKey(field_id))
            {
                landinfolist.Add(field_id, new landinfo());
            }
            landinfo pLandInfo = landinfolist[field_id];

            pLandInfo.status = status;
            if (!pLandInfo.hasSeed())
            {
                pLandInfo.seedat = seed_at;
                pLandInfo.seedid = seed_id;
            }
            // Each entry takes the shown home's owner, which getOPType and GetOpIcon compare with
            // the local user.
            pLandInfo.homeroleid = homeroleid;
            Debuger.Log("SetLandInfo seed_id is " + seed_id.ToString() + " " + seed_at.ToString());
            Homeland.Instance.SetVegetationPic(field_id, pLandInfo.GetSeedIcon());
            Homeland.Instance.SetOpPic(field_id, pLandInfo.GetOpIcon());
        }

        /// <summary>
        /// Applies an operation reply; replies for a home other than the one shown are dropped. For
        /// planting (1), var is the seed id and the plant time is the local current time. The
        /// seeded plot's highlight is cleared, and the others keep theirs only while the seed is
        /// still in the bag. For harvest (2), the seed id is cleared so the later SetLandInfo
        /// empties the plot. Any other code resets the status and keeps the seed.
        /// </summary>
        public void OperateSuccess(long role_id, int landid, int optype, int var)
        {
            if (role_id != this.homeroleid)
            {
                return;//nothing changed
            }
            // An index outside the unlocked range is only logged, and the update still goes ahead.
            if (!isLandUnLock(landid))
            {
                Debuger.LogError(" Operate Failed for error landid " + landid.ToString());
            }
            Debuger.LogError("optype is " + optype.ToString());
            if (optype == 1)
            {
                Debuger.LogError("optype is seed ? " + optype.ToString());
                ClearLandSelectStatus(landid);
                SetLandInfo(landid, LandStatus.NORMAL, var, CommonTools.getCurrentTime());
                //种植完成，检查是否还有种子
                UpdateAllSelectSeedStatus();
                return;
            }
            else if (optype == 2)//get
            {
                if (landinfolist.ContainsKey(landid))
                {
                    landinfolist[landid].seedid = -1;//get不到种子了
                }

            }
            Debuger.LogError("optype is not seed ? " + optype.ToString());
            SetLandInfo(landid, LandStatus.NORMAL, -1, -1);
        }

        /// <summary>
        /// Removes the chosen highlight and the seed picture from one plot.
        /// </summary>
        public void ClearLandSelectStatus(int landid)
        {
            Homeland.Instance.SetLandPic(landid, string.Empty);
            Homeland.Instance.SetSeedPic(landid, string.Empty);
        }
        public void SetLandSelectStatus(int landid)
        {
            Homeland.Instance.SetLandPic(landid, "garden_filed_choosed");
            // SelectSeedID must name an existing item here, because the icon is read from its row
            // directly; SetSeedID checks this before calling.
            Homeland.Instance.SetSeedPic(landid, s_item_info.GetDataById(SelectSeedID).icon);
        }
        /// <summary>
        /// Every click handler except Homeland_land calls this first. With SelectSeedID at -1, the
        /// check below always clears the highlight on every empty plot.
        /// </summary>
        public void ClearAllSelectStatus()
        {
            SelectSeedID = -1;
            UpdateAllSelectSeedStatus();
        }
        /// <summary>
        /// Keeps the selection only while the seed is a known item still held in the bag. Otherwise
        /// it clears every empty plot's highlight and resets the selection; seeded plots keep their
        /// pictures.
        /// </summary>
        private void UpdateAllSelectSeedStatus()
        {
            if (s_item_info.GetDataById(SelectSeedID) == null || BagMgr.Instance.GetItemNumById(SelectSeedID) <= 0)
            {
                foreach (int field_id in landinfolist.Keys)
                {
                    landinfo pLandInfo = landinfolist[field_id];
                    if (!pLandInfo.hasSeed())
                    {
                        ClearLandSelectStatus(field_id);
                    }
                }
                SelectSeedID = -1;
            }
        }

        /// <summary>
        /// Acts only in the user's own home. It updates the exp bar, then adds entries for plots
        /// between the old and new unlock counts: going from 4 to 6 adds plots 4 and 5 and clears
        /// their locked picture. Add throws if an entry for such an index already exists. homelevel
        /// must still hold the old level during the loop, so it is assigned last. If either level
        /// has no table row, the stored level stays unchanged.
        /// </summary>
        public void HomeLevelUpdate(int home_level, int exp)
        {
            if (!isMyHome())
            {
                return;
            }

            s_home_level_info.s_home_level_info_data pnewdata = s_home_level_info.GetDataById(home_level);
            if (pnewdata == null)
            {
                return;
            }

            Homeland.Instance.SetUserExp(exp, s_home_level_info.GetDataById(home_level).level_up_exp);

            s_home_level_info.s_home_level_info_data poldata = s_home_level_info.GetDataById(homelevel);
            if(poldata==null)
            {
                return;
            }

            for (int i = poldata.unlock_land; i < pnewdata.unlock_land; ++i)
            {
                landinfo pLandInfo = new landinfo();
                pLandInfo.status = LandStatus.NORMAL;
                pLandInfo.seedat = 0;
                pLandInfo.seedid = 0;
                pLandInfo.homeroleid = homeroleid;

                landinfolist.Add(i, pLandInfo);
                Homeland.Instance.SetLandPic(i, string.Empty);
            }
            homelevel = home_level;

            Homeland.Instance.SetUserLevel(homelevel);
        }

        /// <summary>
        /// Walks the level rows with id above 0 in the order the query returns and gives the id of
        /// the first whose unlock_land exceeds landid. With levels 1, 2 and 3 opening 4, 6 and 9
        /// plots, plot 5 gives 2. The first match wins, so the result is the lowest level only when
        /// rows come in ascending id order. If no row opens the plot, it returns 100.
        /// </summary>
        public int getUnLockLevel(int landid)
        {
            List<s_home_level_info.s_home_level_info_data> homelist = s_home_level_info.GetDataByQuery(new string[] { "id" }, new string[] { ">" }, new string[] { "0" });
            int i = 0, count = homelist.Count;
            for (; i < count; ++i)
            {
                s_home_level_info.s_home_level_info_data pdata = homelist[i];
                if (landid < pdata.unlock_land)
                {
                    return pdata.id;
                }
            }
            return 100;
        }

        /// <summary>
        /// State of one plot. The seed id doubles as the emptiness flag: hasSeed is true only when
        /// the seed table has a row for it, so -1 means empty. seedat is the plant time in the
        /// units of CommonTools.getCurrentTime.
        /// </summary>
        public class landinfo
        {   //homeroleid+landid唯一确定一块土地，在this.landinfolist中为key
            public long homeroleid;
            public int seedid;//收到service的种子可能会删表，所以这里保留一份备份
            public int seedat;
            public LandStatus status;
            public landinfo()
            {
                seedid = -1;//以-1表示无种子
                seedat = -1;
                status = LandStatus.NORMAL;
            }
            /// <summary>
            /// A plot is mature once grow_time plus harvest_time has passed since seedat. With 600
            /// and 300, a seed planted 900 ago is mature, and an unknown seed is never mature.
            /// </summary>
            public bool isMature()
            {
                s_home_seed_info.s_home_seed_info_data pdata = s_home_seed_info.GetDataById(seedid);

                if (pdata == null)
                {
                    Debuger.Log(" error seed_id " + seedid.ToString());
                    return false;
                }
                long at = CommonTools.getCurrentTime() - seedat;
                if (at >= pdata.grow_time + pdata.harvest_time)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Harvest is offered only to the owner of a mature plot; for a visitor, a mature plot
            /// follows its status. Any care need gives code 3, and NORMAL gives SEED.
            /// </summary>
            public OPType getOPType()
            {
                if (isMature() && App.game.localUserData.UserID == homeroleid)
                {
                    return OPType.GAIN;
                }
                switch (status)
                {
                    case LandStatus.NEED_GRASS:
                    case LandStatus.NEED_WATER:
                    case LandStatus.NEED_WORM:
                        return OPType.WORM;
                    case LandStatus.NORMAL:
                        return OPType.SEED;
                    default:
                        break;
                }
                return OPType.EMPTY;
            }
            /// <summary>
            /// Checks in priority order: harvest for the owner first, then water, worm, grass. A
            /// NORMAL plot, or a visitor's mature one, shows no icon.
            /// </summary>
            public string GetOpIcon()
            {
                if (App.game.localUserData.UserID == homeroleid && isMature())
                {
                    return "garden_get_icon";
                }
                else if (status == LandStatus.NEED_WATER)
                {
                    return "garden_water_icon";
                }
                else if (status == LandStatus.NEED_WORM)
                {
                    return "garden_maomaochong_icon";
                }
                else if (status == LandStatus.NEED_GRASS)
                {
                    return "garden_grass_icon";
                }

                return string.Empty;
            }
            public bool hasSeed()
            {
                return (s_home_seed_info.GetDataById(seedid) != null);
            }
            /// <summary>
            /// Picks the growth picture from elapsed time: state1 before grow_time, state2 until
            /// grow_time plus harvest_time, state3 after. With 600 and 300, an elapsed 100 gives
            /// state1, 700 gives state2 and 950 gives state3.
            /// </summary>
            public string GetSeedIcon()
            {
                s_home_seed_info.s_home_seed_info_data pdata = s_home_seed_info.GetDataById(seedid);

                if (pdata == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return string.Empty;
                }
                long at = CommonTools.getCurrentTime() - seedat;
                if (at < pdata.grow_time)
                {
                    return pdata.state1;
                }
                else if (at < pdata.grow_time + pdata.harvest_time)
                {
                    return pdata.state2;
                }
                else
                {
                    return pdata.state3;
                }
            }
            /// <summary>
            /// Makes the same stage choice as GetSeedIcon, with elapsed time held in an int.
            /// </summary>
            public string CurrentStateName()
            {
                s_home_seed_info.s_home_seed_info_data pdata = s_home_seed_info.GetDataById(seedid);
                if (pdata == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return string.Empty;
                }
                int at = CommonTools.getCurrentTime() - seedat;
                if (at < pdata.grow_time)
                {
                    return pdata.state1;
                }
                else if (at < pdata.grow_time + pdata.harvest_time)
                {
                    return pdata.state2;
                }
                else
                {
                    return pdata.state3;
                }
            }
            /// <summary>
            /// Time left until maturity, never below 0; an unknown seed gives 0.
            /// </summary>
            public int DistanceNextStateTime()
            {
                s_home_seed_info.s_home_seed_info_data pdata = s_home_seed_info.GetDataById(seedid);
                if (pdata == null)
                {
                    Debuger.Log("GetIcon error seed_id " + seedid.ToString());
                    return 0;
                }
                int at = CommonTools.getCurrentTime() - seedat;
                if (at < pdata.grow_time + pdata.harvest_time)
                {
                    return pdata.grow_time + pdata.harvest_time - at;
                }
                else
                {
                    return 0;
                }
            }
        }

        private const int SEED_TAB_INDEX = 0;
        private long homeroleid;
        private int homelevel;
        /// <summary>
        /// Tick count of the last once-per-second refresh in Update.
        /// </summary>
        public double lastupdatetime;
        /// <summary>
        /// -1 means no seed is selected.
        /// </summary>
        private int SelectSeedID = -1;
        /// <summary>
        /// Maps plot index to state for the shown home only; SetHomeInfo clears it when another
        /// home loads.
        /// </summary>
        public Dictionary<int, landinfo> landinfolist = new Dictionary<int, landinfo>();
    }
}
