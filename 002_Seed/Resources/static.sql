-- The static tables: one table per s_*_info reader, with the columns its gen_item reads,
-- typed as read (GetInt32 INTEGER, GetString TEXT, GetFloat REAL).

-- s_ai_info.cs
CREATE TABLE "s_ai_info" (
	"id" INTEGER,
	"notTurnAround" INTEGER,
	"normalSkillid" TEXT,
	"normalRange" REAL,
	"normalType" INTEGER,
	"timeSkillid" TEXT,
	"timeCondition" TEXT,
	"timeShout" TEXT,
	"distanceSkillid" TEXT,
	"distanceCondition" TEXT,
	"patrol_spots" TEXT,
	"patrol_stay_time" REAL,
	"escape_condition" REAL,
	"escape_distance" INTEGER,
	"bloodSkillid" TEXT,
	"bloodCondition" TEXT,
	"auto_dead" TEXT,
	"special" INTEGER
);

-- s_auto_display_info.cs
CREATE TABLE "s_auto_display_info" (
	"id" INTEGER,
	"frame" TEXT
);

-- s_bag_table_info.cs
CREATE TABLE "s_bag_table_info" (
	"id" INTEGER,
	"text" INTEGER,
	"levemin" TEXT
);

-- s_battle_activities_info.cs
CREATE TABLE "s_battle_activities_info" (
	"id" INTEGER,
	"function" TEXT,
	"name" INTEGER,
	"image" TEXT,
	"icon" TEXT,
	"guildIcon" TEXT,
	"details" INTEGER,
	"button" INTEGER,
	"rewards" INTEGER,
	"area" INTEGER,
	"ui" TEXT
);

-- s_boss_one_info.cs
CREATE TABLE "s_boss_one_info" (
	"id" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"package" TEXT
);

-- s_cameraRoam_info.cs
CREATE TABLE "s_cameraRoam_info" (
	"id" INTEGER,
	"x" INTEGER,
	"y" INTEGER,
	"z" INTEGER,
	"eulerX" INTEGER,
	"eulerY" INTEGER,
	"eulerZ" INTEGER,
	"time" INTEGER,
	"groupId" INTEGER,
	"targetX" INTEGER,
	"targetY" INTEGER,
	"targetZ" INTEGER,
	"isBeginCameraPos" INTEGER,
	"beginCameraTime" INTEGER,
	"isEndCameraPos" INTEGER,
	"endCameraTime" INTEGER
);

-- s_card_draw_info.cs
CREATE TABLE "s_card_draw_info" (
	"id" INTEGER,
	"txt" INTEGER,
	"costGold" INTEGER,
	"addRate" INTEGER,
	"dropPacket" INTEGER
);

-- s_card_material_info.cs
CREATE TABLE "s_card_material_info" (
	"id" INTEGER,
	"type" INTEGER,
	"cardBackground" TEXT,
	"cardModel" TEXT,
	"starIcon" TEXT,
	"starNum" INTEGER,
	"strengthenExp" INTEGER,
	"qualityExp" INTEGER,
	"gold" INTEGER
);

-- s_card_partner_exp_info.cs
CREATE TABLE "s_card_partner_exp_info" (
	"id" INTEGER,
	"level" INTEGER,
	"exp" INTEGER
);

-- s_card_partner_info.cs
CREATE TABLE "s_card_partner_info" (
	"id" INTEGER,
	"partnerType" INTEGER,
	"TypeName" INTEGER,
	"cardBackground" TEXT,
	"cardModel" TEXT,
	"quality" INTEGER,
	"wordName" INTEGER,
	"starIcon" TEXT,
	"starNum" INTEGER,
	"wordShow" INTEGER,
	"propertiesId" TEXT,
	"properties" TEXT,
	"strengthenPropertiesUp" TEXT,
	"needMaterID" TEXT,
	"Exp" INTEGER,
	"strengthenLevelUp" INTEGER,
	"strengthenExp" INTEGER,
	"qualityExp" INTEGER,
	"gold" INTEGER,
	"fighting" INTEGER
);

-- s_city_info.cs
CREATE TABLE "s_city_info" (
	"id" INTEGER,
	"mapName" INTEGER,
	"iscitymap" INTEGER,
	"level" INTEGER,
	"icon" TEXT,
	"scene" TEXT,
	"type" INTEGER,
	"startX" INTEGER,
	"startY" INTEGER,
	"startZ" INTEGER,
	"rotationX" INTEGER,
	"rotationY" INTEGER,
	"rotationZ" INTEGER,
	"rotationW" INTEGER,
	"portalPos" TEXT,
	"sound" TEXT,
	"openlevel" TEXT,
	"cityid" TEXT,
	"effect" TEXT
);

-- s_common_properties_info.cs
CREATE TABLE "s_common_properties_info" (
	"id" INTEGER,
	"factor" REAL,
	"name" INTEGER,
	"illustration" INTEGER
);

-- s_compound_info.cs
CREATE TABLE "s_compound_info" (
	"id" INTEGER,
	"type" INTEGER,
	"typetext" INTEGER,
	"icon" TEXT,
	"listtext" INTEGER,
	"frontid" TEXT,
	"quantity" TEXT,
	"queenid" INTEGER
);

-- s_config_info.cs
CREATE TABLE "s_config_info" (
	"id" INTEGER,
	"name" TEXT,
	"type" TEXT,
	"number" TEXT
);

-- s_culture_properties_info.cs
CREATE TABLE "s_culture_properties_info" (
	"id" INTEGER,
	"type" INTEGER,
	"career" INTEGER,
	"properties" TEXT
);

-- s_drop_packet_info_data.cs
CREATE TABLE "s_drop_packet_info" (
	"id" INTEGER,
	"packet" TEXT,
	"hzdropout" TEXT,
	"hldropout" TEXT,
	"tzdropout" TEXT,
	"kndropout" TEXT
);

