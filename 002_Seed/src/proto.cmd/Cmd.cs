/*
 * The members are plain int values, so the number itself is the id a frame carries. Adding,
 * renumbering or reusing one changes which handler a frame reaches, while the order the members
 * are listed in has no effect. Blocks run from 1000 for MsgAccount up to 4200 for MsgWeapon, and
 * no two members share a value.
 */
using System;

namespace proto.cmd
{
    /// <summary>
    /// The command id of every frame between the game and the game server. Each Msg class has a
    /// block of 100: its requests are block + 1, + 2, ...; the reply to a request is the request's
    /// id + 50; a reply the server sends unasked takes block + 99.
    /// </summary>
    public enum Cmd
    {
        /// <summary>
        /// 0 lies outside every block, so it never matches a real command.
        /// </summary>
        None = 0,

        // MsgAccount
        Account_DeleteRole = 1001,

        // MsgActivities
        Activities_ActiveCode = 1101,
        /// <summary>
        /// Worked example: the request goes out as 1100 + 2 = 1102, and its
        /// BattleActivitiesResponse comes back under 1102 + 50 = 1152.
        /// </summary>
        Activities_BattleActivities = 1102,
        /// <summary>
        /// No member has the value 1153, so this request has no reply id of its own here.
        /// </summary>
        Activities_FindSign = 1103,
        Activities_ActiveCodeReply = 1151,
        Activities_BattleActivitiesReply = 1152,

        // MsgBoss
        Boss_WorldBossExit = 1201,
        Boss_WorldBossMapEnter = 1202,
        Boss_WorldBossExitReply = 1251,
        Boss_WorldBossMapEnterReply = 1252,
        /// <summary>
        /// 1200 + 99: WorldBossResultResponse is pushed when the boss battle ends, with no request
        /// paired to it.
        /// </summary>
        Boss_WorldBossResultReply = 1299,

        // MsgCard
        Card_FindCardTemp = 1301,

        // MsgConstellation
        Constellation_FindWords = 1401,

        // MsgDig
        Dig_FindDig = 1501,
        Dig_FindDigReply = 1551,

        // MsgEquipment
        Equipment_FindRoleEquip = 1601,
        Equipment_FindRoleEquipReply = 1651,

        // MsgExceedLimit
        ExceedLimit_EnterLimit = 1701,

        // MsgFriends
        Friends_DeleteFriend = 1801,
        Friends_AddFriend = 1802,

        // MsgGift
        Gift_ActivityIntegral = 1901,
        Gift_CatShow = 1902,
        Gift_FindInfo = 1903,
        Gift_FindLucky = 1904,
        Gift_ReceiveLucky = 1905,
        Gift_TargetList = 1906,
        Gift_ActivityIntegralReply = 1951,
        /// <summary>
        /// 1904 + 50. The values 1952 and 1953 would belong to CatShow and FindInfo, but no member
        /// takes them, so reply ids need not run without gaps.
        /// </summary>
        Gift_FindLuckyReply = 1954,
        Gift_ReceiveLuckyReply = 1955,

        // MsgGodTree
        GodTree_LeaveMessage = 2001,
        GodTree_MessageNext = 2002,
        GodTree_MessagePage = 2003,
        GodTree_MessagePre = 2004,
        GodTree_TreePage = 2005,
        GodTree_LeaveMessageReply = 2051,
        GodTree_MessageNextReply = 2052,
        GodTree_MessagePageReply = 2053,
        GodTree_MessagePreReply = 2054,

        // MsgGuild
        Guild_FindGroupAll = 2101,

        // MsgGuildBattle
        GuildBattle_BattleEnter = 2201,
        GuildBattle_BattleLeave = 2202,
        GuildBattle_BattleReport = 2203,
        GuildBattle_ChallengeJoin = 2204,
        GuildBattle_BattleEnterReply = 2251,
        GuildBattle_BattleLeaveReply = 2252,
        GuildBattle_BattleReportReply = 2253,
        /// <summary>
        /// 2200 + 99, the unasked reply of the guild battle block.
        /// </summary>
        GuildBattle_BattleEndReply = 2299,

        // MsgHomeland
        Homeland_FriendList = 2301,
        Homeland_HomePage = 2302,
        Homeland_Operate = 2303,
        Homeland_FriendListReply = 2351,
        Homeland_HomePageReply = 2352,
        Homeland_OperateReply = 2353,
        Homeland_HomeLevelReply = 2399,

        // MsgMail
        Mail_FindCloseMail = 2401,
        Mail_FindMail = 2402,

        // MsgMyGuild
        MyGuild_EnterGroup = 2501,

        // MsgPass
        Pass_FindCrossGate = 2601,
        Pass_Leave = 2602,
        Pass_Challenge = 2603,
        Pass_FindCrossGateReply = 2651,
        Pass_LeaveReply = 2652,
        Pass_ChallengeReply = 2653,

        // MsgPayment
        Payment_FirstRechargeList = 2701,
        Payment_FirstRechargeListReply = 2751,

