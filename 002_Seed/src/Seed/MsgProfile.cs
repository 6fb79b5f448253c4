using System;
using ClientNet;
using proto.cmd;

namespace Seed
{
    /// <summary>
    /// The requests and replies of the profile: menu, profile, attributes, battle score, vip.
    /// </summary>
    public class MsgProfile
    {
        /// <summary>
        /// Registers the handlers of this module's replies with ClientNet; called once from
        /// NetMsg.RegisterAll at the start.
        /// </summary>
        public static void Register()
        {
            NetClient.Instance.Register(Cmd.Profile_ProfileInfoReply, OnProfileInfoReply);
            NetClient.Instance.Register(Cmd.Profile_AttributeReply, OnAttributeReply);
            NetClient.Instance.Register(Cmd.Profile_BattleScoreReply, OnBattleScoreReply);
            NetClient.Instance.Register(Cmd.Profile_MenuInfoReply, OnMenuInfoReply);
            NetClient.Instance.Register(Cmd.Profile_FindVipReply, OnFindVipReply);
            NetClient.Instance.Register(Cmd.Profile_Sync, OnSync);
        }

        public static profile.ProfileInfoResponse lastProfileInfo = null;
        public static profile.AttributeResponse lastAttribute = null;
        public static profile.BattleScoreResponse lastBattleScore = null;
        private static profile.MenuInfoResponse menuInfo = null;
        private static bool ownDataAsked = false;

        /// <summary>
        /// Takes the menu reply, or with null replays the one kept from before (the main menu does so
        /// when it is entered again).
        /// </summary>
        public static void ResponseMenuInfo(profile.MenuInfoResponse msg)
        {
            if (msg != null)
            {
                menuInfo = msg;
            }
            if (menuInfo == null)
            {
                return;
            }
            foreach (string menu in menuInfo.menus)
            {
                App.game.guiMgr.sendEvnet("MainCityFunc_NewIcon", menu);
            }
        }

        /// <summary>
        /// Asks for the vip state.
        /// </summary>
        public static void FindVip()
        {
            NetClient.Instance.Send(Cmd.Profile_FindVip, new core.Empty());
        }

        /// <summary>
        /// Asks for the player's attributes.
        /// </summary>
        public static void SendAttribute()
        {
            NetClient.Instance.Send(Cmd.Profile_Attribute, new core.Empty());
        }

        /// <summary>
        /// Asks for the player's battle records.
        /// </summary>
        public static void SendBattleScore()
        {
            NetClient.Instance.Send(Cmd.Profile_BattleScore, new core.Empty());
        }

        /// <summary>
        /// Asks for the menu buttons the player has; the reply goes to ResponseMenuInfo.
        /// </summary>
        public static void SendMenuInfo()
        {
            NetClient.Instance.Send(Cmd.Profile_MenuInfo, new core.Empty());
        }

        /// <summary>
        /// Asks for a player's profile (-1 for the player's own).
        /// </summary>
        public static void SendProfileInfo(int roleId)
        {
            NetClient.Instance.Send(Cmd.Profile_ProfileInfo, new profile.ProfileInfoRequest() { role_id = roleId });
        }

        /// <summary>
        /// Asks for the player's own data at the start, standing in for the login that is not in
        /// the tree: its reply fills localUserData and opens no profile.
        /// </summary>
        public static void SendOwnData()
        {
            ownDataAsked = true;
            SendProfileInfo(-1);
        }

        private static void OnProfileInfoReply(byte[] body)
        {
            profile.ProfileInfoResponse msg = NetClient.Parse<profile.ProfileInfoResponse>(body);
            lastProfileInfo = msg;
            if (ownDataAsked)
            {
                ownDataAsked = false;
                LocalUserData user = App.game.localUserData;
                user.UserID = (int)msg.role_id;
                user.Career = msg.career;
                user.Level = msg.level;
                user.Vip = msg.vip_level;
                if (msg.equipment != null)
                {
                    user.head = msg.equipment.head;
                    user.chest = msg.equipment.chest;
                    user.ring = msg.equipment.ring;
                    user.shoes = msg.equipment.shoes;
                    user.necklace = msg.equipment.necklace;
                    user.weapon = msg.equipment.weapon;
                }
                return;
            }
            // The profile opens on the reply, for one's own (main city "fashion") or another
            // player's (a podium model tapped in the ranking scene); an open one is filled again.
            ProfileFrame.Register();
            App.game.guiMgr.ShowFrame("Profile", false);
            ProfileFrame.Instance.initProfile(msg);
        }