-- s_effect_info.cs
CREATE TABLE "s_effect_info" (
	"id" INTEGER,
	"resName" TEXT,
	"destoryType" INTEGER,
	"destoryTime" REAL,
	"showLevel" INTEGER,
	"hookType" INTEGER,
	"hookName" TEXT,
	"hookPosX" REAL,
	"hookPosY" REAL,
	"hookPosZ" REAL,
	"sizeX" REAL,
	"sizeY" REAL,
	"sizeZ" REAL
);

-- s_equip_dujin_info.cs
CREATE TABLE "s_equip_dujin_info" (
	"id" INTEGER,
	"level" INTEGER,
	"profession" INTEGER,
	"part" INTEGER,
	"image" INTEGER,
	"target" INTEGER,
	"percentage" INTEGER,
	"type" TEXT,
	"item" TEXT,
	"value" TEXT
);

-- s_equip_effect_info.cs
CREATE TABLE "s_equip_effect_info" (
	"id" INTEGER,
	"type" INTEGER,
	"parameter1" INTEGER,
	"type_declare" INTEGER,
	"profession" INTEGER,
	"parameter" INTEGER,
	"declare" INTEGER,
	"icon" TEXT,
	"feetType" INTEGER
);

-- s_equip_info.cs
CREATE TABLE "s_equip_info" (
	"id" INTEGER,
	"profession" INTEGER,
	"bigType" INTEGER,
	"smallType" INTEGER,
	"powerLv" INTEGER,
	"icons" TEXT,
	"iconColor" TEXT,
	"iconGrey" TEXT,
	"additionProperties" TEXT,
	"additionValues" TEXT,
	"fighting" INTEGER
);

-- s_equip_refine_info.cs
CREATE TABLE "s_equip_refine_info" (
	"id" INTEGER,
	"requireCareer" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"exp" INTEGER,
	"icon" TEXT,
	"icon_number" INTEGER,
	"properties" INTEGER,
	"value" INTEGER
);

-- s_equip_refinement_info.cs
CREATE TABLE "s_equip_refinement_info" (
	"id" INTEGER,
	"equipLevel" INTEGER,
	"refinementMin" INTEGER,
	"refinementMax" INTEGER
);

-- s_equip_strengthen_info.cs
CREATE TABLE "s_equip_strengthen_info" (
	"id" INTEGER,
	"level" INTEGER,
	"bigtype" INTEGER,
	"smalltype" INTEGER,
	"gold" INTEGER,
	"item" INTEGER,
	"itemquantity" INTEGER
);

-- s_equip_synthesis_info.cs
CREATE TABLE "s_equip_synthesis_info" (
	"id" INTEGER,
	"equipId1" INTEGER,
	"equipId2" INTEGER,
	"synthesisPaperId" INTEGER,
	"synthesisPaperNum" INTEGER,
	"synthesisMaterialId1" INTEGER,
	"synthesisNum1" INTEGER,
	"refinementPaperId" INTEGER,
	"refinementMaterialId1" INTEGER,
	"refinementNum1" INTEGER
);

-- s_equip_xinshou_info.cs
CREATE TABLE "s_equip_xinshou_info" (
	"id" INTEGER,
	"profession" INTEGER,
	"weapon" INTEGER,
	"ring" INTEGER,
	"head" INTEGER,
	"chest" INTEGER,
	"shoes" INTEGER,
	"necklace" INTEGER,
	"skill1" INTEGER,
	"skill2" INTEGER,
	"skill3" INTEGER,
	"skill4" INTEGER,
	"damage" INTEGER,
	"armor" INTEGER,
	"hp" INTEGER,
	"mp" INTEGER,
	"manaRegen" INTEGER,
	"hit" INTEGER,
	"dodge" INTEGER,
	"criticalStrike" INTEGER,
	"resilience" INTEGER,
	"criticalStrikeHurt" INTEGER,
	"movementSpeed" INTEGER,
	"wing" INTEGER
);

-- s_errorcode_info.cs
CREATE TABLE "s_errorcode_info" (
	"id" INTEGER,
	"error" TEXT
);

-- s_exp_info.cs
CREATE TABLE "s_exp_info" (
	"id" INTEGER,
	"exp" INTEGER
);

-- s_expression_info.cs
CREATE TABLE "s_expression_info" (
	"id" INTEGER,
	"requireCareer" INTEGER,
	"image" TEXT,
	"name" INTEGER,
	"stepNum" INTEGER,
	"value01" INTEGER,
	"value02" INTEGER,
	"number" INTEGER,
	"damage" INTEGER,
	"magicPower" INTEGER,
	"armor" INTEGER,
	"magicDefence" INTEGER,
	"hp" INTEGER,
	"manaRegen" INTEGER,
	"hit" INTEGER,
	"dodge" INTEGER,
	"criticalStrike" INTEGER,
	"resilience" INTEGER,
	"fighting" INTEGER
);

-- s_fashion_info.cs
CREATE TABLE "s_fashion_info" (
	"id" INTEGER,
	"requireCareer" INTEGER,
	"time" TEXT,
	"type" TEXT,
	"item" TEXT,
	"type_number" TEXT
);

-- s_filter_info.cs
CREATE TABLE "s_filter_info" (
	"id" INTEGER,
	"filter" TEXT
);

-- s_fund_info.cs
CREATE TABLE "s_fund_info" (
	"id" INTEGER,
	"level" INTEGER,
	"text" INTEGER,
	"drop_packet" TEXT
);

-- s_gift_info.cs
CREATE TABLE "s_gift_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"condition" INTEGER,
	"tagIcon" TEXT,
	"txt" INTEGER,
	"showSpriteIcon" TEXT,
	"dropPacket" TEXT,
	"vip_level" INTEGER,
	"dropPacket_vip" TEXT,
	"quality" TEXT
);

-- s_gift_target_reward_info.cs
CREATE TABLE "s_gift_target_reward_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"condition" INTEGER,
	"txt1" INTEGER,
	"txt2" INTEGER,
	"DropPacket" TEXT,
	"quality" TEXT
);