        // MsgPet
        Pet_FindPetInfo = 2801,
        Pet_Promote = 2802,
        Pet_SynthetizeEquip = 2803,
        Pet_Evolution = 2804,
        Pet_FindPetInfoReply = 2851,
        Pet_PromoteReply = 2852,
        Pet_SynthetizeEquipReply = 2853,
        Pet_EvolutionReply = 2854,

        // MsgPlayer
        Player_PlayerMove = 2901,
        Player_PlayerRevive = 2902,
        Player_PlayerReviveReply = 2952,
        /// <summary>
        /// 2900 + 99 arrives unasked. 2951 stays free because Player_PlayerMove has no reply
        /// member.
        /// </summary>
        Player_PlayerDeadReply = 2999,

        // MsgProfile
        Profile_FindVip = 3001,
        Profile_Attribute = 3002,
        Profile_BattleScore = 3003,
        Profile_MenuInfo = 3004,
        Profile_ProfileInfo = 3005,
        Profile_FindVipReply = 3051,
        Profile_AttributeReply = 3052,
        Profile_BattleScoreReply = 3053,
        Profile_MenuInfoReply = 3054,
        Profile_ProfileInfoReply = 3055,
        /// <summary>
        /// 3000 + 99 carries profile.Sync, which the server pushes when a player value changes and
        /// not in answer to a request.
        /// </summary>
        Profile_Sync = 3099,

        // MsgPVE
        Pve_GetChallengeInfo = 3101,
        Pve_LeaveRoom = 3102,
        Pve_ResourceChallenge = 3103,
        Pve_ResourceEnter = 3104,
        Pve_GetChallengeInfoReply = 3151,
        Pve_LeaveRoomReply = 3152,
        Pve_ResourceChallengeReply = 3153,
        /// <summary>
        /// This is named like a reply but sits in the + 99 slot, so it arrives unasked. No 3105
        /// request pairs with it.
        /// </summary>
        Pve_RequestRewardReply = 3199,

        // MsgPVP
        Pvp_FallingOffCliff = 3201,
        Pvp_LeaveRoom = 3202,
        Pvp_SinglePvp = 3203,
        /// <summary>
        /// 3202 + 50. 3251 is left free because Pvp_FallingOffCliff has no reply member.
        /// </summary>
        Pvp_LeaveRoomReply = 3252,
        Pvp_SinglePvpReply = 3253,
        Pvp_CupsReportReply = 3299,

        // MsgRechargeActivity
        RechargeActivity_ActivityBannerClick = 3301,
        RechargeActivity_ActivityButtonClick = 3302,
        RechargeActivity_ActivityShow = 3303,
        /// <summary>
        /// 3303 + 50 carries ActivityShowResponse. The banner and button click requests have no
        /// reply value here.
        /// </summary>
        RechargeActivity_ActivityShowReply = 3353,

        // MsgRoleTitle
        Title_Disable = 3401,
        Title_Enable = 3402,
        Title_List = 3403,
        Title_DisableReply = 3451,
        Title_EnableReply = 3452,
        Title_ListReply = 3453,

        // MsgSamsara
        Samsara_GetSamsara = 3501,
        Samsara_LeaveRoom = 3502,
        Samsara_GetSamsaraReply = 3551,
        Samsara_LeaveRoomReply = 3552,

        // MsgScene
        Scene_LeaveCity = 3601,
        Scene_LoadingSceneSuccess = 3602,
        Scene_LeaveCityReply = 3651,
        Scene_LoadingSceneSuccessReply = 3652,

        // MsgShop
        Shop_FindShopLab = 3701,
        Shop_KakaoStoreList = 3702,

        // MsgSkill
        Skill_SkillList = 3801,

        // MsgTournament
        Tournament_ContestShow = 3901,

        // MsgUserInfo
        UserInfo_BuyFashion = 4001,
        UserInfo_FashionExtendTime = 4002,
        UserInfo_FindPackageFashion = 4003,
        UserInfo_Wear = 4004,
        UserInfo_UnWearFashion = 4005,
        UserInfo_WearFashion = 4006,
        /// <summary>
        /// This is listed ahead of the other UserInfo replies, but only the value counts: 4004 + 50
        /// = 4054 pairs it with UserInfo_Wear.
        /// </summary>
        UserInfo_WearReply = 4054,
        /// <summary>
        /// 4000 + 99 is pushed unasked, like Profile_Sync in its own block.
        /// </summary>
        UserInfo_ItemSync = 4099,
        UserInfo_BuyFashionReply = 4051,
        UserInfo_FashionExtendTimeReply = 4052,
        UserInfo_FindPackageFashionReply = 4053,
        UserInfo_UnWearFashionReply = 4055,
        UserInfo_WearFashionReply = 4056,

        // MsgWanted
        Wanted_WantedListInfo = 4101,

        // MsgWeapon
        Weapon_Show = 4201,
    }
}