        private static void OnAttributeReply(byte[] body)
        {
            profile.AttributeResponse msg = NetClient.Parse<profile.AttributeResponse>(body);
            lastAttribute = msg;
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.initAttribute(msg);
            }
        }

        private static void OnBattleScoreReply(byte[] body)
        {
            profile.BattleScoreResponse msg = NetClient.Parse<profile.BattleScoreResponse>(body);
            lastBattleScore = msg;
            if (ProfileFrame.Instance != null)
            {
                ProfileFrame.Instance.initBattleScore(msg);
            }
        }

        private static void OnMenuInfoReply(byte[] body)
        {
            profile.MenuInfoResponse msg = NetClient.Parse<profile.MenuInfoResponse>(body);
            ResponseMenuInfo(msg);
        }

        /// <summary>
        /// Keeps the vip level; when the event window asked (the growth fund's vip check), tells it
        /// how much vip experience the fund's vip level still needs (s_vip_info.value of that level).
        /// </summary>
        private static void OnFindVipReply(byte[] body)
        {
            profile.FindVipResponse msg = NetClient.Parse<profile.FindVipResponse>(body);
            App.game.localUserData.Vip = msg.vip;
            if (ActivityFrame.Instance != null && ActivityFrame.Instance.isFindVip)
            {
                ActivityFrame.Instance.isFindVip = false;
                int vipNeed = int.Parse(SysDef.GetConfig("activity_fund_require_vip"));
                s_vip_info.s_vip_info_data vip = s_vip_info.GetDataById(vipNeed);
                int needExp = vip != null ? Math.Max(0, vip.value - msg.vip_exp) : 0;
                ActivityFrame.Instance.ShowGrowthFundPopVIPChecked(needExp, msg.vip >= vipNeed);
            }
        }

        /// <summary>
        /// The server's push of a changed player value: the value and its change go to
        /// localUserData (the change* fields are what the gain notices show), a resource's to the
        /// resource listeners, then to the sync listeners; a gain first signs the gain notices up.
        /// </summary>
        private static void OnSync(byte[] body)
        {
            profile.Sync msg = NetClient.Parse<profile.Sync>(body);
            LocalUserData user = App.game.localUserData;
            int value = (int)msg.value;
            switch (msg.type)
            {
                case profile.Sync.SyncType.Experience:
                    user.changeExp = msg.change;
                    break;
                case profile.Sync.SyncType.Cash:
                    user.Coin = value;
                    user.changeCoin = msg.change;
                    break;
                case profile.Sync.SyncType.Premium:
                    user.Diaminds_Blue = value;
                    user.changeDiaminds_Blue = msg.change;
                    break;
                case profile.Sync.SyncType.Energy:
                    user.Essence = value;
                    user.changeEssence = msg.change;
                    break;
                case profile.Sync.SyncType.PetSoul:
                    user.PetSoul = value;
                    user.changePetSoul = msg.change;
                    break;
                case profile.Sync.SyncType.Stamina:
                    user.Stamina = value;
                    user.changeStamina = msg.change;
                    break;
                case profile.Sync.SyncType.Exploit:
                    user.Denounce = value;
                    user.changeDenounce = msg.change;
                    break;
                case profile.Sync.SyncType.BrandSoul:
                    user.WordsSoul = value;
                    user.changeWordsSoul = msg.change;
                    break;
                case profile.Sync.SyncType.CrossExperience:
                    user.changeCrossExperience = msg.change;
                    break;
                case profile.Sync.SyncType.Crystal:
                    user.Crystal = value;
                    user.changeCrystal = msg.change;
                    break;
                case profile.Sync.SyncType.COMBAT_POWER:
                    user.CombatPower = value;
                    break;
                case profile.Sync.SyncType.Sync_Resource:
                    SyncResourceLogic.Instance.Sync(msg.resource_id, msg.value, (int)msg.change, msg.resource_from);
                    break;
            }
            if (msg.change > 0)
            {
                ObtainTipsFrame.RetisterProps();
            }
            user.SyncLab(msg.type, value);
        }
    }
}