-- s_guide_info.cs
CREATE TABLE "s_guide_info" (
	"id" INTEGER,
	"condition" INTEGER,
	"condition_id" TEXT,
	"dialog" TEXT,
	"dialog_position" TEXT,
	"dialog_sound" TEXT,
	"active_GUI" TEXT,
	"active_buttons" TEXT,
	"light_area" TEXT,
	"arrow_position" TEXT,
	"arrow_rotation" INTEGER,
	"arrow_offset" INTEGER,
	"field_arrow" TEXT,
	"effect" TEXT,
	"finish_condition" INTEGER,
	"finish_condition_tag" TEXT,
	"start_tag" INTEGER,
	"finish_tag" INTEGER,
	"is_save" TEXT,
	"skip" TEXT
);

-- s_guild_battle_mapinfo_info.cs
CREATE TABLE "s_guild_battle_mapinfo_info" (
	"id" INTEGER,
	"rival_coordinate" TEXT,
	"team_coordinate" TEXT
);

-- s_home_karisuma_info.cs
CREATE TABLE "s_home_karisuma_info" (
	"id" INTEGER,
	"step" INTEGER,
	"exp" INTEGER,
	"picture" TEXT,
	"number" INTEGER,
	"exp1" INTEGER,
	"exp2" INTEGER,
	"exp3" INTEGER,
	"award" TEXT
);

-- s_home_level_info.cs
CREATE TABLE "s_home_level_info" (
	"id" INTEGER,
	"level_up_exp" INTEGER,
	"unlock_land" INTEGER
);

-- s_home_seed_info.cs
CREATE TABLE "s_home_seed_info" (
	"id" INTEGER,
	"state1" TEXT,
	"need_home_level" INTEGER,
	"need_land_level" INTEGER,
	"grow_time" INTEGER,
	"state2" TEXT,
	"harvest_time" INTEGER,
	"state3" TEXT,
	"harvest_item_id" TEXT
);

-- s_illegalThread_info.cs
CREATE TABLE "s_illegalThread_info" (
	"id" INTEGER,
	"keyword" TEXT
);

-- s_illustration_info.cs
CREATE TABLE "s_illustration_info" (
	"id" INTEGER,
	"text" INTEGER,
	"image" TEXT,
	"ogg" TEXT,
	"time" INTEGER
);

-- s_integral_info.cs
CREATE TABLE "s_integral_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"award" INTEGER,
	"number" INTEGER
);

-- s_item_info.cs
CREATE TABLE "s_item_info" (
	"id" INTEGER,
	"name" INTEGER,
	"quality" INTEGER,
	"petquality" INTEGER,
	"describe1" INTEGER,
	"describe2" INTEGER,
	"describe3" INTEGER,
	"icon" TEXT,
	"mesh" TEXT,
	"effect" TEXT,
	"requireCareer" INTEGER,
	"requireLevel" INTEGER,
	"bigtype" INTEGER,
	"smalltype" INTEGER,
	"period" INTEGER,
	"properties" TEXT,
	"propertiesValue" TEXT,
	"propertiesValueUp" TEXT,
	"addProperties" TEXT,
	"addPropertiesValue" TEXT,
	"fighting" INTEGER,
	"GemstoneType" TEXT,
	"giftSum" TEXT,
	"decomposition" TEXT,
	"instanceid" TEXT,
	"goldSale" INTEGER,
	"upgradeexp" INTEGER,
	"petid" INTEGER
);

-- s_jingling_info.cs
CREATE TABLE "s_jingling_info" (
	"id" INTEGER,
	"name" INTEGER,
	"model" TEXT,
	"icon" TEXT,
	"type" INTEGER,
	"value" INTEGER,
	"text" INTEGER,
	"effect1" TEXT
);

-- s_jingling_shuliang_info.cs
CREATE TABLE "s_jingling_shuliang_info" (
	"id" INTEGER,
	"type" INTEGER,
	"number" INTEGER,
	"describe" INTEGER,
	"skill1" INTEGER,
	"skill2" INTEGER,
	"skill3" INTEGER,
	"skill4" INTEGER
);

-- s_jingling_shuxing_info.cs
CREATE TABLE "s_jingling_shuxing_info" (
	"id" INTEGER,
	"propertiesId" TEXT,
	"properties_num" TEXT
);

-- s_jingling_yangcheng_info.cs
CREATE TABLE "s_jingling_yangcheng_info" (
	"id" INTEGER,
	"icon" TEXT,
	"groupId" INTEGER,
	"level" INTEGER,
	"text" TEXT,
	"item" TEXT,
	"value" TEXT
);

-- s_league_info.cs
CREATE TABLE "s_league_info" (
	"id" INTEGER,
	"name" INTEGER,
	"icon" TEXT,
	"darkIcon" TEXT,
	"integralMin" INTEGER,
	"integralMax" INTEGER,
	"integral" INTEGER,
	"dropPacket1" TEXT,
	"dropPacket2" INTEGER
);

-- s_loading_prompt_info.cs
CREATE TABLE "s_loading_prompt_info" (
	"id" INTEGER,
	"level" INTEGER,
	"txt" INTEGER
);

-- s_lucky_info.cs
CREATE TABLE "s_lucky_info" (
	"id" INTEGER,
	"exp" INTEGER,
	"money" INTEGER,
	"odds" INTEGER,
	"multiple" TEXT,
	"certainly" INTEGER,
	"chonghun" INTEGER,
	"bluediamond" INTEGER
);

-- s_material_info.cs
CREATE TABLE "s_material_info" (
	"id" INTEGER,
	"itemId" INTEGER,
	"num" INTEGER
);

-- s_menu_info.cs
CREATE TABLE "s_menu_info" (
	"id" INTEGER,
	"name" INTEGER,
	"area" INTEGER,
	"function" TEXT,
	"special_name" TEXT,
	"icon" TEXT,
	"dark_icon" TEXT,
	"hint" INTEGER,
	"isAlwayShow" INTEGER,
	"animation" INTEGER,
	"hint_type" INTEGER,
	"battle_display" INTEGER
);

