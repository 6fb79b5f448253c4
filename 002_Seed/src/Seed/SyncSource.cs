/*
 * Integer codes that record which game action caused a change, numbered so that the leading digits
 * pick a feature area and the lower digits pick an action within that area.
 */
namespace Seed
{
    /// <summary>
    /// The values follow one pattern. Each feature area starts at a multiple of 10000, such as
    /// items at 30000 and pets at 40000. Actions within an area step by 100, and close variants of
    /// one action step by 1. A new code should take a free slot in this pattern so that no two
    /// sources share a number.
    /// </summary>
    class SyncSource
    {
        /// <summary>
        /// These are static fields rather than const, so C# will not accept them as switch case
        /// labels; compare them with equality tests instead.
        /// </summary>
        public static int RAID_REVIVE = 10000; //副本复活消耗
        public static int CARD_BANQUETS = 20000; //卡片宴会
        public static int CARD_EXTRACT_PICKUP = 20100; //抽取命格碎片
        public static int ITEM_SELL = 30000; //出售物品
        public static int ITEM_USE = 30001; //使用道具
        public static int ITEM_EQUIP_STRENGTH = 30100; //装备强化
        public static int ITEM_USE_BOX = 30200; //宝箱
        public static int ITEM_DISCOMPOSITION = 30300; //分解物品
        /// <summary>
        /// The blue and green breakdowns sit at +1 and +2 from ITEM_DISCOMPOSITION (30300), so all
        /// three share the 303xx slot.
        /// </summary>
        public static int ITEM_DISCOMPOSITIONBLUE = 30301; //分解蓝色物品
        public static int ITEM_DISCOMPOSITIONGREEN = 30302; //分解绿色物品
        public static int ITEM_EQUIP_WEAR = 30400; //装备佩戴
        public static int ITEM_EQUIP_SUCCINCT = 30500; //物品萃取
        public static int ITEM_SUB = 30600; //扣除物品
        public static int ITEM_DROP = 30700; //扔掉道具
        public static int ITEM_EQUIP_PROMOTE = 30800; //装备进化
        public static int PET_SKILL_UPGRADE = 40000; //宠物技能升级
        public static int PET_CULTURE = 40100; //宠物培养
        public static int PET_EQUIP_POWER_FAIL = 40200; //给宠物装备能量核心失败
        public static int PET_ADVANCED = 40300; //宠物进阶
        public static int PET_SWEEP_TIMES_ADD = 40400; //宠物扫荡次数增加
        public static int PET_SKILL_STUDY = 40500; //宠物技能学习
        public static int PET_UPGRADE = 40600; //宠物升级
        public static int SKILL_UPGRADE = 50000; //技能升级
        public static int SKILL_ACTIVITE = 50100; //技能激活
        public static int SHOP_BUY_ITEM = 60000; //商店物品
        public static int WANTED_BATTLE = 70000;  //追缉战斗
        public static int WANTED_SCHEDULE_REWORK = 70100;  //追缉重置行程
        public static int WANTED_PURCHASE_CHALLENGE = 70200;  //追缉购买挑战次数
        public static int GM = 80000; //使用 GM 命令
        public static int VIP_STAMINA_BUY = 90000; //体力购买
        public static int VIP_MUILT_BUY = 90100; //追缉本
        public static int VIP_SINGLE_BUY = 90200; //副本
        /// <summary>
        /// From here the area prefix has two digits: 100000 is area 10 and 110000 is area 11. The
        /// step-by-100 and step-by-1 rules still apply within each area.
        /// </summary>
        public static int PVE_SAMSARA_REWARD = 100000; //轮回重置
        public static int PVE_SAMSARA_AUTO_REWARD = 100001; //轮回自动通关一次
        public static int PVE_CRYSIS_REWARD = 100100; //危机重置
        public static int PVE_MUILT_REWARD = 100200; //多人本挑战
        public static int PVE_SWEEP = 100300; //追缉扫荡
        public static int PVE_STAR_REWARD = 100400; //副本星星宝箱
        public static int PVE_SINGLE_REWARD = 100500;//普通副本、精英副本扫荡、重置等
        public static int PVE_REQUEST_REWARD = 100600;//邀请好友消耗
        /// <summary>
        /// This is a purchase inside the rebirth PVE area, placed at the next 100 step after
        /// PVE_REQUEST_REWARD's 100600.
        /// </summary>
        public static int PVE_SAMSARA_BUY = 100700;
        public static int GIFT_TARGET_REWARD = 110000; //目标奖励
        public static int GIFT_LOGIN_REWARD = 110100; //签到奖励
        public static int GIFT_VIP_REWARD = 110200; //Vip每日礼包
        public static int GIFT_CDKEY = 110300; //兑换码奖励
        public static int GIFT_STAMINA = 110400; //精力赠送
        /// <summary>
        /// The three privilege card rewards share the 1107xx slot and are told apart only by the
        /// last digit: 0, 1 and 2.
        /// </summary>
        public static int GIFT_PRIVILEGECARD_1 = 110700; //领取特权卡奖励（月卡）
        public static int GIFT_PRIVILEGECARD_2 = 110701; //领取特权卡奖励（周卡）
        public static int GIFT_PRIVILEGECARD_3 = 110702; //领取特权卡奖励（每日礼包）
        public static int MAIL = 120000; //系统邮件 发送奖励
        public static int MAIL_RECEIVE = 120001; //邮件领取
        public static int TASK_ACCEPT = 130000; //接取任务
        public static int TASK_SUBMIT = 130100; //提交任务
        public static int TASK_FRESH_DAILY = 130200; //刷新每日任务
        public static int PVP_REWARD = 140000; //PVP胜利奖励
        public static int PAYMENT_DIAMOND = 150000; //充值获得魔钻
        public static int ROLE_LEVELUP = 160000; //角色升级消耗奖励
        public static int POTION_RESET_COOLDOWN = 170000; //药水消除冷却时间
        public static int WORDS_GROWTH_SOUL = 180000; //咒语升级
        public static int WORDS_DILIGENCE = 180100; //咒语升阶经验增加
        public static int WORDS_ADD_SOUL_PROPERTY = 180200; //灵装属性加点
        public static int WORDS_GROWTH_SUIT = 180300; //咒语套装升阶
        public static int STONE_SYNTHESIS = 190000; //石头合成
        public static int LEVEL_UP_STAMINA = 200000; //精力升级
        /// <summary>
        /// This opens its own area at 220000 and, like every other area code here, ends in four
        /// zeros.
        /// </summary>
        public static int Weapon_DENOUNCE = 220000; //灵装分解
    }
}
