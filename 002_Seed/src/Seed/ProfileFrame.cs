/*
 * Runs the player profile window: it wires the window's UI events to handlers through the GUI
 * manager, fills the shared Profile, ProfileAttribute and ProfileEquipment views from server
 * responses, and shows a rotatable 3D character. The character is rebuilt by initProfile,
 * tryFashion and changeFashion. Each destroys the model held in charactor, picks meshes from
 * fashion and equipment ids, then adds wings, shader, looping animation, effects, the "GUI" layer
 * and a fixed placement under Profile.Instance.Model. Fashion tabs keep per-fashion state in
 * FashionInfo objects owned by FashionMgr, and purchases pass through a confirmation dialog and a
 * price check before a message is sent. RegisterEvents must run before initProfile or
 * UpdateFashions, because it assigns the completion delegates those methods invoke.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Seed
{
    /// <summary>
    /// Frame controller for the "Profile" window. The views it writes to are reached through
    /// Profile.Instance, ProfileAttribute.Instance and ProfileEquipment.Instance, and those must
    /// exist while its handlers run.
    /// </summary>
    class ProfileFrame: GUIFrame
    {
        /// <summary>
        /// Points at the live frame between RegisterEvents and UnRegisteEvents and is null
        /// otherwise, so other code can test whether the profile window is open.
        /// </summary>
        public static ProfileFrame Instance = null;
        /// <summary>
        /// Registers the frame type under the name "Profile". UnRegister and CloseDialog use the
        /// same name, so all three must change together.
        /// </summary>
        public static void Register()
        {
            App.game.guiMgr.RegisterFrame<ProfileFrame>("Profile");
        }
        /// <summary>
        /// Removes the "Profile" frame registration, passing false through to the GUI manager
        /// unchanged.
        /// </summary>
        public static void UnRegister()
        {
            App.game.guiMgr.UnRegisterFrame("Profile",false);
        }

        /// <summary>
        /// Called when the frame is set up. Besides wiring every UI event name to its handler, it
        /// publishes this frame through Instance, subscribes to local user data sync, hands the
        /// drag handler to ProfileModelControl and creates the two completion delegates.
        /// initProfile and UpdateFashions invoke those delegates directly, so they must not run
        /// before this method.
        /// </summary>
        public override void RegisterEvents()
        {
            Instance = this;

            // Event names here must match the strings the UI buttons send and the names removed in
            // UnRegisteEvents. A name added here without its counterpart there stays registered
            // after the window closes.
            App.game.guiMgr.RegisterEvent("Profile_ClickBg", Profile_ClickBg);
            App.game.guiMgr.RegisterEvent("Profile_close", Profile_close);
            App.game.guiMgr.RegisterEvent("Profile_Chat", Profile_Chat);
            App.game.guiMgr.RegisterEvent("Profile_AddFriend", Profile_AddFriend);
            App.game.guiMgr.RegisterEvent("Profile_DeleteFriend", Profile_DeleteFriend);
            App.game.guiMgr.RegisterEvent("Profile_ClickItem", Profile_ClickItem);
            App.game.guiMgr.RegisterEvent("Profile_FashionPress", Profile_FashionPress);
            App.game.guiMgr.RegisterEvent("Profile_wFashionPress", Profile_wFashionPress);
            App.game.guiMgr.RegisterEvent("Profile_TakeOn", Profile_TakeOn);
            App.game.guiMgr.RegisterEvent("Profile_TakeOff", Profile_TakeOff);
            App.game.guiMgr.RegisterEvent("Profile_FashionTap", Profile_FashionTap);
            App.game.guiMgr.RegisterEvent("Profile_PropTap", Profile_PropTap);
            App.game.guiMgr.RegisterEvent("Profile_BattleTap", Profile_BattleTap);
            App.game.guiMgr.RegisterEvent("Profile_Buy", Profile_Buy);
            App.game.guiMgr.RegisterEvent("Profile_wTakeOn", Profile_wTakeOn);
            App.game.guiMgr.RegisterEvent("Profile_wTakeOff", Profile_wTakeOff);
            App.game.guiMgr.RegisterEvent("Profile_wBuy", Profile_wBuy);
            App.game.guiMgr.RegisterEvent("Profile_wItemTip", Profile_wItemTip);
            App.game.guiMgr.RegisterEvent("Profile_ItemTip", Profile_ItemTip);
            App.game.guiMgr.RegisterEvent("Profile_Day", Profile_Day);
            App.game.guiMgr.RegisterEvent("Profile_Forever", Profile_Forever);
            App.game.guiMgr.RegisterEvent("Profile_wDay", Profile_wDay);
            App.game.guiMgr.RegisterEvent("Profile_wForever", Profile_wForever);
            App.game.guiMgr.RegisterEvent("Profile_Delay", Profile_Delay);
            App.game.guiMgr.RegisterEvent("Profile_wDelay", Profile_wDelay);
            App.game.guiMgr.RegisterEvent("Profile_My_Title", Profile_My_Title);
            App.game.guiMgr.RegisterEvent("Profile_Title_Tag", Profile_Title_Tag);
            App.game.guiMgr.RegisterEvent("Profile_All_Title", Profile_All_Title);
            App.game.guiMgr.RegisterEvent("Profile_Title_Enable", Profile_Title_Enable);
            App.game.guiMgr.RegisterEvent("Profile_Title_Disable", Profile_Title_Disable);
            App.game.guiMgr.RegisterEvent("Profile_Title_Tip", Profile_Title_Tip);

            // These two names are the events raised by ProFinish and FashionFinish, so a finished
            // profile or fashion load flows back through the GUI manager to the handlers
            // registered here.
            App.game.guiMgr.RegisterEvent("FashionFinishEventCallBack", Profile_FashionFinishEventCallBack);
            App.game.guiMgr.RegisterEvent("ProFinishEventCallBack", Profile_ProFinishEventCallBack);
            App.game.guiMgr.RegisterEvent("Profile_FashionTry", Profile_FashionTry);
            App.game.guiMgr.RegisterEvent("Profile_WeaponTab", Profile_WeaponTab);

            // The spelling "Proflie" is part of the event name and must match what the attribute
            // buttons send.
            App.game.guiMgr.RegisterEvent("Proflie_OtherAttTips", Proflie_OtherAttTips);
            App.game.guiMgr.RegisterEvent("Proflie_AttTips", Proflie_AttTips);

            // Closing the window through the GUI manager's close path runs the same handler as the
            // close button.
            App.game.guiMgr.RegisterCloseEvent("Profile", Profile_close);
            // Lets UpdateResLab refresh the combat power label whenever local user data is synced.
            App.game.localUserData.RegisterSyncLab(UpdateResLab);

            // Drag input on the model area is routed to ModelControl, which turns the displayed
            // character.
            ProfileModelControl.Instance.ModelControl = ModelControl;
            FashionFinishEventCallBack = new FashionFinishEvent(FashionFinish);
            ProFinishEventCallBack = new ProFinishEvent(ProFinish);
            // Adds lights under Profile.Instance.Model, the same anchor the character model is
            // parented to.
            CreateLights();
        }

        /// <summary>
        /// Mirrors RegisterEvents. It destroys the displayed model and resets both FashionMgr try
        /// IDs to -1, so on the next opening tryFashion and changeFashion start from the player's
        /// equipped fashion rather than from an item previewed earlier.
        /// </summary>
        public override void UnRegisteEvents()
        {
            Instance = null;
  
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true,true);
                charactor = null;
            }
            FashionMgr.Instance.TryFashionID = -1;
            FashionMgr.Instance.TryWeaponID = -1;
            // Every name registered in RegisterEvents is removed here; keep the two lists in step.
            App.game.guiMgr.UnRegisterEvent("Profile_ClickBg");
            App.game.guiMgr.UnRegisterEvent("Profile_close");
            App.game.guiMgr.UnRegisterEvent("Profile_Chat");
            App.game.guiMgr.UnRegisterEvent("Profile_AddFriend");
            App.game.guiMgr.UnRegisterEvent("Profile_DeleteFriend");
            App.game.guiMgr.UnRegisterEvent("Profile_ClickItem");
            App.game.guiMgr.UnRegisterEvent("Profile_FashionPress");
            App.game.guiMgr.UnRegisterEvent("Profile_wFashionPress");
            App.game.guiMgr.UnRegisterEvent("Profile_TakeOn");
            App.game.guiMgr.UnRegisterEvent("Profile_TakeOff");
            App.game.guiMgr.UnRegisterEvent("Profile_FashionTap");
            App.game.guiMgr.UnRegisterEvent("Profile_PropTap");
            App.game.guiMgr.UnRegisterEvent("Profile_BattleTap");
            App.game.guiMgr.UnRegisterEvent("Profile_Buy");
            App.game.guiMgr.UnRegisterEvent("Profile_wTakeOn");
            App.game.guiMgr.UnRegisterEvent("Profile_wTakeOff");
            App.game.guiMgr.UnRegisterEvent("Profile_wBuy");
            App.game.guiMgr.UnRegisterEvent("Profile_wItemTip");
            App.game.guiMgr.UnRegisterEvent("Profile_ItemTip");
            App.game.guiMgr.UnRegisterEvent("Profile_Day");
            App.game.guiMgr.UnRegisterEvent("Profile_Forever");
            App.game.guiMgr.UnRegisterEvent("Profile_wDay");
            App.game.guiMgr.UnRegisterEvent("Profile_wForever");
            App.game.guiMgr.UnRegisterEvent("Profile_Delay");
            App.game.guiMgr.UnRegisterEvent("Profile_wDelay");
            App.game.guiMgr.UnRegisterEvent("Profile_My_Title");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Tag");
            App.game.guiMgr.UnRegisterEvent("Profile_All_Title");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Enable");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Disable");
            App.game.guiMgr.UnRegisterEvent("Profile_Title_Tip");

            App.game.guiMgr.UnRegisterEvent("FashionFinishEventCallBack");
            App.game.guiMgr.UnRegisterEvent("ProFinishEventCallBack");
            App.game.guiMgr.UnRegisterEvent("Profile_FashionTry");
            App.game.guiMgr.UnRegisterEvent("Profile_WeaponTab");
            App.game.guiMgr.UnRegisterEvent("Proflie_OtherAttTips");
            App.game.guiMgr.UnRegisterEvent("Proflie_AttTips");
            App.game.guiMgr.UnRegisterCloseEvent("Profile");
            App.game.localUserData.UnRegisterSyncLab(UpdateResLab);
        }

        /// <summary>
        /// Closes the window and then drops its registration, so the next opening registers the
        /// frame afresh.
        /// </summary>
        private void CloseDialog()
        {
            App.game.guiMgr.CloseFrame("Profile");
            UnRegister();
        }

        /// <summary>
        /// Runs when the frame starts. It hides the fashion tab for low-level players and rescales
        /// the battle tab particles. It then resets the tab flags: the fashion and battle tabs will
        /// request their data on the next tap, while the attribute tab waits until a fashion change
        /// sets bUpdateProp.
        /// </summary>
        public override void Start()
        {
            base.Start();
            UpdateFashionTab();
            SetUI();
            bFashion = false;
            bBattle = false;
            bUpdateProp = false;
        }

        /// <summary>
        /// Sync callback from local user data. It reacts only to COMBAT_POWER, ignores the item
        /// argument, and takes the value from local user data rather than from the sync message.
        /// </summary>
        void UpdateResLab(profile.Sync.SyncType type, int item)
        {
            if (type == profile.Sync.SyncType.COMBAT_POWER)
            {
                Profile.Instance.FightingCapacity.text = App.game.localUserData.CombatPower.ToString();
            }
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Rescales every particle system under the battle tab object, inactive ones included, to
        /// the GUI camera size. Above 1 the start size is divided by the camera size, so 2.0 halves
        /// it. Between 0 and 0.6 it is divided by size × 1.8: 0.5 gives a divisor of 0.9, about 11%
        /// larger. From 0.6 to 1 it is left alone. Each call divides the current value again, so
        /// calls compound.
        /// </summary>
        public void SetUI()
        {
            ParticleSystem[] tmp = Profile.Instance.battleobj.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem ps in tmp)
            {
                if (App.game.guiMgr.CameraSize > 1.0f)
                {
                    ps.startSize /= App.game.guiMgr.CameraSize;
                }
                else if (App.game.guiMgr.CameraSize < 0.6f && App.game.guiMgr.CameraSize > 0.0f)
                {
                    ps.startSize /= App.game.guiMgr.CameraSize * 1.8f;
                }
            }
        }
        /// <summary>
        /// ProFinishEventCallBack is set to ProFinish in RegisterEvents. Invoking it sends the
        /// "ProFinishEventCallBack" GUI event with an empty message, which reaches
        /// Profile_ProFinishEventCallBack.
        /// </summary>
        public delegate void ProFinishEvent();
        public ProFinishEvent ProFinishEventCallBack;
        public void ProFinish()
        {
            App.game.guiMgr.sendEvnet("ProFinishEventCallBack", string.Empty);
        }
        /// <summary>
        /// Same pattern for the fashion list: FashionFinishEventCallBack is set to FashionFinish,
        /// which raises the "FashionFinishEventCallBack" GUI event at the end of UpdateFashions.
        /// </summary>
        public delegate void FashionFinishEvent();
        public FashionFinishEvent FashionFinishEventCallBack;
        public void FashionFinish()
        {
            App.game.guiMgr.sendEvnet("FashionFinishEventCallBack", string.Empty);
        }

        /// <summary>
        /// Hides the fashion tab when the player's level is below the "role_init_fashion" config
        /// value. Tab item 4 moves into tab item 3's position and item 3 is scaled to zero; with a
        /// config value of 20 and level 15, item 4 slides into slot 3. The config value must parse
        /// as an integer and the tab group needs at least five items.
        /// </summary>
        public void UpdateFashionTab()
        {
          
            int initlevel = int.Parse(SysDef.GetConfig("role_init_fashion"));
            if (Profile.Instance.tapGroup != null && initlevel > App.game.localUserData.Level)
            {
                Vector3 tempPos = Profile.Instance.tapGroup.Items[3].gameObject.transform.localPosition;
                Profile.Instance.tapGroup.Items[4].gameObject.transform.localPosition = tempPos;
                Profile.Instance.tapGroup.Items[3].gameObject.transform.localScale = Vector3.zero;
            }      

        }

        /// <summary>
        /// Activates tab item 3 and switches the tab group to it; does nothing when the tab group
        /// is absent.
        /// </summary>
        public void InitFashionTab()
		{
			if( Profile.Instance.tapGroup != null )
			{
				Profile.Instance.tapGroup.Items[3].OnActive( true );
				Profile.Instance.tapGroup.OnSwitchLab( Profile.Instance.tapGroup.Items[3] );
			}
		}
        /// <summary>
        /// Set on the first battle tab tap so the battle score is requested only once per opening;
        /// Start clears it.
        /// </summary>
        private bool bBattle;

        /// <summary>
        /// Clicking the background closes the window just like the close button.
        /// </summary>
        void Profile_ClickBg(string msg)
        {
            CloseDialog(); 

        }

        void Profile_close(string msg)
        {
            CloseDialog();
        }

        /// <summary>
        /// Closes the profile and opens a private chat with the shown role, but only when no
        /// private chat frame exists yet. role_id comes from the last initProfile call.
        /// </summary>
        void Profile_Chat(string msg)
        {
            CloseDialog();
            if (PrivateChatFrame.Instance == null)
            {
                ChatFrame.ShowPrivateChat(role_id);
           } 
          
        }

        /// <summary>
        /// Sends a friend request for the role last shown by initProfile.
        /// </summary>
        void Profile_AddFriend(string msg)
        {
            FriendsKrMgr.Instance.SendAddFriend(role_id);
        }

        void Profile_DeleteFriend(string msg)
        {
            // Uses the same stored role_id as the add-friend handler.
            MsgFriends.SendDeleteFriend(this.role_id);
        }

        /// <summary>
        /// msg is the equipment slot index 0 to 5, in the order initProfile fills the slots:
        /// necklace, head, weapon, chest, ring, shoes. An empty slot holds Id -1, and that id is
        /// passed to the tooltip call unchanged.
        /// </summary>
        void Profile_ClickItem(string msg)
        {
            int index = int.Parse(msg);
            int itemId = ProfileEquipment.Instance.EquipmentItems[index].Id;
            ToolTipsMgr.Instance.CreateItemTips(itemId, 5);
        }

        /// <summary>
        /// Turns the displayed character around the vertical axis by the horizontal drag and sets x
        /// and z rotation to zero. With a yaw of 170 and delta.x of 20 the new yaw is 150. Does
        /// nothing when no model is shown.
        /// </summary>
        private void ModelControl(Vector2 delta)
        {           
            if (charactor != null)
            {
                    float hero_y_angle = charactor.baseModel.transform.eulerAngles.y - delta.x;
                    charactor.baseModel.transform.eulerAngles = new Vector3(0f, hero_y_angle, 0f);      
            }
        }
        /// <summary>
        /// The currently displayed model. Each rebuild method destroys the old one before creating
        /// a new one, so only one instance sits under the anchor.
        /// </summary>
        private Model charactor;

        /// <summary>
        /// Copies the six battle score fields into their labels; a response that SysUtil.HasValue
        /// rejects leaves the labels as they were.
        /// </summary>
        public void initBattleScore(profile.BattleScoreResponse data)
        {
            if (!SysUtil.HasValue(data)) { return; }
            Profile.Instance.BattleScore_Arrested_Rate.text = data.arrested_rating.ToString();
            Profile.Instance.BattleScore_PVP_Losetimes.text = data.pvp_lose_times.ToString();
            Profile.Instance.BattleScore_PVP_Wintimes.text = data.pvp_win_times.ToString();
            Profile.Instance.BattleScore_SinglePVE_Stars.text = data.single_pve_stars.ToString();
            Profile.Instance.BattleScore_TheEndBattle_Tallest.text = data.end_battle_tallest.ToString();
            Profile.Instance.BattleScore_Tower_Tallest.text = data.tower_tallest.ToString();
        }
        
        /// <summary>
        /// Maps each attribute in the server list to a fixed UI slot: HP 0, critical chance 1,
        /// gross damage 2, armour 3, critical 4, toughness 5, hit 6, dodge 7. Each slot's button
        /// tag is set to its own index, which Proflie_AttTips parses back to find the slot and its
        /// attId. Attributes with empty cases are not written, and indexes with no case are
        /// skipped.
        /// </summary>
        public void initAttribute(profile.AttributeResponse data)
        {
            if (!SysUtil.HasValue(data.list)) { return; }
            for (int i = 0; i < data.list.Count; i++)
            {
                
                switch (data.list[i].index)
                {
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_HP:
                        ProfileAttribute.Instance.Attributes[0].AtName.text = App.game.multiLangMgr.GetText("profile_hp");
                        ProfileAttribute.Instance.Attributes[0].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[0].buttonEvent.Tag = "0";
                        ProfileAttribute.Instance.Attributes[0].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_HP;
                        break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_MP:
                        
                       break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_GROSSDAMAGE:
                        ProfileAttribute.Instance.Attributes[2].AtName.text = App.game.multiLangMgr.GetText("profile_damage");
                        ProfileAttribute.Instance.Attributes[2].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[2].buttonEvent.Tag = "2";
                        ProfileAttribute.Instance.Attributes[2].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_GROSSDAMAGE;
                        break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_ARMOUR:
                        ProfileAttribute.Instance.Attributes[3].AtName.text = App.game.multiLangMgr.GetText("profile_armor");
                        ProfileAttribute.Instance.Attributes[3].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[3].buttonEvent.Tag = "3";
                       ProfileAttribute.Instance.Attributes[3].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_ARMOUR;
                        break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_MOVESPEED:
                       break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_LIFESTEAL:
                       break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_CRITICALCHANCE:
                        ProfileAttribute.Instance.Attributes[1].AtName.text = App.game.multiLangMgr.GetText("profile_critical_damage");
                        // Divided by 10 here, while the two special attributes below divide by
                        // 10f.
                        ProfileAttribute.Instance.Attributes[1].AtValue.text = (data.list[i].value / 10) + "%";
                       ProfileAttribute.Instance.Attributes[1].buttonEvent.Tag = "1";
                       ProfileAttribute.Instance.Attributes[1].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_CRITICALCHANCE;
                        break;
                   case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_CRITICALDMG:
                       break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_HIT:
                        ProfileAttribute.Instance.Attributes[6].AtName.text = App.game.multiLangMgr.GetText("profile_hit");
                        ProfileAttribute.Instance.Attributes[6].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[6].buttonEvent.Tag = "6";
                       ProfileAttribute.Instance.Attributes[6].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_HIT;
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_DODGE:
                        ProfileAttribute.Instance.Attributes[7].AtName.text = App.game.multiLangMgr.GetText("profile_dodge");
                        ProfileAttribute.Instance.Attributes[7].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[7].buttonEvent.Tag = "7";
                       ProfileAttribute.Instance.Attributes[7].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_DODGE;
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_CRITICAL:
                        ProfileAttribute.Instance.Attributes[4].AtName.text = App.game.multiLangMgr.GetText("profile_critical_strike");
                        ProfileAttribute.Instance.Attributes[4].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[4].buttonEvent.Tag = "4";
                       ProfileAttribute.Instance.Attributes[4].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_CRITICAL;
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_TOUGHNESS:
                        ProfileAttribute.Instance.Attributes[5].AtName.text = App.game.multiLangMgr.GetText("profile_resilence");
                        ProfileAttribute.Instance.Attributes[5].AtValue.text = data.list[i].value.ToString();
                       ProfileAttribute.Instance.Attributes[5].buttonEvent.Tag = "5";
                       ProfileAttribute.Instance.Attributes[5].attId = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_TOUGHNESS;
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_BLOCK_CHANCE:
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_SPELL_IMMUNITY:
                        // The heading above the special attributes follows the local player's
                        // career, not the viewed role's: CHU gets text 700334 and every other
                        // career 700333.
                        if (App.game.localUserData.Career == (int)Career.CHU)
                        {
                            ProfileAttribute.Instance.attributetitle.text = App.game.multiLangMgr.GetText(700334); 
                        }
                        else
                        {
                            ProfileAttribute.Instance.attributetitle.text = App.game.multiLangMgr.GetText(700333);
                        }
                        // Values arrive scaled by ten and are shown as a float: 155 displays as
                        // "15.5%", 150 as "15%".
                        ProfileAttribute.Instance.SpecialAttributes[0].text = (data.list[i].value/10f) + "%";
                        break;
                    case (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_RISK:
                        ProfileAttribute.Instance.SpecialAttributes[1].text = (data.list[i].value/10f) + "%";
                        break;
                    case (int)PropertiesType.PlayerAttribute.PALYER_ATTR_SPCRIT:
                        break;
                }
            }           
        }
        /// <summary>
        /// msg is 0 or 1, the index of a special attribute label: 0 maps to spell immunity and 1 to
        /// risk. Any other index leaves attid at 0 and still indexes SpecialAttributes with it. The
        /// tooltip is anchored at the label's parent position.
        /// </summary>
        void Proflie_OtherAttTips(string msg)
        {
            int index = int.Parse(msg);
            int attid = 0;
            if (index == 0)
            {
                attid = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_SPELL_IMMUNITY;
            }
            else if (index == 1)
            {
               attid = (int)PropertiesType.PlayerAttribute.PLAYER_ATTR_RISK;
            }           
            ToolTipsMgr.Instance.CreateAttributeTips(attid, ProfileAttribute.Instance.SpecialAttributes[index].transform.parent.position);

        }
        /// <summary>
        /// msg is the slot index that initAttribute wrote into the button tag. The slot's attId and
        /// position drive the tooltip, and a slot never filled by initAttribute keeps whatever
        /// attId it already had.
        /// </summary>
        void Proflie_AttTips(string msg)
        {
            int index = int.Parse(msg);
            ToolTipsMgr.Instance.CreateAttributeTips(ProfileAttribute.Instance.Attributes[index].attId, ProfileAttribute.Instance.Attributes[index].transform.position);
        }

        /// <summary>
        /// Rebuilds the model to preview a fashion. Each part is taken from, in order, the
        /// argument, the FashionMgr try ID, the player's equipped fashion, then regular equipment.
        /// A non -1 argument is stored as the try ID, so later calls with -1 keep the preview:
        /// after tryFashion(12), a call to tryFashion(-1, 7) shows chest 12 with weapon 7. With any
        /// chest fashion the body is built from chest and weapon only; otherwise head, chest, ring,
        /// shoes and weapon come from equipment.
        /// </summary>
        public void tryFashion(int fashionChest = -1, int fashionWeapon = -1)
        {        
            if (charactor != null)
            {
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true,true);
                charactor = null;
            }
            Model model = null;
            string head = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string chest = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string ring = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string shoes = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string weapon = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;
            // The weapon is resolved first because the fashion body models below need the final
            // weapon mesh.
            if (fashionWeapon != -1)
            {
                FashionMgr.Instance.TryWeaponID = fashionWeapon;
                weapon = s_item_info.GetDataById(fashionWeapon).mesh;
            }
            else
            {
                fashionWeapon = FashionMgr.Instance.TryWeaponID;
                if (fashionWeapon != -1)
                {
                    weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                else
                {
                    fashionWeapon = App.game.localUserData.fashionWeapon;
                    if (fashionWeapon != -1)
                    {
                        weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                    }
                }
            }
            // Each career selects its own base model name and trailing number. The same mapping
            // repeats in every branch here and in changeFashion and initProfile, so a new career
            // has to be added to all of them.
            if (fashionChest != -1)
            {
                FashionMgr.Instance.TryFashionID = fashionChest;
                chest = s_item_info.GetDataById(fashionChest).mesh;
                if (App.game.localUserData.Career == (int)Career.POLICY)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                }
                else if (App.game.localUserData.Career == (int)Career.CHU)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                }
                else if (App.game.localUserData.Career == (int)Career.GHOST)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                }
                else if (App.game.localUserData.Career == (int)Career.TU)
                {
                    model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                }
            }
            else
            {
                fashionChest = FashionMgr.Instance.TryFashionID;
                if (fashionChest != -1)
                {
                    chest = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                    }
                }
                else
                {
                    fashionChest = App.game.localUserData.fashionChest;
                    if (fashionChest != -1)
                    {
                        chest = s_item_info.GetDataById(fashionChest).mesh;
                        if (App.game.localUserData.Career == (int)Career.POLICY)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                        }
                        else if (App.game.localUserData.Career == (int)Career.CHU)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                        }
                        else if (App.game.localUserData.Career == (int)Career.GHOST)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                        }
                        else if (App.game.localUserData.Career == (int)Career.TU)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                        }
                    }
                    else if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, shoes, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, shoes, weapon, 3);
                    }
                }
            }
            charactor = model;
            // Adds wings for the player's wing level when the wing table has a row for it.
            s_wing_info.s_wing_info_data noenwing = s_wing_info.GetDataById(App.game.localUserData.wingLv);
            if (noenwing != null)
            {
                ModelFact.CreateWing(noenwing.model_id, charactor, App.game.localUserData.Career);
            }
			
            // Only the first skinned mesh renderer found gets the shader, while every mesh
            // renderer does. Reading .material gives each renderer its own material instance
            // before the shader is replaced.
            SkinnedMeshRenderer skinnedMeshRenderer = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skinnedMeshRenderer)
            {
                skinnedMeshRenderer.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] meshRenderer = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                 meshRenderer[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            // The idle "breath" clip loops for as long as the model is shown.
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            // fashionWeapon and fashionChest are still -1 here only when no source supplied a
            // fashion, so equipment effects are added only for parts that still show regular
            // equipment.
            if (fashionWeapon == -1)
            {
                ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, model, true);
            }
            if (fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(App.game.localUserData.necklace, App.game.localUserData.head, App.game.localUserData.weapon, App.game.localUserData.chest, App.game.localUserData.ring, App.game.localUserData.shoes, App.game.localUserData.Career, model, true);
            }
            // Resets UpCount on the anchor's GUIModel component. The tab handlers and
            // UpdateFashions reset the same counter after the view changes.
            GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != guimodel)
            {
                guimodel.UpCount = 0;
            }
            // The root and every child, inactive ones included, move to the "GUI" layer so the
            // model is drawn along with the interface.
            int hideNoCmaraLayer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = hideNoCmaraLayer;
            Transform[] charactor_trans = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform c in charactor_trans)
            {
                c.gameObject.layer = hideNoCmaraLayer;
            }
            // Placement is fixed: local offset (0, -100, 380), scale 110 and a world yaw of 170
            // degrees, which ModelControl later changes by drag. It is set after parenting so the
            // local values are relative to the anchor.
            charactor.baseModel.transform.parent = Profile.Instance.Model;
			charactor.baseModel.transform.localPosition = new Vector3 (0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110f, 110f, 110f);
            charactor.baseModel.transform.eulerAngles = new Vector3 (0f, 170f, 0f);
        }
        /// <summary>
        /// Rebuilds the model when the fashion view is switched. With bfashion true, the weapon
        /// comes from the try ID or else the equipped fashion weapon, and the chest only from the
        /// equipped fashion chest, with the chest try ID cleared when one exists. With bfashion
        /// false, the weapon comes only from the equipped fashion weapon, with the weapon try ID
        /// cleared when one exists, and the chest from the try ID, then the equipped fashion, then
        /// equipment.
        /// </summary>
        public void changeFashion(bool bfashion)
        {
            if (charactor != null)
            {

                
                App.game.resMgr.Destory(charactor.baseModel.gameObject, true,true);
                charactor = null;
            }
            Model model = null;
            string head = s_item_info.GetDataById(App.game.localUserData.head).mesh;
            string chest = s_item_info.GetDataById(App.game.localUserData.chest).mesh;
            string ring = s_item_info.GetDataById(App.game.localUserData.ring).mesh;
            string shoes = s_item_info.GetDataById(App.game.localUserData.shoes).mesh;
            string weapon = s_item_info.GetDataById(App.game.localUserData.weapon).mesh;
            // Both start at -1 so the effect checks at the end add equipment effects for any part
            // that no fashion replaced.
            int fashionWeapon = -1, fashionChest = -1;
            if (bfashion)
            {
                fashionWeapon = FashionMgr.Instance.TryWeaponID;
                if (fashionWeapon != -1)
                {
                    weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                else
                {
                    fashionWeapon = App.game.localUserData.fashionWeapon;
                    if (fashionWeapon != -1)
                    {
                        weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                    }
                }

                // Only the equipped chest fashion counts here; when one exists, a previewed chest
                // is dropped by resetting TryFashionID.
                fashionChest = App.game.localUserData.fashionChest;
                if (fashionChest != -1)
                {
                    FashionMgr.Instance.TryFashionID = -1;
                    chest = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                    }
                }
                else if (App.game.localUserData.Career == (int)Career.POLICY)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, shoes, weapon, 2);
                }
                else if (App.game.localUserData.Career == (int)Career.CHU)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, shoes, weapon, 1);
                }
                else if (App.game.localUserData.Career == (int)Career.TU)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, shoes, weapon, 1);
                }
                else if (App.game.localUserData.Career == (int)Career.GHOST)
                {
                    model = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, shoes, weapon, 3);
                }
            }
            else
            {
                
                // When the player has no fashion weapon, TryWeaponID is left untouched and the
                // equipment weapon is shown.
                fashionWeapon = App.game.localUserData.fashionWeapon;
                if( fashionWeapon != -1 )
                {
                    FashionMgr.Instance.TryWeaponID = -1;
                    weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                
                fashionChest = FashionMgr.Instance.TryFashionID;
                if (fashionChest != -1)
                {
                    chest = s_item_info.GetDataById(fashionChest).mesh;
                    if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                    }
                }
                else
                {
                    fashionChest = App.game.localUserData.fashionChest;
                    if (fashionChest != -1)
                    {
                        chest = s_item_info.GetDataById(fashionChest).mesh;
                        if (App.game.localUserData.Career == (int)Career.POLICY)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                        }
                        else if (App.game.localUserData.Career == (int)Career.CHU)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                        }
                        else if (App.game.localUserData.Career == (int)Career.GHOST)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                        }
                        else if (App.game.localUserData.Career == (int)Career.TU)
                        {
                            model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                        }
                    }
                    else if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, shoes, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, shoes, weapon, 3);
                    }
                }
            }
            charactor = model;
            s_wing_info.s_wing_info_data wing = s_wing_info.GetDataById(App.game.localUserData.wingLv);
            if (wing != null)
            {
                ModelFact.CreateWing(wing.model_id, charactor, App.game.localUserData.Career);
            }

            SkinnedMeshRenderer skinnedMeshRenderer = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skinnedMeshRenderer)
            {
                skinnedMeshRenderer.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] meshRenderer = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                meshRenderer[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            if (fashionWeapon == -1)
            {
                ModelFact.CreateWeaponEffect(App.game.localUserData.weapon, model, true);
            }
            if (fashionChest == -1)
            {
                ModelFact.CreateRoleEffect(App.game.localUserData.necklace, App.game.localUserData.head, App.game.localUserData.weapon, App.game.localUserData.chest, App.game.localUserData.ring, App.game.localUserData.shoes, App.game.localUserData.Career, model, true);
            }
            GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != guimodel)
            {
                guimodel.UpCount = 0;
            }
            int hideNoCmaraLayer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = hideNoCmaraLayer;
            Transform[] charactor_trans = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform c in charactor_trans)
            {
                c.gameObject.layer = hideNoCmaraLayer;
            }

            charactor.baseModel.transform.parent = Profile.Instance.Model;
			charactor.baseModel.transform.localPosition = new Vector3 (0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110f, 110f, 110f);
            charactor.baseModel.transform.eulerAngles = new Vector3(0f, 170f, 0f);
        }

        /// <summary>
        /// Fills the window from a server profile for the local player or another role. For the
        /// local player, fashions come from local user data; for another role, from data.fashions.
        /// It then builds the model and fills the six equipment slots with refine icons. It sets
        /// the header labels, VIP badge and combat power, stores the role fields used by the chat
        /// and friend handlers, raises the profile finished event and sets the main title.
        /// </summary>
        public void initProfile(profile.ProfileInfoResponse data)
        {
            // Viewing another role puts the window into its other-user mode, passing true when the
            // friend relation level is 1.
            if (data.role_id != App.game.localUserData.UserID)
            {
               
                    Profile.Instance.IsOtherUser(data.friend_relation_level == 1);
            }


            // These stay -1 for the local player; only the other-role branch fills them from
            // data.fashions.
            int fashionWeapon = -1, fashionChest = -1;
            Model model = null;
            string head = s_item_info.GetDataById(data.equipment.head).mesh;
            string chest = s_item_info.GetDataById(data.equipment.chest).mesh;
            string ring = s_item_info.GetDataById(data.equipment.ring).mesh;
            string shoes = s_item_info.GetDataById(data.equipment.shoes).mesh;
            string weapon = s_item_info.GetDataById(data.equipment.weapon).mesh;
            if (data.role_id == App.game.localUserData.UserID)
            {
                
                // For the local player, the fashion model is built with the local user data
                // career, while the equipment model uses data.career.
                if (App.game.localUserData.fashionWeapon != -1)
                {
                    weapon = s_item_info.GetDataById(App.game.localUserData.fashionWeapon).mesh;
                }

                if (App.game.localUserData.fashionChest != -1)
                {
                    chest = s_item_info.GetDataById(App.game.localUserData.fashionChest).mesh;
                    if (App.game.localUserData.Career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                    }
                    else if (App.game.localUserData.Career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                    }
                    else if (App.game.localUserData.Career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                    }
                    else if (App.game.localUserData.Career == (int)Career.TU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                    }

                }
                else
                {
                    if (data.career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, shoes, weapon, 2);
                    }
                    else if (data.career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (data.career == (int)Career.TU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (data.career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, shoes, weapon, 3);
                    }
                }
            }
            else
            {
                // Scans the viewed role's fashion ids: smalltype 1 is a weapon fashion and 2 a
                // chest fashion, and a later entry of the same kind overrides an earlier one. Ids
                // missing from the item table are skipped.
                for (int i = 0; i < data.fashions.Count; i++)
                {
                    s_item_info.s_item_info_data itme = s_item_info.GetDataById(data.fashions[i]);
                    if ( itme != null)
                    {
                        if (itme.smalltype == 1)
                        {
                            fashionWeapon = itme.id;
                        }
                        else if (itme.smalltype == 2)
                        {
                            fashionChest = itme.id;
                        }
                    }
                }
                if (fashionWeapon != -1)
                {
                    weapon = s_item_info.GetDataById(fashionWeapon).mesh;
                }
                if (fashionChest != -1)
                {
                    chest = s_item_info.GetDataById(fashionChest).mesh;
                    if (data.career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hou_base", chest, weapon, 2);
                    }
                    else if (data.career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_hu_base", chest, weapon, 1);
                    }
                    else if (data.career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_niu_base", chest, weapon, 3);
                    }
                    else if (data.career == (int)Career.TU)
                    {
                        model = ModelFact.CreateFashionAvatarModel("ch_pc_tu_base", chest, weapon, 1);
                    }

                }
                else
                {
                    if (data.career == (int)Career.POLICY)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hou_base", head, chest, ring, shoes, weapon, 2);
                    }
                    else if (data.career == (int)Career.CHU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_hu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (data.career == (int)Career.TU)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_tu_base", head, chest, ring, shoes, weapon, 1);
                    }
                    else if (data.career == (int)Career.GHOST)
                    {
                        model = ModelFact.CreateAvatarModel("ch_pc_niu_base", head, chest, ring, shoes, weapon, 3);
                    }
                }
            }
            charactor = model;
            
            s_wing_info.s_wing_info_data noenwing = s_wing_info.GetDataById(data.wing_id);
            if (noenwing != null)
            {
                ModelFact.CreateWing(noenwing.model_id, charactor, data.career);
            }
			
            SkinnedMeshRenderer skinnedMeshRenderer = charactor.baseModel.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skinnedMeshRenderer)
            {
                skinnedMeshRenderer.material.shader = Shader.Find("Seed/chooseCharacter");
            }
            MeshRenderer[] meshRenderer = charactor.baseModel.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < meshRenderer.Length; i++)
            {
                meshRenderer[i].material.shader = Shader.Find("Seed/chooseCharacter");
            }
            charactor.baseModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            charactor.baseModel.GetComponent<Animation>().CrossFade("breath");
            // Effects are skipped for parts covered by a fashion. For the local player this is
            // judged from local user data, for another role from the fashions found above.
            if (data.role_id == App.game.localUserData.UserID)
            {
                if (App.game.localUserData.fashionChest == -1)
                {
                    ModelFact.CreateRoleEffect(data.equipment.necklace,data.equipment.head, data.equipment.weapon, data.equipment.chest, data.equipment.ring, data.equipment.shoes,data.career, model, true);
                }
                if (App.game.localUserData.fashionWeapon == -1)
                {
                    ModelFact.CreateWeaponEffect(data.equipment.weapon, model, true);
                }
            }
            else
            { 
                if (fashionChest == -1)
                {
                    ModelFact.CreateRoleEffect(data.equipment.necklace, data.equipment.head, data.equipment.weapon, data.equipment.chest, data.equipment.ring, data.equipment.shoes, data.career, model, true);
                }
                if (fashionWeapon == -1)
                {
                    ModelFact.CreateWeaponEffect(data.equipment.weapon, model, true);
                }
            }
            GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != guimodel)
            {
                guimodel.UpCount = 0;
            }
            int hideNoCmaraLayer = LayerMask.NameToLayer("GUI");
            charactor.baseModel.layer = hideNoCmaraLayer;
            Transform[] charactor_trans = charactor.baseModel.GetComponentsInChildren<Transform>(true);
            foreach (Transform c in charactor_trans)
            {
                c.gameObject.layer = hideNoCmaraLayer;
            }

            charactor.baseModel.transform.parent = Profile.Instance.Model;
			charactor.baseModel.transform.localPosition = new Vector3 (0, -100, 380);
            charactor.baseModel.transform.localScale = new Vector3(110f, 110f, 110f);
            charactor.baseModel.transform.eulerAngles = new Vector3(0f, 170f, 0f);

            // Slot order is fixed by this list: necklace 0, head 1, weapon 2, chest 3, ring 4,
            // shoes 5. Profile_ClickItem relies on it.
            if (SysUtil.HasValue(data.equipment))
            {
                List<int> equips = new List<int>();
                equips.Add(data.equipment.necklace);
                equips.Add(data.equipment.head);
                equips.Add(data.equipment.weapon);
                equips.Add(data.equipment.chest);
                equips.Add(data.equipment.ring);
                equips.Add(data.equipment.shoes);
               
                   
                for (int i = 0; i < equips.Count; i++)
                {
                    Debuger.Log("equips[i] " + i + " , " + equips[i]);
                    
                    s_item_info.s_item_info_data item = s_item_info.GetDataById(equips[i]);
                    // An id missing from the item table clears the slot: Id -1 and an empty icon.
                    if (item != null)
                    {
                        ProfileEquipment.Instance.EquipmentItems[i].Id = item.id;
                        ProfileEquipment.Instance.EquipmentItems[i].Icon.SetTexture(item.icon);
                        ProfileEquipment.Instance.EquipmentItems[i].bg.spriteName = CommonTools.GetItemQualityBg(item.quality);
                        ProfileEquipment.Instance.EquipmentItems[i].Level.text = "Lv" + item.requireLevel;
                        int itemRype = item.smalltype;
 
                        // Refine level for the slot is taken from the last refine entry whose
                        // position type equals the item's smalltype, and 0 when none matches.
                        int equipLv = 0;
                        for (int k = 0; k < data.refine_list.Count; k++)
                        {
                            if (data.refine_list[k].position_type == itemRype)
                            {
                                equipLv = data.refine_list[k].level;
                            }
                        }
                        // Looks up refine rows by career, item type and level. refine[0] is read
                        // without a count check, so the table must have a row for every such
                        // combination, level 0 included.
                        List<s_equip_refine_info.s_equip_refine_info_data> refine = s_equip_refine_info.GetDataByQuery(
                            new string[3] { "requireCareer", "type", "level" },
                            new string[3] { "==", "==", "==" },
                            new string[3] { data.career.ToString(), itemRype.ToString(), equipLv.ToString() });

                        // The first row's comma-separated icon names fill the devour sprites in
                        // order, and the remaining sprites are hidden by scale zero. With two
                        // names and four sprites, sprites 0 and 1 show and sprites 2 and 3 hide.
                        string[] icons = refine[0].icon.Split(',');
                        for (int j = 0; j < ProfileEquipment.Instance.EquipmentItems[i].devour.Length; j++)
                        {

                             if (j < icons.Length)
                             {
                                 ProfileEquipment.Instance.EquipmentItems[i].devour[j].spriteName = icons[j];
                                 ProfileEquipment.Instance.EquipmentItems[i].devour[j].gameObject.transform.localScale = Vector3.one;
                             }
                             else
                             {
                                 ProfileEquipment.Instance.EquipmentItems[i].devour[j].gameObject.transform.localScale = Vector3.zero;
                             }
                        }
                    }
                    else
                    {
                        ProfileEquipment.Instance.EquipmentItems[i].Id = -1;
                        ProfileEquipment.Instance.EquipmentItems[i].Icon.SetTexture(string.Empty);
                    }              
                }
            }

            if (SysUtil.HasValue(data))
            {
                Profile.Instance.NickName.text = data.nickname;
                Profile.Instance.Level.text = App.game.multiLangMgr.GetText(10491) + ":" + data.level.ToString();
                s_league_info.s_league_info_data league = CommonTools.GetLeagueInfo(data.league);
                if (league != null)
                {
                    Profile.Instance.League.text = App.game.multiLangMgr.GetText(league.name);
                }
                
                Profile.Instance.Exp.text = data.exp + "/" + data.expmax;
                // Promotion stage is level / 10 + 1, so level 25 gives stage 3. When no row exists
                // for that stage, level / 10 (2 here) is tried. If that also fails, the career
                // label keeps its previous text.
                int stage1 = data.level / 10 + 1;
                List<s_promotion_info.s_promotion_info_data> dataList = null;
                dataList = s_promotion_info.GetDataByQuery(new string[] { "career", "stage" }, new string[] { "==", "=="}, new string[] { data.career.ToString(),stage1.ToString()});
                if (dataList.Count > 0)
                {
                    Profile.Instance.Career.text = App.game.multiLangMgr.GetText("career") + ":" + App.game.multiLangMgr.GetText(dataList[0].careerName);
                }
                else
                {
                    int stage2 = data.level / 10;
                    List<s_promotion_info.s_promotion_info_data> dataList2 = s_promotion_info.GetDataByQuery(new string[] { "career", "stage" }, new string[] { "==", "=="}, new string[] { data.career.ToString(),stage2.ToString()});
                    if (dataList2.Count > 0)
                    {
                        Profile.Instance.Career.text = App.game.multiLangMgr.GetText("career") + ":" + App.game.multiLangMgr.GetText(dataList2[0].careerName);
                    }
                }
                Profile.Instance.UserId.text = App.game.multiLangMgr.GetText("friends_userid") + data.role_id.ToString();
            }
            // Kept for the chat, add-friend and delete-friend handlers, which act on the last
            // shown role.
            role_id = data.role_id;
            role_level = data.level;
            role_career = data.career;
            role_name = data.nickname;
            // role_relation changes only when the response's relation passes SysUtil.HasValue, so
            // an absent value leaves the previous role's relation in place.
            if(SysUtil.HasValue(data.friend_relation_level))
            {
                role_relation = data.friend_relation_level;
            }
            // The badge sprite name pads single digits: level 7 gives "vip_07" and level 12 gives
            // "vip_12". Every UISprite under the badge gets the same name. A level of 0 or below
            // hides the badge by scale zero.
            if (data.vip_level > 0)
            {
                Profile.Instance.VIP.localScale = Vector3.one;
                UISprite[] sprites = Profile.Instance.VIP.gameObject.GetComponentsInChildren<UISprite>(true);
                foreach (UISprite sprite in sprites)
                {
                    if (data.vip_level < 10)
                        sprite.spriteName = "vip_0" + data.vip_level;
                    else
                        sprite.spriteName = "vip_" + data.vip_level;
                }
            }
            else
            {
                Profile.Instance.VIP.localScale = Vector3.zero;
            }
            Profile.Instance.FightingCapacity.text = data.combat_power.ToString();
            // Needs RegisterEvents to have assigned this delegate.
            ProFinishEventCallBack();

            // The local player's guild title uses local guild data. Another role's title uses
            // group_info, with its level passed as the guild status id, or no guild data at all
            // when group_info is absent.
            if (data.role_id == App.game.localUserData.UserID)
            {                 
                SetMainTitle(data.title_id);
            }
            else if(data.group_info != null)
            {
                SetMainTitle(data.title_id, false, data.group_info.name, (int)data.group_info.level);
            }
            else
            {
                SetMainTitle(data.title_id, false); 
            }
            
        }

        /// <summary>
        /// Formats a remaining time in seconds as text 700394 followed by whole days or whole
        /// hours. Days are used when at least one full day remains, and anything under an hour
        /// shows as 1 hour. For example, 90000 gives 1 day, 7200 gives 2 hours and 1800 gives 1
        /// hour. h counts total hours, but it is only shown when under a day.
        /// </summary>
        public string GetTimes(int time)
        {
            string str = string.Empty;
            int d = time / (60 * 60 * 24);
            int h = time / (60 * 60);
            if (d > 0)
            {
                str = d.ToString() + App.game.multiLangMgr.GetText(700392);
            }
            else if (h > 0)
            {
                str = h.ToString() + App.game.multiLangMgr.GetText(700393);
            }
            else
            {
                h = 1;
                str = h.ToString() + App.game.multiLangMgr.GetText(700393);
            }

            string str2 = App.game.multiLangMgr.GetText(700394);
            str2 += str;
            return str2;
        }

        /// <summary>
        /// Extends a fashion's leave_time locally to match the chosen duration, then refreshes its
        /// time label. daystate 1 adds day × 86400 seconds, so 7 days adds 604800. daystate 2 adds
        /// day2 days when positive and otherwise sets leave_time to 0. type 1 selects the weapon
        /// list and type 2 the chest list; any other type changes leave_time without touching the
        /// UI.
        /// </summary>
        public void UpdateTime(FashionInfo info)
        {
            if (info != null)
            {
                if (info.daystate == 1)
                {
                    info.leave_time += info.day * 60 * 60 * 24;
                }
                else if (info.daystate == 2)
                {
                    if (info.day2 > 0)
                    {
                        info.leave_time += info.day2 * 60 * 60 * 24;
                    }
                    else
                    {
                        info.leave_time = 0;
                    }
                }
                FashionTimeItem item = null;
                if (info.type == 1)
                {
                    item = Profile.Instance.GetWeaponFashionTimeItemById(info.fashionid);
                    if (item != null)
                    {
                        item.time.text = GetTimes(info.leave_time);
                    }
                }
                else if (info.type == 2)
                {
                    item = Profile.Instance.GetFashionTimeItemById(info.fashionid);
                    if (item != null)
                    {
                        item.time.text = GetTimes(info.leave_time);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the price of the selected duration onto the fashion's time entry: daystate 1 uses
        /// count, itemicon and itemname, and daystate 2 the second set. Any other daystate writes 0
        /// and empty strings.
        /// </summary>
        public void UpdateItem(FashionInfo info)
        {
            if (info != null)
            {
                int count = 0;
                string icon = string.Empty;
                string name = string.Empty;
                if (info.daystate == 1)
                {
                    count = info.count;
                    icon = info.itemicon;
                    name = info.itemname;
                }
                else if (info.daystate == 2)
                {
                    count = info.count2;
                    icon = info.itemicon2;
                    name = info.itemname2;
                }
                FashionTimeItem item = null;
                if (info.type == 1)
                {
                    item = Profile.Instance.GetWeaponFashionTimeItemById(info.fashionid);
                    if (item != null)
                    {
                        item.count.text = count.ToString();
                        item.icon.SetTexture(icon);
                        item.itemname.text = name;
                    }
                }
                else if (info.type == 2)
                {
                    item = Profile.Instance.GetFashionTimeItemById(info.fashionid);
                    if (item != null)
                    {
                        item.count.text = count.ToString();
                        item.icon.SetTexture(icon);
                        item.itemname.text = name;
                    }
                }
            }
        }

        /// <summary>
        /// Builds both fashion lists from the fashion table rows for the local career. Each row's
        /// comma-separated fields are split, and a row needs at least two price types and two
        /// durations to be listed. Per-fashion state lives in a FashionInfo from FashionMgr,
        /// created and added when missing, so repeated calls reuse existing state. Labels for
        /// durations, prices, bonus properties and remaining time go to the chest list for
        /// smalltype 2 or the weapon list for smalltype 1.
        /// </summary>
        public void UpdateFashions()
        {
            
            List<s_fashion_info.s_fashion_info_data> datalist = null;
            datalist = s_fashion_info.GetDataByQuery(new string[1] { "requireCareer" }, new string[1] { "==" }, new string[1] { App.game.localUserData.Career.ToString() });
            for (int i = 0; i < datalist.Count; i++)
            {
                s_fashion_info.s_fashion_info_data fashion = datalist[i];
                s_item_info.s_item_info_data item = s_item_info.GetDataById(fashion.id);
                string itembuy = fashion.item;
                string timebuy = fashion.time;
                string itemType = fashion.type;
                string itemTypeNum = fashion.type_number;
                string itemProperties = item.properties;
                string itempropertiesvalue = item.propertiesValue;
                
                string[] typenum = itemTypeNum.Split(',');
                string[] type = itemType.Split(',');
                string[] id = itembuy.Split(',');
                string[] time = timebuy.Split(',');
                string[] pros = itemProperties.Split(',');
                string[] prosvalue = itempropertiesvalue.Split(',');
                // Rows with a single price type or a single duration are skipped entirely,
                // FashionMgr registration included.
                if (item != null && type.Length > 1 && time.Length > 1)
                { 
                    FashionInfo info = null;
                    info = FashionMgr.Instance.GetFashionById(fashion.id);
                    if (info == null)
                    {
                        info = new FashionInfo();
                        info.fashionid = fashion.id;
                    }
                    else
                    {
                        // An existing fashion with no time left is set to state 0, the state for
                        // which the press handlers show the buy button.
                        if (info.leave_time == 0)
                        {
                            info.state = 0;
                        }
                    }
                    info.type = item.smalltype;
                    // time[0] and time[1] are the two durations in days, and typenum[0] and
                    // typenum[1] their prices. count2 keeps its previous value when only one price
                    // is given.
                    info.day = int.Parse(time[0]);
                    info.day2 = int.Parse(time[1]);
                    int type1 = int.Parse(type[0]);
                    info.itemtype = type1;                   
                    info.count = int.Parse(typenum[0]);
                    if (typenum.Length > 1)
                    {
                        info.count2 = int.Parse(typenum[1]);
                    }
                    int itemid = 0;
                    string str = App.game.multiLangMgr.GetText(item.name);
                    string icon = string.Empty;
                    string itemname = string.Empty;

                    string str1 = string.Empty;
                    string str2 = string.Empty;
                    string str3 = string.Empty;
                    string str4 = string.Empty;
                    string str5 = string.Empty;
                    string str6 = string.Empty;
                    string str7 = string.Empty;
                    string str8 = string.Empty;
                    string str9 = string.Empty;
                    string str10 = string.Empty;                   
                    // Price type 5 gets no generic resource icon or name here. For other types the
                    // generic name and icon are stored, and the price label is the count alone.
                    if (type1 != 5)
                    {
                        icon = CommonTools.GetPackageResIconName(type1);
                        itemname = CommonTools.GetPackageResName(type1);
                        info.itemname = itemname;
                        info.itemicon = icon;
                        str9 = info.count.ToString();
                        str10 = icon; 

                    }
                    int type2 = int.Parse(type[1]);
                    info.itemtype2 = type2;
                    if (type2 != 5)
                    {
                        icon = CommonTools.GetPackageResIconName(type2);
                        itemname = CommonTools.GetPackageResName(type2);
                        info.itemname2 = itemname;
                        info.itemicon2 = icon;
                    }
                    // Up to three bonus properties become "name+value" strings; a value of 30
                    // gives "+30" after the name. When the name and value lists differ in length,
                    // such as two names and three values, none are shown.
                    if (pros.Length == 1 && prosvalue.Length == 1)
                    {
                        str5 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[0])).name) + "+" + int.Parse(prosvalue[0]);
                    }
                    else if (pros.Length == 2 && prosvalue.Length == 2)
                    {
                        str5 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[0])).name) + "+" + int.Parse(prosvalue[0]);
                        str6 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[1])).name) + "+" + int.Parse(prosvalue[1]);
                    }
                    else if (pros.Length >= 3 && prosvalue.Length >= 3)
                    {
                        str5 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[0])).name) + "+" + int.Parse(prosvalue[0]);
                        str6 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[1])).name) + "+" + int.Parse(prosvalue[1]);
                        str7 = App.game.multiLangMgr.GetText(s_common_properties_info.GetDataById(int.Parse(pros[2])).name) + "+" + int.Parse(prosvalue[2]);
                    }
                    // A leave_time above 0 shows the remaining time, -1 shows nothing and 0 shows
                    // text 700396. Other negative values leave the label empty.
                    if (info.leave_time > 0)
                    {
                        str8 = GetTimes(info.leave_time);
                    }
                    else if (info.leave_time == -1)
                    {
                        str8 = string.Empty;
                    }
                    else if (info.leave_time == 0)
                    {
                        str8 = App.game.multiLangMgr.GetText(700396);
                    }
                    
                    
                    // str1 labels the first duration in days and str2 the second; a second
                    // duration of 0 or less uses text 700393 instead of a day count.
                    if (info.day > 0)
                    {
                        str1 = info.day.ToString() + App.game.multiLangMgr.GetText(700392);
                    }
                    if (info.day2 > 0)
                    {
                        str2 = info.day2.ToString() + App.game.multiLangMgr.GetText(700392);
                    }
                    else
                    {
                        str2 = App.game.multiLangMgr.GetText(700393);
                    }
                    // When two item ids are given, both prices are items. Their icons and names
                    // come from those ids and override the generic ones set above, and the price
                    // label includes the item name. With fewer ids itemid stays 0, which
                    // certianBuyFashion reads as a currency price.
                    if (id.Length > 1)
                    {
                        itemid = int.Parse(id[0]);
                        info.itemid = itemid;
                        info.itemid2 = int.Parse(id[1]);
                        icon = CommonTools.GetPackageResIconName(type1, itemid);
                        itemname = CommonTools.GetPackageResName(type1, itemid);
                        info.itemname = itemname;
                        info.itemicon = icon;

                        icon = CommonTools.GetPackageResIconName(type2, info.itemid2);
                        itemname = CommonTools.GetPackageResName(type2, info.itemid2);
                        info.itemname2 = itemname;
                        info.itemicon2 = icon;

                        str9 = info.count.ToString() + info.itemname;
                        str10 = string.Empty;
                    }
                    else
                    {
                        itemid = 0;
                    }

					if(item.smalltype == 2)
					{
						Profile.Instance.AddFashionItem(fashion.id, itemid, info.state, info.count, str, item.icon, icon, str1, str2, str8, str5, str6, str7, itemname, str9, string.Empty);
					}
					else if(item.smalltype == 1)
					{
						Profile.Instance.AddFashionWeaponItem(fashion.id, itemid, info.state, info.count, str, item.icon, icon, str1, str2, str8, str5, str6, str7, itemname, str9, string.Empty);
					}
				
					// Only newly created infos are added here; existing ones were updated in place
					// above.
					if(FashionMgr.Instance.GetFashionById(fashion.id)  == null)
					{
                    	FashionMgr.Instance.AddFashion(info);
					}
                }
            }
            // Raised after both lists are filled; needs RegisterEvents to have assigned the
            // delegate.
            FashionFinishEventCallBack();
            GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != guimodel)
            {
                guimodel.UpCount = 0;
            }
        }

        /// <summary>
        /// Handles a press on a chest fashion. For state 0 it swaps the list entry for its time
        /// entry, shows the buy button, hides the delay button and previews the fashion. For any
        /// other state it only previews. The preview is skipped when that fashion is already the
        /// try ID, so the model is not rebuilt needlessly. Both paths then ask FashionMgr to update
        /// the UI state.
        /// </summary>
        void Profile_FashionPress(string msg)
        {
            int fashionid = int.Parse(msg);
            FashionItem item = Profile.Instance.GetFashionItemById(fashionid);
            FashionInfo info = FashionMgr.Instance.GetFashionById(fashionid);
            if (item != null && info != null)
            {
                FashionTimeItem timeItem = Profile.Instance.GetFashionTimeItemById(fashionid);
                if (timeItem != null)
                {
                    if (info.state == 0)
                    {
                        info.uistate = 1;
                        item.gameObject.SetActive(false);
                        timeItem.gameObject.SetActive(true);													  
                        if (FashionMgr.Instance.TryFashionID != info.fashionid)
                        {
                            tryFashion(info.fashionid, -1);
                        }
                        timeItem.buybutton.gameObject.SetActive(true);
                        timeItem.delaybutton.gameObject.SetActive(false);
						
                    }
                    else
					{						 
                        if (FashionMgr.Instance.TryFashionID != info.fashionid)
                        {
                            tryFashion(info.fashionid, -1);
                        }
					}
                }

                FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
            }
        }

        /// <summary>
        /// Weapon counterpart of Profile_FashionPress, using the weapon lists and TryWeaponID.
        /// </summary>
        void Profile_wFashionPress(string msg)
        {
            int fashionid = int.Parse(msg);
            FashionItem item = Profile.Instance.GetWeaponFashionItemById(fashionid);
            FashionInfo info = FashionMgr.Instance.GetFashionById(fashionid);
            if (item != null && info != null)
            {
                FashionTimeItem timeItem = Profile.Instance.GetWeaponFashionTimeItemById(fashionid);
                if (timeItem != null)
                {
                    if (info.state == 0)
                    {
                        info.uistate = 1;
                        item.gameObject.SetActive(false);
                        timeItem.gameObject.SetActive(true);
						if (FashionMgr.Instance.TryWeaponID != info.fashionid)
						{
							tryFashion(-1, info.fashionid);
						}
                        timeItem.buybutton.gameObject.SetActive(true);
                        timeItem.delaybutton.gameObject.SetActive(false);
                    }
                    else
					{
						if (FashionMgr.Instance.TryWeaponID != info.fashionid)
						{
							tryFashion(-1, info.fashionid);
						}
					}
                }
                FashionMgr.Instance.UpdateFashionUIState(info.fashionid, 0, info.type);
            }
        }

        /// <summary>
        /// Marks attributes as stale so the next attribute tab tap requests them, records the id in
        /// FashionMgr.CurFashionID and asks the server to wear the fashion. Ids of 0 or below are
        /// ignored.
        /// </summary>
        void Profile_TakeOn(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                bUpdateProp = true;
                FashionMgr.Instance.CurFashionID = id;
                MsgUserInfo.WearFashion(id);
             
            }
        }

        /// <summary>
        /// Same as Profile_TakeOn, but asks the server to remove the fashion.
        /// </summary>
        void Profile_TakeOff(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                bUpdateProp = true;
                FashionMgr.Instance.CurFashionID = id;
                MsgUserInfo.UnWearFashion(id);
                
            }
        }

        /// <summary>
        /// Players below the "role_init_fashion" level get a tip instead of the fashion tab.
        /// Otherwise the package fashion list is requested while bFashion is false; once it is
        /// true, a tap only resets the model's counter.
        /// </summary>
        void Profile_FashionTap(string msg)
        {
            int initlevel = int.Parse(SysDef.GetConfig("role_init_fashion"));
            if (Profile.Instance.tapGroup != null && initlevel > App.game.localUserData.Level)
            {
                ObtainTipsFrame.AddStringTip(App.game.multiLangMgr.GetText(700498));
            }
            else
            {
                if (!bFashion)
                {
                    MsgUserInfo.FindPackageFashion();
                }
                else
                {
                    GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
                    if (null != guimodel)
                    {
                        guimodel.UpCount = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Requests battle scores on the first tap only; Start clears the flag.
        /// </summary>
        void Profile_BattleTap(string msg)
        {

            if (!bBattle)
            {
                bBattle = true;
                MsgProfile.SendBattleScore();
            }
        }

        /// <summary>
        /// Requests attributes only when a fashion change set bUpdateProp, then clears it so
        /// repeated taps do not resend.
        /// </summary>
        void Profile_PropTap(string msg)
        {
              
            if (bUpdateProp)
            {
                bUpdateProp = false;
                MsgProfile.SendAttribute();
            }
           
             GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
             if (null != guimodel)
             {
                 guimodel.UpCount = 0;
             }

        }

        /// <summary>
        /// Cleared in Start; while false, each fashion tab tap requests the package fashion list.
        /// </summary>
        public bool bFashion;
		
		/// <summary>
		/// Final purchase step after confirmation. It checks the price of the selected duration: an
		/// item price against the bag count, otherwise a currency price against the matching local
		/// user data field. It shows a tip and stops when the player is short, and price types not
		/// listed pass unchecked. A fashion whose leave_time is not 0 is then bought; one at 0 is
		/// extended.
		/// </summary>
		private void certianBuyFashion(int id)
		{
			if (id > 0)
			{
				
                FashionMgr.Instance.CurFashionID = id;
				FashionInfo info = FashionMgr.Instance.GetFashionById(id);
                if( info != null )
                {
					string tips = string.Empty;
					if(info.daystate == 1)
					{
						if(info.itemid > 0)
						{
							// A price of 5 with 3 of the item in the bag shows the tip and sends
							// nothing.
							if(info.count > BagMgr.Instance.GetItemNumById(info.itemid))
							{
								tips = App.game.multiLangMgr.GetText(700349, info.itemname);
								ObtainTipsFrame.AddStringTip(tips);
								return;
							}
						}
						else
						{
		                    if (info.itemtype == (int)ResProperty.PROPERTY_COIN)
		                    {
		                        if (info.count > App.game.localUserData.Coin)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_DIAMOND_BLUE)
		                    {
		                        if (info.count > App.game.localUserData.Diaminds_Blue)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_ESSENCE)
		                    {
		                        if (info.count > App.game.localUserData.Essence)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_DENOUNCE)
		                    {
		                        if (info.count > App.game.localUserData.Denounce)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_PETSOUL)
		                    {
		                        if (info.count > App.game.localUserData.PetSoul)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_WORDSSOUL)
		                    {
		                        if (info.count > App.game.localUserData.WordsSoul)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype == (int)ResProperty.PROPERTY_STAMINA)
		                    {
		                        if (info.count > App.game.localUserData.Stamina)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
						}
					}
					else if(info.daystate == 2)
					{
						if(info.itemid2 > 0)
						{
							if (info.count2 > BagMgr.Instance.GetItemNumById(info.itemid2)) 
		                    {
		                    	tips = App.game.multiLangMgr.GetText(700349, info.itemname2);
								ObtainTipsFrame.AddStringTip(tips);
		                        return;
		                    }
						}
						else
						{
		                    if (info.itemtype2 == (int)ResProperty.PROPERTY_COIN)
		                    {
		                        if (info.count2 > App.game.localUserData.Coin)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_DIAMOND_BLUE)
		                    {
		                        if (info.count2 > App.game.localUserData.Diaminds_Blue)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_ESSENCE)
		                    {
		                        if (info.count2 > App.game.localUserData.Essence)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_DENOUNCE)
		                    {
		                        if (info.count2 > App.game.localUserData.Denounce)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_PETSOUL)
		                    {
		                        if (info.count2 > App.game.localUserData.PetSoul)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_WORDSSOUL)
		                    {
		                        if (info.count2 > App.game.localUserData.WordsSoul)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
		                    else if (info.itemtype2 == (int)ResProperty.PROPERTY_STAMINA)
		                    {
		                        if (info.count2 > App.game.localUserData.Stamina)
		                        {
		                        	tips = App.game.multiLangMgr.GetText(700349, info.itemname);
									ObtainTipsFrame.AddStringTip(tips);
		                            return;
		                        }
		                    }
						}
					}
					// Attributes are marked stale before the request goes out, so the attribute
					// tab reloads them afterwards.
					bUpdateProp = true;
                    if (info.leave_time != 0)
                    {                       
                        MsgUserInfo.BuyFashion(id, info.daystate);//购买符文
                    }
                    else
                    {                   
                        MsgUserInfo.FashionExtendTime(id, info.daystate);//续费
                    }    
                }                   
            }
        }
        /// <summary>
        /// Opens the confirmation dialog for a chest fashion. The id is kept in
        /// currentSelectFashionID until the dialog answers.
        /// </summary>
        void Profile_Buy(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                FashionMgr.Instance.CurFashionID = id;
                FashionInfo info = FashionMgr.Instance.GetFashionById(id);
                if (info != null)
                {
                    currentSelectFashionID = id;
                    buyDayFashionConfirm();
                }
            }
        }

        /// <summary>
        /// Shared by the chest and weapon buy flows; a later buy press overwrites it before the
        /// dialog is answered.
        /// </summary>
        public int currentSelectFashionID;
        /// <summary>
        /// Builds the confirmation text (5755) from the fashion name, the selected duration's label
        /// and its price, then shows a cancel/confirm dialog. The list entry and time entry are
        /// read without null checks, so both must exist for any id that FashionMgr knows.
        /// </summary>
        void buyDayFashionConfirm()
        {
            string m_title = string.Empty;
            if (currentSelectFashionID > 0)
            {
                FashionMgr.Instance.CurFashionID = currentSelectFashionID;
                FashionInfo info = FashionMgr.Instance.GetFashionById(currentSelectFashionID);
                if (info != null)
                {
                    FashionItem _item = Profile.Instance.GetFashionItemById(currentSelectFashionID);
                    FashionTimeItem _timeItem = Profile.Instance.GetFashionTimeItemById(currentSelectFashionID);
                    if (info.daystate == 1)
                    {
                        m_title = App.game.multiLangMgr.GetText(5755, _item.fashionname.text, _timeItem.day1.text, info.count.ToString());
                    }
                    else
                    {
                        m_title = App.game.multiLangMgr.GetText(5755, _item.fashionname.text, _timeItem.day2.text, info.count2.ToString());
                    }                    
                }
            }
            // The dialog is shown even when no text was built, with an empty title.
            SelectDialogFrame.SelectDisplay(m_title, string.Empty, App.game.multiLangMgr.GetText("cancel"), App.game.multiLangMgr.GetText("sure"), new SelectCallBack(buyDayFashionConfirmFinish));
        }
        /// <summary>
        /// Choice 1 only closes and unregisters the dialog; choice 2 does the same and then buys
        /// the stored fashion. Other values do nothing.
        /// </summary>
        void buyDayFashionConfirmFinish(int choice)
        {
            if (choice == 1)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog",false);
            }
            else if (choice == 2)
            {
                App.game.guiMgr.CloseFrame("SelectDialog");
                App.game.guiMgr.UnRegisterFrame("SelectDialog",false);
                certianBuyFashion(currentSelectFashionID);
            }
        }

        /// <summary>
        /// Weapon take-on behaves the same as the chest version.
        /// </summary>
        void Profile_wTakeOn(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                bUpdateProp = true;
                FashionMgr.Instance.CurFashionID = id;
                MsgUserInfo.WearFashion(id);
            }
        }

        void Profile_wTakeOff(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                bUpdateProp = true;
                FashionMgr.Instance.CurFashionID = id;
                MsgUserInfo.UnWearFashion(id);
            }
        }

        /// <summary>
        /// Weapon counterpart of Profile_Buy. Its dialog ends in the same finish handler, so
        /// confirming runs certianBuyFashion with the stored id.
        /// </summary>
        void Profile_wBuy(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                FashionMgr.Instance.CurFashionID = id;
                FashionInfo info = FashionMgr.Instance.GetFashionById(id);
                if (info != null)
                {
                    currentSelectFashionID = id;
                    buyWDayFashionConfirm();
                }
            }
        }

        /// <summary>
        /// Same as buyDayFashionConfirm, but reads the weapon list and weapon time entry.
        /// </summary>
        void buyWDayFashionConfirm()
        {
            string m_title = string.Empty;
            if (currentSelectFashionID > 0)
            {
                FashionMgr.Instance.CurFashionID = currentSelectFashionID;
                FashionInfo info = FashionMgr.Instance.GetFashionById(currentSelectFashionID);
                if (info != null)
                {
                    FashionItem _item = Profile.Instance.GetWeaponFashionItemById(currentSelectFashionID);
                    FashionTimeItem _timeItem = Profile.Instance.GetWeaponFashionTimeItemById(currentSelectFashionID);
                    if (info.daystate == 1)
                    {
                        m_title = App.game.multiLangMgr.GetText(5755, _item.fashionname.text, _timeItem.day1.text, info.count.ToString());
                    }
                    else
                    {
                        m_title = App.game.multiLangMgr.GetText(5755, _item.fashionname.text, _timeItem.day2.text, info.count2.ToString());
                    }                   
                }
            }
            SelectDialogFrame.SelectDisplay(m_title, string.Empty, App.game.multiLangMgr.GetText("cancel"), App.game.multiLangMgr.GetText("sure"), new SelectCallBack(buyDayFashionConfirmFinish));
        }

        /// <summary>
        /// Shows an item tooltip for the price item on a chest fashion's time entry, only when that
        /// price is an item.
        /// </summary>
        void Profile_ItemTip(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(id);
            if (item != null && item.itemid > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(item.itemid, 5);
            }
        }

        void Profile_wItemTip(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(id);
            if (item != null && item.itemid > 0)
            {
                ToolTipsMgr.Instance.CreateItemTips(item.itemid, 5);
            }
        }

        /// <summary>
        /// Switches a chest fashion's time entry to the first duration: daystate goes from 2 to 1,
        /// the limited view shows and the price labels refresh. Pressing while already at 1 does
        /// nothing.
        /// </summary>
        void Profile_Day(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(id);
            FashionInfo info = FashionMgr.Instance.GetFashionById(id);
            if (item != null && info != null)
            {
                if (info.daystate == 2)
                {
                    info.daystate = 1;
                    item.forever.gameObject.SetActive(false);
                    item.limit.gameObject.SetActive(true);
                    UpdateItem(info);
                }
            }
        }

        /// <summary>
        /// Reverse of Profile_Day: selects the second duration, and does nothing when it is already
        /// selected.
        /// </summary>
        void Profile_Forever(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetFashionTimeItemById(id);
            FashionInfo info = FashionMgr.Instance.GetFashionById(id);
            if (item != null && info != null)
            {
                if (info.daystate == 1)
                {
                    info.daystate = 2;
                    item.forever.gameObject.SetActive(true);
                    item.limit.gameObject.SetActive(false);
                    UpdateItem(info);
                }
            }
        }

        /// <summary>
        /// Weapon counterpart of Profile_Day.
        /// </summary>
        void Profile_wDay(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(id);
            FashionInfo info = FashionMgr.Instance.GetFashionById(id);
            if (item != null && info != null)
            {
                if (info.daystate == 2)
                {
                    info.daystate = 1;
                    item.forever.gameObject.SetActive(false);
                    item.limit.gameObject.SetActive(true);
                    UpdateItem(info);
                }
            }
        }

        /// <summary>
        /// Weapon counterpart of Profile_Forever.
        /// </summary>
        void Profile_wForever(string msg)
        {
            int id = int.Parse(msg);
            FashionTimeItem item = Profile.Instance.GetWeaponFashionTimeItemById(id);
            FashionInfo info = FashionMgr.Instance.GetFashionById(id);
            if (item != null && info != null)
            {
                if (info.daystate == 1)
                {
                    info.daystate = 2;
                    item.forever.gameObject.SetActive(true);
                    item.limit.gameObject.SetActive(false);
                    UpdateItem(info);
                }
            }
        }

        /// <summary>
        /// Extends a chest fashion's time for the selected duration directly, without the
        /// confirmation dialog or the price check that certianBuyFashion applies.
        /// </summary>
        void Profile_Delay(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                FashionMgr.Instance.CurFashionID = id;
                FashionInfo info = FashionMgr.Instance.GetFashionById(id);
                if (info != null)
                {
                    MsgUserInfo.FashionExtendTime(id, info.daystate);
                }
            }
        }

        void Profile_wDelay(string msg)
        {
            int id = int.Parse(msg);
            if (id > 0)
            {
                FashionMgr.Instance.CurFashionID = id;
                FashionInfo info = FashionMgr.Instance.GetFashionById(id);
                if (info != null)
                {
					MsgUserInfo.FashionExtendTime(id, info.daystate);
                }
            }
        }

        /// <summary>
        /// Sends a state change to the weapon list for type 1 and to the chest list for any other
        /// type.
        /// </summary>
        public void UpdateFashionState(FashionInfo info)
        {
            if (info.type == 1)
            {
                Profile.Instance.UpdateWeaponFashionState(info.fashionid, info.state);
            }
            else
            {
                Profile.Instance.UpdateFashionState(info.fashionid, info.state);
            }
        }

        /// <summary>
        /// Same routing as UpdateFashionState, for the UI state.
        /// </summary>
        public void UpdateFashionUIState(FashionInfo info)
        {
            if (info.type == 1)
            {
                Profile.Instance.UpdateWeaponFashionUIState(info.fashionid, info.uistate);
            }
            else
            {
                Profile.Instance.UpdateFashionUIState(info.fashionid, info.uistate);
            }
        }

        /// <summary>
        /// The first press on the my-titles tab only marks it initialised; later presses request
        /// the title list from the server.
        /// </summary>
        void Profile_My_Title(string msg)
        {
            selectMyTitleTag = true;
            if (!myTitleInit)
            {
                myTitleInit = true;
            }
            else
            {
               MsgRoleTitle.SendList();
            }
        }

        /// <summary>
        /// The all-titles tab is built from the title table once per window instance; later presses
        /// reuse it.
        /// </summary>
        void Profile_All_Title(string msg)
        {
            selectMyTitleTag = false;
            if (!allTitleInit)
            {
                allTitleInit = true;
                Profile.Instance.SetTitleTag(GetAllTitleInfo());
            }
        }

        /// <summary>
        /// Groups table titles into one tag per table_type, from 1 up to the largest type. Ids are
        /// read from 1 to the table's data count, so they must run contiguously from 1. Each tag is
        /// named after the first title of its type and lists titles open to every career
        /// (requireCareer 0) or to the local one. Types 1 to 3 give three tags, and a type with no
        /// rows still yields an empty tag.
        /// </summary>
        private List<ProfileTitleUIInfo.Tag> GetAllTitleInfo()
        {
            List<ProfileTitleUIInfo.Tag> tagList = new List<ProfileTitleUIInfo.Tag>();
            // titleTypeCount is static, so the scan for the largest type runs once and is shared
            // by every instance.
            if (titleTypeCount == 0)
            {
                for (int i = 1; i <= s_title_info.GetDataCount(); i++)
                {
                    if (s_title_info.GetDataById(i).table_type > titleTypeCount)
                    {
                        titleTypeCount = s_title_info.GetDataById(i).table_type;
                    }
                }
            }
            int count = titleTypeCount;
            for (int tagId = 1; tagId <= count; tagId++)
            {
                ProfileTitleUIInfo.Tag tag = new ProfileTitleUIInfo.Tag();
                tag.titleName = string.Empty;
                tag.itemList = new List<ProfileTitleUIInfo.Item>();
                int count2 = s_title_info.GetDataCount();
                for (int i = 1; i <= count2; i++)
                {
                    if (s_title_info.GetDataById(i).table_type == tagId)
                    {
                        tag.titleName = App.game.multiLangMgr.GetText(s_title_info.GetDataById(i).describe1);
                        break;
                    }
                }
                for (int i = 1; i <= count2; i++)
                {
                    if (s_title_info.GetDataById(i).table_type == tagId)
                    {
                        if (s_title_info.GetDataById(i).requireCareer == 0 || s_title_info.GetDataById(i).requireCareer == App.game.localUserData.Career)
                        {
                            s_title_info.s_title_info_data data = s_title_info.GetDataById(i);
                            ProfileTitleUIInfo.Item item = new ProfileTitleUIInfo.Item();
                            item.titleId = data.id;
                            item.resType = data.titile_type;
                            item.disableTime = 0;
                            // Text titles keep a text id in describe2; other kinds use describe2
                            // directly as the resource name.
                            if (item.resType == (int)TitleResType.TEXT)
                            {
                                item.resName = App.game.multiLangMgr.GetText(int.Parse(data.describe2));
                            }
                            else
                            {
                                item.resName = data.describe2;
                            }
                            tag.itemList.Add(item);
                        }
                    }
                }
                tagList.Add(tag);
            }
            return tagList;
        }

        /// <summary>
        /// Refreshes the my-titles list from the server whenever a title tag is pressed while that
        /// tab is selected.
        /// </summary>
        void Profile_Title_Tag(string msg)
        {
            if (selectMyTitleTag)
            {
                MsgRoleTitle.SendList();
            }
            GUIModel guimodel = Profile.Instance.Model.GetComponent<GUIModel>();
            if (null != guimodel)
            {
                guimodel.UpCount = 0;
            }
        }

        /// <summary>
        /// Server reply to the title list: it records the active title, fills the list and updates
        /// the main title.
        /// </summary>
        public void ShowMyTitle(title.ListResponse dataMsg)
        {
            nowTitleId = dataMsg.now_title_id;
            Profile.Instance.SetMyTitle(GetMyTitleInfo(dataMsg.list), dataMsg.now_title_id);
            SetMainTitle(nowTitleId);
        }

        /// <summary>
        /// Converts server title entries into UI items, keeping the list index as uiId and the
        /// expiry seconds as disableTime. Type 8 text titles are formatted with the local guild
        /// status title and guild name, using the same markup as SetMainTitle.
        /// </summary>
        private List<ProfileTitleUIInfo.Item> GetMyTitleInfo(List<title.ListResponse.TitleInfo> msgList)
        {
            List<ProfileTitleUIInfo.Item> itemList = new List<ProfileTitleUIInfo.Item>();
            for (int i = 0; i < msgList.Count; i++)
            {
                ProfileTitleUIInfo.Item item = new ProfileTitleUIInfo.Item();
                item.uiId = i;
                item.titleId = msgList[i].title_id;
                s_title_info.s_title_info_data totalTitleInfo = s_title_info.GetDataById(item.titleId);
                item.resType = totalTitleInfo.titile_type;
                if (item.resType == (int)TitleResType.TEXT)
                {
                    if (totalTitleInfo.type == 8)
                    {
                        item.resName = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(totalTitleInfo.describe2), new string[] { App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(App.game.localUserData.myGuildStatusId).title1_id), App.game.localUserData.myGuildName }) + "[-]";
                    }
                    else
                    {
                        item.resName = App.game.multiLangMgr.GetText(int.Parse(totalTitleInfo.describe2));
                    }
                }
                else
                {
                    item.resName = totalTitleInfo.describe2;
                }
                item.disableTime = msgList[i].expired_second;
                itemList.Add(item);
            }
            return itemList;
        }

        /// <summary>
        /// Ignores a request for the already active title. Otherwise nowTitleId changes before the
        /// server replies, and myTitleState applies the result.
        /// </summary>
        void Profile_Title_Enable(string msg)
        {
            int titleId = int.Parse(msg);
            if (titleId == nowTitleId)
            {
                return;
            }
            nowTitleId = titleId;
            MsgRoleTitle.SendEnable(nowTitleId);
            
        }


        /// <summary>
        /// Applies the result of enabling or disabling a title; a false result resets the active
        /// title to 0. The value goes to the title list, local user data and the main title. The
        /// local player's object then shows it as its title or, at 0, has its title removed.
        /// </summary>
        public void myTitleState(bool isSelect)
        {
            if (!isSelect)
            {
                nowTitleId = 0;
            }
            Profile.Instance.SetMyTitleState(nowTitleId);
            App.game.localUserData.titleId = nowTitleId;
            SetMainTitle(nowTitleId);
            
            PlayerObject po = ObjectContainer.GetPlayerObject(App.game.localUserData.UserID);
            if (po != null)
            {
                if (App.game.localUserData.titleId > 0)
                {
                    po.AddTitle(App.game.localUserData.titleId, true);
                }
                else
                {
                    ActorBloodFrame.Instance.DeleteTitle(App.game.localUserData.UserID);
                }
            }
        }

        void Profile_Title_Disable(string msg)
        {
            MsgRoleTitle.SendDisable();
        }

        /// <summary>
        /// msg is "titleId,disableTime", for example "12,3600"; both parts must parse as integers.
        /// </summary>
        void Profile_Title_Tip(string msg)
        {
            int titleId = int.Parse(msg.Split(',')[0]);
            int disableTime = int.Parse(msg.Split(',')[1]);
            ToolTipsMgr.Instance.CreateTitleTips(titleId, disableTime);
        }

        /// <summary>
        /// Receivers of the completion events raised by ProFinish and FashionFinish; their bodies
        /// are empty.
        /// </summary>
        void Profile_ProFinishEventCallBack(string msg)
        {
        }

        void Profile_FashionFinishEventCallBack(string msg)
        {
        }

        void Profile_FashionTry(string msg)
        {

        }

        void Profile_WeaponTab(string msg)
        {
        }

        /// <summary>
        /// Sets the main title label, and id 0 clears it with type 0 and an empty string. Type 8
        /// text titles insert a guild status title and a guild name. With isMine they come from the
        /// local player's guild data; otherwise they come from the caller's statusId and guildName.
        /// </summary>
        private void SetMainTitle(int id, bool isMine = true, string guildName = "", int statusId = 0)
        {
            int type = 0;
            string titleStr = string.Empty;
            if (id != 0)
            {
                s_title_info.s_title_info_data data = s_title_info.GetDataById(id);
                type = data.titile_type;
                if (data.titile_type == (int)TitleResType.TEXT)
                {
                    if (data.type == 8)
                    {
                        if (isMine)
                        {
                            titleStr = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(data.describe2), new string[] { App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(App.game.localUserData.myGuildStatusId).title1_id), App.game.localUserData.myGuildName }) + "[-]";

                         
                        }
                        else
                        {
                            titleStr = "[00b0f0]" + App.game.multiLangMgr.GetText(int.Parse(data.describe2), new string[] { App.game.multiLangMgr.GetText(s_sociaty_right_info.GetDataById(statusId).title1_id), guildName }) + "[-]";
                        }
                    }
                    else
                    {
                        titleStr = App.game.multiLangMgr.GetText(int.Parse(data.describe2));
                    }
                }
                else
                {
                    titleStr = data.describe2;
                }
            }

            Profile.Instance.SetMianTitle(type, titleStr);
        }

        /// <summary>
        /// Shortens a resource amount. Values under 10000 are shown as they are, and values up to
        /// 99,999,999 as whole ten-thousands with a "w" suffix, so 25000 gives "2w". Anything from
        /// 100000000 up gives "9999w+".
        /// </summary>
        string GetResNumbString(int numb)
        {
            if (numb < 10000)
            {
                return numb.ToString();
            }
            else if (numb >= 10000 && numb < 100000000)
            {
                return (numb / 10000).ToString() + "w";
            }
            else
            {
                return "9999w+";
            }
        }

        private void CreateLights()
        {
            CommonTools.CreateLights(Profile.Instance.Model);
        }

        /// <summary>
        /// Set by fashion wear, remove and purchase actions; read and cleared by the attribute tab
        /// handler.
        /// </summary>
        public bool bUpdateProp;
        /// <summary>
        /// Lets the first my-titles tab press skip the server request.
        /// </summary>
        bool myTitleInit = false;
        bool allTitleInit = false;
        /// <summary>
        /// True while the my-titles tab is selected; decides whether a tag press requests the list.
        /// </summary>
        bool selectMyTitleTag = true;
        /// <summary>
        /// Largest table_type in the title table, found once; 0 means not yet computed.
        /// </summary>
        private static int titleTypeCount = 0;
        /// <summary>
        /// Active title id, as last set locally or by the server; 0 means none.
        /// </summary>
        private int nowTitleId;
        private string role_name = string.Empty;
        private long role_id;
        private int role_level;
        private int role_career;
        /// <summary>
        /// Friend relation level of the shown role, set by initProfile only when the response
        /// carries one.
        /// </summary>
        public int role_relation;
    }

}