-- s_menu_sound_info.cs
CREATE TABLE "s_menu_sound_info" (
	"id" INTEGER,
	"handle" TEXT,
	"sound" TEXT
);

-- s_multi_language.cs
CREATE TABLE "s_multi_language" (
	"id" INTEGER,
	"name" TEXT,
	"English" TEXT,
	"Simplified" TEXT,
	"Traditional" TEXT,
	"Korean" TEXT
);

-- s_multi_pets_info.cs
CREATE TABLE "s_multi_pets_info" (
	"id" INTEGER,
	"playingmethod" INTEGER,
	"carryup" INTEGER,
	"auto_zhandou" INTEGER
);

-- s_name_player_info.cs
CREATE TABLE "s_name_player_info" (
	"id" INTEGER,
	"familyman" INTEGER,
	"familywoman" INTEGER,
	"man" INTEGER,
	"woman" INTEGER
);

-- s_npc_info.cs
CREATE TABLE "s_npc_info" (
	"id" INTEGER,
	"name" INTEGER,
	"citymap" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"model" TEXT,
	"isRolePart" INTEGER,
	"bornEffectId" INTEGER,
	"bornEffectTime" INTEGER,
	"deadEffectId" INTEGER,
	"shadowId" INTEGER,
	"collisionSize" INTEGER,
	"ai" INTEGER,
	"hp" INTEGER,
	"damage" INTEGER,
	"armor" INTEGER,
	"hit" INTEGER,
	"dodge" INTEGER,
	"criticalStrike" INTEGER,
	"resilience" INTEGER,
	"mp" INTEGER,
	"criticalStrikeHurt" INTEGER,
	"harmdeepen" INTEGER,
	"physicsoff" INTEGER,
	"speed" REAL,
	"attackrate" REAL,
	"sightscope" REAL,
	"hurtSound" TEXT,
	"bornSound" TEXT,
	"bornSoundDelay" REAL,
	"deadSound" TEXT,
	"bornAni" TEXT,
	"bornAniTime" INTEGER,
	"namePosition" REAL,
	"hurtEffectId" INTEGER,
	"special_type" INTEGER
);

-- s_npc_multiple_info.cs
CREATE TABLE "s_npc_multiple_info" (
	"id" INTEGER,
	"level" INTEGER,
	"star" INTEGER,
	"hp" REAL,
	"damage" REAL,
	"armor" REAL,
	"hit" REAL,
	"dodge" REAL,
	"criticalStrike" REAL,
	"resilience" REAL,
	"mp" REAL,
	"criticalStrikeHurt" REAL
);

-- s_npc_ui_model_info.cs
CREATE TABLE "s_npc_ui_model_info" (
	"id" INTEGER,
	"model_name" TEXT,
	"xianxue_UI" REAL
);

-- s_onlineaward_info.cs
CREATE TABLE "s_onlineaward_info" (
	"id" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"time" TEXT,
	"text" TEXT,
	"drop_packet" TEXT
);

-- s_pass_info.cs
CREATE TABLE "s_pass_info" (
	"id" INTEGER,
	"resName" TEXT,
	"pieces" INTEGER,
	"appear" TEXT,
	"disappear" TEXT
);

-- s_pass_mapinfo_info.cs
CREATE TABLE "s_pass_mapinfo_info" (
	"id" INTEGER,
	"box" INTEGER,
	"coordinate" TEXT,
	"icon" TEXT
);

-- s_pass_shop_info.cs
CREATE TABLE "s_pass_shop_info" (
	"id" INTEGER,
	"shoptype" INTEGER,
	"itemid" INTEGER,
	"itemnumbermin" INTEGER,
	"itemmoney" INTEGER
);

-- s_pet_active_info.cs
CREATE TABLE "s_pet_active_info" (
	"id" INTEGER,
	"type" INTEGER,
	"skillid" INTEGER,
	"stepNum" INTEGER
);

-- s_pet_compound_info.cs
CREATE TABLE "s_pet_compound_info" (
	"id" INTEGER,
	"frontid" INTEGER,
	"queenid" INTEGER,
	"quantity1" INTEGER,
	"type" INTEGER,
	"quality" INTEGER,
	"quantity2" INTEGER,
	"compoundmoney" INTEGER
);

-- s_pet_cultivate_info.cs
CREATE TABLE "s_pet_cultivate_info" (
	"id" INTEGER,
	"needStepNum" INTEGER,
	"costGold" INTEGER,
	"costRedDiamond" INTEGER,
	"cultivateUpLimit" TEXT,
	"interregional" TEXT,
	"randinterval" TEXT
);

-- s_pet_evolution_info.cs
CREATE TABLE "s_pet_evolution_info" (
	"id" INTEGER,
	"pet_id" INTEGER,
	"quality" INTEGER,
	"name" INTEGER,
	"image" TEXT,
	"image_kuang" TEXT,
	"pet_quality_feet_effect" TEXT,
	"costType" TEXT,
	"costId" TEXT,
	"costNum" TEXT,
	"rank" INTEGER,
	"propertiesId" TEXT,
	"properties" TEXT,
	"fightingup" INTEGER
);

-- s_pet_info_info.cs
CREATE TABLE "s_pet_info_info" (
	"id" INTEGER,
	"type" INTEGER,
	"describe" INTEGER,
	"lottype" INTEGER,
	"lotdescribe" INTEGER,
	"model" TEXT,
	"modelScale" REAL,
	"effectScale" REAL,
	"icon" TEXT,
	"costType" INTEGER,
	"itemid" INTEGER,
	"value" INTEGER,
	"skill" TEXT,
	"ai" TEXT,
	"attackrate" REAL,
	"decompose_itemid" INTEGER,
	"decompose_itemid_number" INTEGER,
	"grow_pic" TEXT
);

-- s_pet_levelexp_info.cs
CREATE TABLE "s_pet_levelexp_info" (
	"id" INTEGER,
	"stepNum" INTEGER,
	"exp" INTEGER,
	"level" INTEGER,
	"costType" TEXT,
	"costId" TEXT,
	"costNum" TEXT,
	"dropglod" INTEGER
);

-- s_pet_passive_info.cs
CREATE TABLE "s_pet_passive_info" (
	"id" INTEGER,
	"skillID" INTEGER,
	"skillname" INTEGER,
	"skillIcon" TEXT,
	"skillDescribe" INTEGER,
	"propertiesId" TEXT,
	"properties" TEXT,
	"propertiesUpId" TEXT,
	"fighting" INTEGER
);

-- s_pet_properties_info.cs
CREATE TABLE "s_pet_properties_info" (
	"id" INTEGER,
	"petid" INTEGER,
	"propertiesId" TEXT,
	"properties" TEXT,
	"growup" TEXT,
	"coefficient" REAL,
	"basisfighting" INTEGER,
	"fightingup" INTEGER
);

-- S_pet_skill_info.cs
CREATE TABLE "s_pet_skill_info" (
	"id" INTEGER,
	"openSkillId" INTEGER,
	"needStepNum" INTEGER,
	"costItemId" INTEGER,
	"costItemNum" INTEGER,
	"costTypeId" INTEGER
);

-- S_pet_step_info.cs
CREATE TABLE "s_pet_step_info" (
	"id" INTEGER,
	"stepNum" INTEGER,
	"basicSuccessRate" INTEGER,
	"costItemId" INTEGER,
	"costItemNum" INTEGER
);

-- S_pet_turing_info.cs
CREATE TABLE "s_pet_turing_info" (
	"id" INTEGER,
	"point" INTEGER,
	"level" INTEGER,
	"layer" INTEGER,
	"name" INTEGER,
	"image" TEXT,
	"position" TEXT,
	"properties_type" TEXT,
	"properties" TEXT,
	"itemtype" TEXT,
	"itemid" TEXT,
	"item_num1" TEXT
);

-- S_pet_wabao_set_info.cs
CREATE TABLE "s_pet_wabao_set_info" (
	"id" INTEGER,
	"level" INTEGER,
	"vip" INTEGER,
	"buttonhint" INTEGER,
	"hithint" INTEGER
);

-- S_pet_yuanfen_info.cs
CREATE TABLE "s_pet_yuanfen_info" (
	"id" INTEGER,
	"petid" INTEGER,
	"lotpetid" INTEGER,
	"petlevel" INTEGER,
	"propertyid" TEXT,
	"property" TEXT
);

-- s_pos_Attribute_info.cs
CREATE TABLE "s_pos_Attribute_info" (
	"id" INTEGER,
	"pageid" INTEGER,
	"aptitude" INTEGER,
	"image" TEXT,
	"page_type" TEXT,
	"quality" INTEGER,
	"attributeid" INTEGER,
	"value" INTEGER,
	"addition" INTEGER,
	"moneytype" TEXT,
	"itemid" TEXT,
	"itemnumber" TEXT
);

-- s_pos_open_info.cs
CREATE TABLE "s_pos_open_info" (
	"id" INTEGER,
	"pageid" INTEGER,
	"pagetext" INTEGER,
	"level" INTEGER,
	"pukmoneytype" TEXT,
	"pukitemnumber" TEXT,
	"pukmoneynumber" TEXT
);

-- s_print_point_info.cs
CREATE TABLE "s_print_point_info" (
	"id" INTEGER,
	"type" TEXT,
	"condition" TEXT
);

-- s_privileged_info.cs
CREATE TABLE "s_privileged_info" (
	"id" INTEGER,
	"buyid" INTEGER,
	"time" INTEGER,
	"text_top" INTEGER,
	"text" TEXT,
	"day_yuanbao" INTEGER,
	"title" INTEGER
);

-- s_progress_icon_info.cs
CREATE TABLE "s_progress_icon_info" (
	"id" INTEGER,
	"type" INTEGER,
	"icon" TEXT,
	"text" INTEGER,
	"properties_text" INTEGER
);

-- s_promotion_info.cs
CREATE TABLE "s_promotion_info" (
	"id" INTEGER,
	"career" INTEGER,
	"careerName" INTEGER,
	"stage" INTEGER,
	"weapon" TEXT,
	"head" TEXT,
	"chest" TEXT,
	"feet" TEXT,
	"hand" TEXT,
	"fashion" TEXT,
	"fashionWeapon" TEXT
);

-- s_props_info.cs
CREATE TABLE "s_props_info" (
	"id" INTEGER,
	"name" INTEGER,
	"resName" TEXT,
	"skillId" INTEGER,
	"hiddenId" INTEGER
);

-- s_pve_info.cs
CREATE TABLE "s_pve_info" (
	"id" INTEGER,
	"mapName" INTEGER,
	"mapDescribe" INTEGER,
	"typeDescribe" INTEGER,
	"mapIcon" TEXT,
	"scene" TEXT,
	"type" INTEGER,
	"requiredLevel" INTEGER,
	"requiredMapId" INTEGER,
	"freeTimes" INTEGER,
	"costItemId" INTEGER,
	"costItemNum" TEXT,
	"startX" TEXT,
	"startY" TEXT,
	"startZ" TEXT,
	"numlimit" INTEGER,
	"goal" TEXT,
	"goalcondition" TEXT,
	"limitedTime" INTEGER,
	"time01" INTEGER,
	"time02" INTEGER,
	"rotationX" TEXT,
	"rotationY" TEXT,
	"rotationZ" TEXT,
	"rotationW" TEXT,
	"costStamina" INTEGER,
	"star2Drop" INTEGER,
	"star3Drop" INTEGER,
	"text01" TEXT,
	"text02" INTEGER,
	"text03" INTEGER,
	"settlement_droppacketid" TEXT,
	"draw_droppacketid" TEXT,
	"display_drop_itemId" TEXT,
	"display_drop_num" TEXT,
	"fight_number" INTEGER,
	"stars" INTEGER
);

-- s_pvp_biwu_award_info.cs
CREATE TABLE "s_pvp_biwu_award_info" (
	"id" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"package" TEXT
);

-- s_pvp_biwu_info.cs
CREATE TABLE "s_pvp_biwu_info" (
	"id" INTEGER,
	"multi_language" INTEGER,
	"allwin_number" INTEGER,
	"rank" TEXT,
	"title" TEXT
);

-- s_pvp_biwu_liansheng_info.cs
CREATE TABLE "s_pvp_biwu_liansheng_info" (
	"id" INTEGER,
	"jifen" INTEGER,
	"multi_language" INTEGER
);

-- s_pvp_info.cs
CREATE TABLE "s_pvp_info" (
	"id" INTEGER,
	"mapName" INTEGER,
	"mapIcon" TEXT,
	"scene" INTEGER,
	"type" INTEGER,
	"requiredLevel" INTEGER,
	"team" INTEGER,
	"startX" TEXT,
	"startY" TEXT,
	"startZ" TEXT,
	"rotationX" TEXT,
	"rotationY" TEXT,
	"rotationZ" TEXT,
	"rotationW" TEXT,
	"supportLiveModel" INTEGER,
	"supportTimeModel" INTEGER
);

-- s_recharge_info.cs
CREATE TABLE "s_recharge_info" (
	"id" INTEGER,
	"type" INTEGER,
	"icon" TEXT,
	"name" TEXT,
	"productdesc" INTEGER,
	"bundleid" TEXT,
	"diamond" INTEGER,
	"vipexp" INTEGER,
	"extra" INTEGER,
	"cost" REAL,
	"cost1" REAL
);

-- s_resource_fuben_info.cs
CREATE TABLE "s_resource_fuben_info" (
	"id" INTEGER,
	"name" INTEGER,
	"showimages" TEXT,
	"describe" INTEGER,
	"pvemap" TEXT,
	"dropout" INTEGER,
	"requirdlevel" INTEGER
);

-- s_resources_info.cs
CREATE TABLE "s_resources_info" (
	"id" INTEGER,
	"type" INTEGER,
	"icon" TEXT,
	"name" INTEGER
);

-- s_role_combo_info.cs
CREATE TABLE "s_role_combo_info" (
	"id" INTEGER,
	"career" INTEGER,
	"skillId" INTEGER,
	"maxComboCount" INTEGER,
	"ai" INTEGER
);

-- s_role_item_init_info.cs
CREATE TABLE "s_role_item_init_info" (
	"id" INTEGER,
	"career" INTEGER,
	"type" INTEGER,
	"weapon" INTEGER,
	"ring" INTEGER,
	"head" INTEGER,
	"chest" INTEGER,
	"shoes" INTEGER,
	"necklace" INTEGER
);

-- s_role_properties_info.cs
CREATE TABLE "s_role_properties_info" (
	"id" INTEGER,
	"career" INTEGER,
	"level" INTEGER,
	"movementSpeed" INTEGER,
	"criticalStrikeHurt" INTEGER,
	"dropPacket" TEXT,
	"fighting" INTEGER
);

-- s_role_skill_data_info.cs
CREATE TABLE "s_role_skill_data_info" (
	"id" INTEGER,
	"clientId" INTEGER,
	"name" INTEGER,
	"icon" TEXT,
	"descriptionID" INTEGER,
	"costType" INTEGER,
	"costValue" INTEGER,
	"durationMP" INTEGER,
	"energyMax" INTEGER,
	"energyInterval" INTEGER,
	"addHPPercent" INTEGER,
	"addMPPercent" INTEGER,
	"cooldown" REAL,
	"settlementType" INTEGER,
	"durationTime" INTEGER,
	"basicRatio" REAL,
	"hostility" REAL,
	"theurgyPower" INTEGER,
	"buffIds" TEXT,
	"debuffIds" TEXT
);

-- s_role_skill_effect_info.cs
CREATE TABLE "s_role_skill_effect_info" (
	"id" INTEGER,
	"type" INTEGER,
	"durationTime" INTEGER,
	"intervalTime" INTEGER,
	"properties" INTEGER,
	"propertiesValuePercent" INTEGER,
	"levelUp" INTEGER,
	"doDamageRatio" REAL,
	"effectId" INTEGER
);

-- s_role_skill_up_info.cs
CREATE TABLE "s_role_skill_up_info" (
	"id" INTEGER,
	"indexId" INTEGER,
	"level" INTEGER,
	"num" INTEGER,
	"fighting" INTEGER
);

-- s_samsara_tower_floor.cs
CREATE TABLE "s_samsara_tower_floor" (
	"id" INTEGER,
	"requiredLevel" INTEGER,
	"refreshDelay" INTEGER,
	"timeLimit" INTEGER,
	"reward" TEXT,
	"bossIcon" TEXT
);

-- s_scene_info.cs
CREATE TABLE "s_scene_info" (
	"id" INTEGER,
	"info" TEXT
);

-- s_scene_list.cs
CREATE TABLE "s_scene_list" (
	"id" INTEGER,
	"scene" TEXT,
	"sound" TEXT
);

-- s_sha1_info.cs
CREATE TABLE "s_sha1_info" (
	"id" INTEGER,
	"sha1" TEXT
);

-- s_sign_info.cs
CREATE TABLE "s_sign_info" (
	"id" INTEGER,
	"month" INTEGER,
	"days" INTEGER,
	"drops" TEXT,
	"name" TEXT,
	"vip" INTEGER,
	"showid" TEXT,
	"pet" INTEGER
);

-- s_singlepve_info.cs
CREATE TABLE "s_singlepve_info" (
	"id" INTEGER,
	"ChapterName" INTEGER,
	"mapName" INTEGER,
	"mapIcon" TEXT,
	"maps" TEXT,
	"elite_maps" INTEGER,
	"level1_stars" INTEGER,
	"level2_stars" INTEGER,
	"level3_stars" INTEGER,
	"level1_drops" TEXT,
	"level2_drops" TEXT,
	"level3_drops" TEXT,
	"maps_position" TEXT
);

-- s_skill_open_info.cs
CREATE TABLE "s_skill_open_info" (
	"id" INTEGER,
	"career" INTEGER,
	"type" INTEGER,
	"skillId1" INTEGER,
	"skillLevel1" INTEGER,
	"skillId2" INTEGER,
	"skillLevel2" INTEGER
);

-- s_skill_passivity_info.cs
CREATE TABLE "s_skill_passivity_info" (
	"id" INTEGER,
	"skilltype" INTEGER,
	"skillID" INTEGER,
	"skillname" INTEGER,
	"skilllevel" INTEGER,
	"skillIcon" TEXT,
	"skillDescribe" INTEGER,
	"propertiesId" TEXT,
	"propertiesUpId" TEXT,
	"costType" INTEGER,
	"costId" INTEGER,
	"costNum" INTEGER
);

-- s_skill_rune_info.cs
CREATE TABLE "s_skill_rune_info" (
	"id" INTEGER,
	"skillId" INTEGER,
	"runeId" INTEGER,
	"costItemId" INTEGER,
	"costNum" INTEGER,
	"odds" INTEGER
);

-- s_skill_upgrade_info.cs
CREATE TABLE "s_skill_upgrade_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"requiredLevel" INTEGER,
	"costGold" INTEGER,
	"costEssence" INTEGER,
	"combatEffectiveness" INTEGER
);

-- s_sociaty_building_info.cs
CREATE TABLE "s_sociaty_building_info" (
	"id" INTEGER,
	"name" INTEGER,
	"image" TEXT,
	"details" INTEGER,
	"buttom" INTEGER
);

-- s_sociaty_contribution_info.cs
CREATE TABLE "s_sociaty_contribution_info" (
	"id" INTEGER,
	"gold" REAL,
	"money" REAL,
	"token" REAL
);

-- s_sociaty_homebuilding_info.cs
CREATE TABLE "s_sociaty_homebuilding_info" (
	"id" INTEGER,
	"number_max" INTEGER,
	"upgrade_cost" INTEGER,
	"limit_level" INTEGER,
	"maintain_cost" INTEGER
);

-- s_sociaty_jingwutang_info.cs
CREATE TABLE "s_sociaty_jingwutang_info" (
	"id" INTEGER,
	"openskill_max" TEXT,
	"skillmax" INTEGER,
	"upgrade_cost" INTEGER,
	"limit_level" INTEGER,
	"maintain_cost" INTEGER,
	"skillopen" TEXT
);

-- s_sociaty_juyitang_info.cs
CREATE TABLE "s_sociaty_juyitang_info" (
	"id" INTEGER,
	"sociaty_level" INTEGER,
	"upgrade_cost" INTEGER
);

-- s_sociaty_market_info.cs
CREATE TABLE "s_sociaty_market_info" (
	"id" INTEGER,
	"goods_max" TEXT,
	"costType" TEXT,
	"costId" TEXT,
	"costNum" TEXT,
	"upgrade_cost" INTEGER,
	"limit_level" INTEGER,
	"maintain_cost" INTEGER,
	"opengoods" TEXT
);

-- s_sociaty_position_info.cs
CREATE TABLE "s_sociaty_position_info" (
	"id" INTEGER,
	"league_level" INTEGER,
	"position_ID" INTEGER,
	"num_max" INTEGER,
	"higher_position" INTEGER,
	"lower_position" INTEGER
);

-- s_sociaty_right_info.cs
CREATE TABLE "s_sociaty_right_info" (
	"id" INTEGER,
	"title1_id" INTEGER,
	"right1" INTEGER,
	"right2" INTEGER,
	"right3" INTEGER,
	"right4" INTEGER,
	"describe" INTEGER
);

-- s_sociaty_skill_info.cs
CREATE TABLE "s_sociaty_skill_info" (
	"id" INTEGER,
	"skill" INTEGER,
	"sociatylevel" INTEGER,
	"skilllevel" INTEGER,
	"consumetype" TEXT,
	"consumet" TEXT
);

-- s_sociaty_treasury_info.cs
CREATE TABLE "s_sociaty_treasury_info" (
	"id" INTEGER,
	"money_max" INTEGER,
	"upgrade_cost" INTEGER,
	"limit_level" INTEGER,
	"maintain_cost" INTEGER
);

-- s_statistics_info.cs
CREATE TABLE "s_statistics_info" (
	"id" INTEGER,
	"button_event" TEXT,
	"button_message" TEXT
);

-- s_stronger_info.cs
CREATE TABLE "s_stronger_info" (
	"id" INTEGER,
	"tab" INTEGER,
	"tabName" INTEGER,
	"function" TEXT,
	"title" INTEGER,
	"description" INTEGER,
	"icon" TEXT,
	"requireLevel" INTEGER
);

-- s_talk_info.cs
CREATE TABLE "s_talk_info" (
	"id" INTEGER,
	"text" INTEGER,
	"talk_id_show" TEXT,
	"talk_id" INTEGER,
	"level" INTEGER
);

-- s_talk_legend_info.cs
CREATE TABLE "s_talk_legend_info" (
	"id" INTEGER,
	"multi_language" INTEGER
);

-- s_talk_show_info.cs
CREATE TABLE "s_talk_show_info" (
	"id" INTEGER,
	"image" TEXT,
	"color" TEXT
);

-- s_task_dialogue_info.cs
CREATE TABLE "s_task_dialogue_info" (
	"id" INTEGER,
	"npcIcon" TEXT,
	"dialogueId" INTEGER
);

-- s_task_info.cs
CREATE TABLE "s_task_info" (
	"id" INTEGER,
	"name" INTEGER,
	"type" INTEGER,
	"icon" TEXT,
	"difficulty" INTEGER,
	"describe1" INTEGER,
	"describe2" INTEGER,
	"atuoAccept" INTEGER,
	"openCondition" TEXT,
	"startNpcId" INTEGER,
	"startDialogueId" TEXT,
	"pendingDialogueId" TEXT,
	"pendingDialogueConditions1" TEXT,
	"pendingDialogueId1" TEXT,
	"pendingDialogueConditions2" TEXT,
	"pendingDialogueId2" TEXT,
	"pendingDialogueConditions3" TEXT,
	"pendingDialogueId3" TEXT,
	"endNpcId" INTEGER,
	"endDialogueId" TEXT,
	"nextTaskId" TEXT,
	"completeConditions" TEXT,
	"acceptReward" TEXT,
	"droppacketid" TEXT,
	"rewardExp" INTEGER,
	"rewardGold" INTEGER,
	"rewardEssence" INTEGER,
	"rewardBuleDiamond" INTEGER,
	"rewardItem" TEXT,
	"illustration" TEXT,
	"targetMap" INTEGER
);

-- s_title_info.cs
CREATE TABLE "s_title_info" (
	"id" INTEGER,
	"table_type" INTEGER,
	"describe1" INTEGER,
	"requireCareer" INTEGER,
	"type" INTEGER,
	"condition" TEXT,
	"describe3" INTEGER,
	"titile_type" INTEGER,
	"describe2" TEXT,
	"time" INTEGER,
	"properties" TEXT,
	"propertiesValue" TEXT,
	"fighting" INTEGER
);

-- s_treasure_info.cs
CREATE TABLE "s_treasure_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"one_drop_packet" INTEGER,
	"ten_drop_packet" INTEGER,
	"one_bluediamond" INTEGER,
	"ten_bluediamond" INTEGER
);

-- s_vip_info.cs
CREATE TABLE "s_vip_info" (
	"id" INTEGER,
	"icon" TEXT,
	"value" INTEGER,
	"itemid" TEXT,
	"itemid_money" TEXT,
	"diamond" INTEGER,
	"txt" TEXT,
	"txt_top" INTEGER,
	"pet_promote" INTEGER,
	"strengthbuy" TEXT,
	"pve_experience" INTEGER,
	"wanted_challenge" INTEGER,
	"samsara" TEXT,
	"sevenwords" INTEGER,
	"pve_sweep" INTEGER,
	"lucky" TEXT,
	"resetcount" INTEGER,
	"resetmoney" TEXT,
	"money" TEXT,
	"awardmultiple" INTEGER,
	"taskcount" INTEGER,
	"taskmoney" TEXT,
	"taskget" INTEGER
);

-- s_wanted_history_reward_info.cs
CREATE TABLE "s_wanted_history_reward_info" (
	"id" INTEGER,
	"level_min" INTEGER,
	"level_max" INTEGER,
	"coin" INTEGER
);

-- s_wanted_reward_info.cs
CREATE TABLE "s_wanted_reward_info" (
	"id" INTEGER,
	"rank_range_min" INTEGER,
	"rank_range_max" INTEGER,
	"reward" INTEGER,
	"drop_packet" INTEGER
);

-- s_wing_info.cs
CREATE TABLE "s_wing_info" (
	"id" INTEGER,
	"wing_id" INTEGER,
	"wing_star" INTEGER,
	"wing_level_c" INTEGER,
	"name_id" INTEGER,
	"model_id" TEXT,
	"level_limit" INTEGER,
	"meterial_type" TEXT,
	"meterial_id" TEXT,
	"num" TEXT,
	"propertiesId" TEXT,
	"properties_num" TEXT
);

-- s_word_info.cs
CREATE TABLE "s_word_info" (
	"id" INTEGER,
	"HP" TEXT,
	"damage" TEXT,
	"armor" TEXT,
	"hit" TEXT,
	"dodge" TEXT,
	"criticalStrike" TEXT,
	"resilience" TEXT,
	"criticalStrikeDamage" TEXT
);

-- s_word_progress_info.cs
CREATE TABLE "s_word_progress_info" (
	"id" INTEGER,
	"type" INTEGER,
	"level" INTEGER,
	"progress" INTEGER,
	"properties" INTEGER,
	"rolelevel" INTEGER,
	"level_text" INTEGER
);

-- s_word_soul_info.cs
CREATE TABLE "s_word_soul_info" (
	"id" INTEGER,
	"type" INTEGER,
	"text" INTEGER,
	"image" TEXT,
	"icon" TEXT,
	"place1Id" INTEGER,
	"position1" TEXT,
	"ziyuan_type" INTEGER,
	"item" INTEGER,
	"number1" INTEGER,
	"level" INTEGER,
	"place2Id" INTEGER,
	"position2" TEXT,
	"ziyuan_type2" INTEGER,
	"item2" INTEGER,
	"number2" INTEGER,
	"level2" INTEGER,
	"place3Id" INTEGER,
	"position3" TEXT,
	"ziyuan_type3" INTEGER,
	"item3" INTEGER,
	"number3" INTEGER,
	"level3" INTEGER,
	"place4Id" INTEGER,
	"position4" TEXT,
	"ziyuan_type4" INTEGER,
	"item4" INTEGER,
	"number4" INTEGER,
	"level4" INTEGER,
	"place5Id" INTEGER,
	"position5" TEXT,
	"ziyuan_type5" INTEGER,
	"item5" INTEGER,
	"number5" INTEGER,
	"level5" INTEGER,
	"place6Id" INTEGER,
	"position6" TEXT,
	"ziyuan_type6" INTEGER,
	"item6" INTEGER,
	"number6" INTEGER,
	"level6" INTEGER,
	"attribute1" TEXT,
	"value1" TEXT,
	"attribute2" TEXT,
	"value2" TEXT,
	"attribute3" TEXT,
	"value3" TEXT,
	"requireCareer" INTEGER
);
