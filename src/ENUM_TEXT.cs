/// <summary>
/// Gives a fixed integer value to each text identifier, from id_check_is_use_this_nickname at 0 up
/// to NONE, which closes the list at 840. No member sets its own value, so each is worth its
/// position counting from zero, and the values depend only on order. The names appear in text
/// order, with case ignored and the underscore ranked ahead of digits and letters, so numbered runs
/// sort as text rather than as numbers. Any code that casts these members to int, compares them or
/// steps through them sees exactly this ordering.
/// </summary>
public enum ENUM_TEXT

{

	/// <summary>
	/// First member, so its implicit value is 0 and it is also the enum's default value. A field of
	/// this type that is never assigned reads as this identifier, not as NONE. Moving any other
	/// member in front of it would change that default.
	/// </summary>
	id_check_is_use_this_nickname,

	/// <summary>
	/// Value 1. Because values come from position, inserting a new member anywhere above NONE
	/// shifts every later member up by one. Any integer already saved for a later member would then
	/// name a different identifier, so new entries are safest added just before NONE if stored
	/// numbers matter.
	/// </summary>
	id_temp_enchant_count_lack,

	id_test_shop_crown_price,

	/// <summary>
	/// Value 3. From here on every member shares one prefix, and order is decided by the text after
	/// it. For example, accuracy comes before accuracy_1 because a shorter name that is a prefix of
	/// a longer one sorts first.
	/// </summary>
	id_text_accuracy,

	id_text_accuracy_1,

	id_text_achievment_complete,

	id_text_armor_needed_spirit,

	id_text_armor_needed_spirit_1,

	id_text_armor_upgrade_count,

	id_text_attack,

	id_text_attack_1,

	id_text_avoid,

	id_text_avoid_1,

	id_text_battle_toast_message,

	id_text_bonus_attack_power,

	id_text_boss_stage_challenge_count,

	id_text_boss_stage_clear_count,

	id_text_buy,

	id_text_cancel,

	/// <summary>
	/// Value 19. The numbered narration run that follows sorts its suffixes as text, not as
	/// numbers: _0 is 20 and _1 is 21, but _10 comes next at 22 and _2 only arrives at 32. A loop
	/// that adds a number to _0's value will not land on the member with that suffix.
	/// </summary>
	id_text_character_narration,

	id_text_character_narration_0,

	id_text_character_narration_1,

	id_text_character_narration_10,

	id_text_character_narration_11,

	id_text_character_narration_12,

	id_text_character_narration_13,

	id_text_character_narration_14,

	id_text_character_narration_15,

	id_text_character_narration_16,

	id_text_character_narration_17,

	id_text_character_narration_18,

	id_text_character_narration_19,

	id_text_character_narration_2,

	/// <summary>
	/// Value 33. The _20 to _28 run sits between _2 at 32 and _3 at 42, again because of text
	/// order. To reach a member from its suffix, go by name and not by arithmetic.
	/// </summary>
	id_text_character_narration_20,

	id_text_character_narration_21,

	id_text_character_narration_22,

	id_text_character_narration_23,

	id_text_character_narration_24,

	id_text_character_narration_25,

	id_text_character_narration_26,

	id_text_character_narration_27,

	id_text_character_narration_28,

	id_text_character_narration_3,

	id_text_character_narration_4,

	id_text_character_narration_5,

	id_text_character_narration_6,

	id_text_character_narration_7,

	id_text_character_narration_8,

	/// <summary>
	/// Value 48, the last of the numbered narration run. The full run from _0 to _28 spans 20 to
	/// 48, but the suffix never equals the offset from _0 except for _0 and _1.
	/// </summary>
	id_text_character_narration_9,

	id_text_combo_text,

	id_text_confirm,

	id_text_connectbutton,

	id_text_consume_item,

	id_text_cri_defence_ratio,

	id_text_cri_defence_ratio_1,

	id_text_cri_probability,

	id_text_cri_probability_1,

	id_text_cri_ratio,

	id_text_cri_ratio_1,

	id_text_cur_spriti_count,

	/// <summary>
	/// Value 60. daily_package_1_desc sorts ahead of daily01_desc, at 69, because the underscore is
	/// ranked ahead of the digit 0 in this ordering. Keep that rule in mind when placing a new
	/// daily entry so the list stays in order.
	/// </summary>
	id_text_daily_package_1_desc,

	id_text_daily_package_1_name,

	id_text_daily_reward01_title,

	id_text_daily_reward02_title,

	id_text_daily_reward03_title,

	id_text_daily_reward04_title,

	id_text_daily_reward05_title,

	id_text_daily_reward06_title,

	id_text_daily_reward07_title,

	/// <summary>
	/// Value 69. The daily01 to daily07 entries come in desc then title pairs, so titles sit one
	/// above their desc. daily01_title is 70 and daily07_title is 82.
	/// </summary>
	id_text_daily01_desc,

	id_text_daily01_title,

	id_text_daily02_desc,

	id_text_daily02_title,

	id_text_daily03_desc,

	id_text_daily03_title,

	id_text_daily04_desc,

	id_text_daily04_title,

	id_text_daily05_desc,

	id_text_daily05_title,

	id_text_daily06_desc,

	id_text_daily06_title,

	id_text_daily07_desc,

	id_text_daily07_title,

	id_text_day,

	id_text_defence,

	id_text_defence_1,

	id_text_discard,

	id_text_discard_desc,

	id_text_disconnected,

	id_text_equip_accuracy,

	id_text_equip_accuracy_1,

	id_text_equip_attack,

	id_text_equip_attack_1,

	id_text_equip_avoid,

	id_text_equip_avoid_1,

	id_text_equip_cri_defence_ratio,

	id_text_equip_cri_defence_ratio_1,

	id_text_equip_cri_probability,

	id_text_equip_cri_probability_1,

	id_text_equip_cri_ratio,

	id_text_equip_cri_ratio_1,

	id_text_equip_defence,

	id_text_equip_defence_1,

	id_text_equip_hp,

	id_text_equip_hp_1,

	/// <summary>
	/// Value 105. equip_move_speed is placed before equipment_assassin_armour01 at 106 because the
	/// underscore after equip is ranked ahead of the letter m. Both groups share the letters equip
	/// but form separate runs.
	/// </summary>
	id_text_equip_move_speed,

	/// <summary>
	/// Value 106. The equipment names run in four blocks of ten: assassin armour 106 to 115,
	/// assassin weapon 116 to 125, fighter armour 126 to 135 and fighter weapon 136 to 145.
	/// Zero-padded suffixes keep text order equal to numeric order inside each block, so armourNN
	/// is 105 plus NN.
	/// </summary>
	id_text_equipment_assassin_armour01,

	id_text_equipment_assassin_armour02,

	id_text_equipment_assassin_armour03,

	id_text_equipment_assassin_armour04,

	id_text_equipment_assassin_armour05,

	id_text_equipment_assassin_armour06,

	id_text_equipment_assassin_armour07,

	id_text_equipment_assassin_armour08,

	id_text_equipment_assassin_armour09,

	id_text_equipment_assassin_armour10,

	id_text_equipment_assassin_weapon01,

	id_text_equipment_assassin_weapon02,

	id_text_equipment_assassin_weapon03,

	id_text_equipment_assassin_weapon04,

	id_text_equipment_assassin_weapon05,

	id_text_equipment_assassin_weapon06,

	id_text_equipment_assassin_weapon07,

	id_text_equipment_assassin_weapon08,

	id_text_equipment_assassin_weapon09,

	id_text_equipment_assassin_weapon10,

	id_text_equipment_fighter_armour01,

	id_text_equipment_fighter_armour02,

	id_text_equipment_fighter_armour03,

	id_text_equipment_fighter_armour04,

	id_text_equipment_fighter_armour05,

	id_text_equipment_fighter_armour06,

	id_text_equipment_fighter_armour07,

	id_text_equipment_fighter_armour08,

	id_text_equipment_fighter_armour09,

	id_text_equipment_fighter_armour10,

	id_text_equipment_fighter_weapon01,

	id_text_equipment_fighter_weapon02,

	id_text_equipment_fighter_weapon03,

	id_text_equipment_fighter_weapon04,

	id_text_equipment_fighter_weapon05,

	id_text_equipment_fighter_weapon06,

	id_text_equipment_fighter_weapon07,

	id_text_equipment_fighter_weapon08,

	id_text_equipment_fighter_weapon09,

	id_text_equipment_fighter_weapon10,

	id_text_etc_monster,

	id_text_event_100spirit,

	id_text_event_300sprit,

	id_text_event_achievement,

	id_text_event_attendance,

	id_text_event_dailymission,

	id_text_event_dailymissioncomplete,

	id_text_event_mission,

	id_text_event_noti,

	id_text_event_random_box,

	id_text_event_reward,

	id_text_expwindow_exp,

	id_text_free_charge,

	id_text_game_auto,

	id_text_game_autoskill,

	id_text_game_clear_time,

	id_text_game_combo_bonus,

	id_text_game_combo_count,

	id_text_game_continue,

	id_text_game_fail_message,

	id_text_game_lose,

	id_text_game_next_stage,

	id_text_game_over,

	id_text_game_retry,

	id_text_game_tag,

	id_text_game_to_lobby,

	id_text_game_win,

	id_text_gawibawibo_title,

	id_text_gimmick_01,

	id_text_gimmick_02,

	id_text_gimmick_03,

	id_text_gimmick_04,

	id_text_gimmick_05,

	id_text_gimmick_06,

	id_text_gimmick_07,

	id_text_google_need_message,

	id_text_googleconnect,

	id_text_hero_armor_upgrade,

	id_text_hero_status,

	id_text_hero_upgrade_accuracy,

	id_text_hero_upgrade_armour,

	id_text_hero_upgrade_attack,

	id_text_hero_upgrade_avoid,

	id_text_hero_upgrade_cri_defence,

	id_text_hero_upgrade_cri_probability,

	id_text_hero_upgrade_cri_ratio,

	id_text_hero_upgrade_defence,

	id_text_hero_upgrade_hp,

	id_text_hero_upgrade_weapon,

	id_text_hero_upgraded,

	id_text_hero_weapon_upgrade,

	id_text_hi_msg,

	id_text_hp,

	id_text_hp_1,

	id_text_infinity_combo,

	id_text_infinity_round,

	id_text_infinity_time,

	id_text_invalid_input,

	/// <summary>
	/// Value 204. The item_1 entries come before item_10_crown_desc at 215 because the underscore
	/// after 1 is ranked ahead of the digit 0. The item group mixes counts and kinds, so
	/// neighbouring values do not follow one numbering.
	/// </summary>
	id_text_item_1_earth_element_desc,

	id_text_item_1_earth_element_name,

	id_text_item_1_fire_element_desc,

	id_text_item_1_fire_element_name,

	id_text_item_1_heart_desc,

	id_text_item_1_heart_name,

	id_text_item_1_sprit_name,

	id_text_item_1_water_element_desc,

	id_text_item_1_water_element_name,

	id_text_item_1_wind_element_desc,

	id_text_item_1_wind_element_name,

	id_text_item_10_crown_desc,

	id_text_item_10_crown_name,

	id_text_item_10_heart_name,

	id_text_item_100_crown_desc,

	id_text_item_100_crown_name,

	id_text_item_100_sprit_desc,

	id_text_item_100_sprit_name,

	id_text_item_1000_crown_desc,

	id_text_item_1000_crown_name,

	id_text_item_2grinder_desc,

	id_text_item_2refine_kit_desc,

	id_text_item_2soul_amplification_desc,

	id_text_item_2stigma_desc,

	id_text_item_5_earth_element_desc,

	id_text_item_5_fire_element_desc,

	id_text_item_5_water_element_desc,

	id_text_item_5_wind_element_desc,

	id_text_item_50_earth_element_name,

	id_text_item_50_fire_element_name,

	id_text_item_50_water_element_name,

	id_text_item_50_wind_element_name,

	id_text_item_500_crown_desc,

	id_text_item_500_crown_name,

	id_text_item_buy_count,

	id_text_item_grinder_desc,

	id_text_item_grinder_name,

	id_text_item_grinder2_name,

	id_text_item_package_1_desc,

	id_text_item_package_1_name,

	id_text_item_pet_1_name,

	id_text_item_pet_2_name,

	id_text_item_pet_3_name,

	id_text_item_pet_4_name,

	id_text_item_refine_kit_desc,

	id_text_item_refine_kit_name,

	id_text_item_refine_kit2_name,

	id_text_item_soul_amplification_desc,

	id_text_item_soul_amplification_name,

	id_text_item_soul2_amplification_name,

	id_text_item_stigma_desc,

	id_text_item_stigma_name,

	id_text_item_stigma2_name,

	id_text_load_button,

	id_text_login_click_gamestart_btn,

	id_text_login_first_start_google_message,

	id_text_login_load_old_date_message,

	id_text_login_toast_message,

	id_text_main_advertising,

	id_text_main_bag,

	id_text_main_crwon,

	id_text_main_event,

	id_text_main_goods_crwon,

	id_text_main_goods_heart,

	id_text_main_goods_spirit,

	id_text_main_heart,

	id_text_main_hero,

	id_text_main_herochange,

	id_text_main_infinite,

	id_text_main_mailbox,

	id_text_main_mission,

	id_text_main_option,

	id_text_main_pet,

	/// <summary>
	/// Value 277. main_PvP keeps its capitals but is placed between main_pet at 276 and main_raid
	/// at 278, showing that case is ignored when ordering. A new capitalised name should be slotted
	/// in the same way.
	/// </summary>
	id_text_main_PvP,

	id_text_main_raid,

	id_text_main_shop,

	id_text_main_spirit,

	id_text_main_stage,

	/// <summary>
	/// Value 282. Two-digit padded suffixes keep the middle_boss entries in numeric order among
	/// themselves, but the suffix is not an offset: _19 is 299 while _17 is 298. Look each one up
	/// by name.
	/// </summary>
	id_text_middle_boss_01,

	id_text_middle_boss_02,

	id_text_middle_boss_03,

	id_text_middle_boss_04,

	id_text_middle_boss_05,

	id_text_middle_boss_06,

	id_text_middle_boss_07,

	id_text_middle_boss_08,

	id_text_middle_boss_09,

	id_text_middle_boss_10,

	id_text_middle_boss_11,

	id_text_middle_boss_12,

	id_text_middle_boss_13,

	id_text_middle_boss_14,

	id_text_middle_boss_15,

	id_text_middle_boss_16,

	id_text_middle_boss_17,

	id_text_middle_boss_19,

	id_text_middle_boss_20,

	id_text_middle_boss_21,

	id_text_middle_boss_22,

	id_text_middle_boss_23,

	id_text_middle_boss_monster_kill_01,

	id_text_middle_boss_monster_kill_02,

	id_text_middle_boss_monster_kill_03,

	id_text_middle_boss_monster_kill_04,

	id_text_middle_boss_monster_kill_05,

	id_text_middle_boss_monster_kill_06,

	id_text_middle_boss_monster_kill_07,

	id_text_middle_boss_monster_kill_08,

	id_text_middle_boss_monster_kill_09,

	id_text_middle_boss_monster_kill_10,

	/// <summary>
	/// Value 314. In the unpadded mission run, text order puts mission_101 to mission_103 at 315 to
	/// 317, ahead of mission_2 at 318. mission_7 ends the run at 323, just before misson01_desc at
	/// 324.
	/// </summary>
	id_text_mission_1,

	id_text_mission_101,

	id_text_mission_102,

	id_text_mission_103,

	id_text_mission_2,

	id_text_mission_3,

	id_text_mission_4,

	id_text_mission_5,

	id_text_mission_6,

	id_text_mission_7,

	/// <summary>
	/// Value 324. The misson entries, spelled this way, are a separate group from the mission
	/// entries above. They come in desc then title pairs from 324 to 343, so misson10_title is 343.
	/// </summary>
	id_text_misson01_desc,

	id_text_misson01_title,

	id_text_misson02_desc,

	id_text_misson02_title,

	id_text_misson03_desc,

	id_text_misson03_title,

	id_text_misson04_desc,

	id_text_misson04_title,

	id_text_misson05_desc,

	id_text_misson05_title,

	id_text_misson06_desc,

	id_text_misson06_title,

	id_text_misson07_desc,

	id_text_misson07_title,

	id_text_misson08_desc,

	id_text_misson08_title,

	id_text_misson09_desc,

	id_text_misson09_title,

	id_text_misson10_desc,

	id_text_misson10_title,

	id_text_move_speed,

	id_text_move_speed_1,

	id_text_msg_count_purchase,

	id_text_msg_crown_lack,

	id_text_msg_heat_lack,

	id_text_msg_levelup,

	id_text_msg_levelup_title,

	id_text_msg_login,

	id_text_msg_login_option,

	id_text_msg_product_get,

	id_text_msg_product_purchase,

	id_text_name_consume_item_01,

	id_text_name_consume_item_02,

	id_text_name_consume_item_03,

	id_text_name_consume_item_04,

	id_text_name_consume_item_05,

	id_text_name_consume_item_06,

	id_text_name_consume_item_07,

	id_text_name_consume_item_08,

	id_text_name_consume_item_09,

	id_text_name_consume_item_10,

	id_text_name_gold_box_01,

	id_text_name_gold_box_02,

	id_text_name_gold_box_03,

	id_text_name_gold_box_04,

	id_text_name_gold_box_05,

	id_text_name_gold_box_06,

	id_text_name_gold_box_07,

	id_text_name_gold_box_08,

	id_text_name_gold_box_09,

	id_text_name_gold_box_10,

	id_text_name_monster_kill_01,

	id_text_name_monster_kill_02,

	id_text_name_monster_kill_03,

	id_text_name_monster_kill_04,

	id_text_name_monster_kill_05,

	id_text_name_monster_kill_06,

	id_text_name_monster_kill_07,

	id_text_name_monster_kill_08,

	id_text_name_monster_kill_09,

	id_text_name_monster_kill_10,

	/// <summary>
	/// Value 385. Four-digit narration suffixes are padded, so text order matches numeric order.
	/// Blocks start at thousand boundaries: 0001 is 385, 1001 is 421, 2001 is 458, 3001 is 510,
	/// 4001 is 543, 5001 is 582 and 6001 is 621.
	/// </summary>
	id_text_narration_0001,

	id_text_narration_0002,

	id_text_narration_0003,

	id_text_narration_0004,

	id_text_narration_0005,

	id_text_narration_0006,

	id_text_narration_0007,

	id_text_narration_0008,

	id_text_narration_0009,

	id_text_narration_0010,

	id_text_narration_0011,

	id_text_narration_0012,

	id_text_narration_0013,

	id_text_narration_0014,

	id_text_narration_0015,

	id_text_narration_0016,

	id_text_narration_0017,

	id_text_narration_0018,

	id_text_narration_0019,

	id_text_narration_0020,

	id_text_narration_0021,

	id_text_narration_0022,

	id_text_narration_0023,

	id_text_narration_0024,

	id_text_narration_0025,

	id_text_narration_0026,

	id_text_narration_0027,

	id_text_narration_0028,

	id_text_narration_0029,

	id_text_narration_0030,

	id_text_narration_0031,

	id_text_narration_0032,

	id_text_narration_0033,

	id_text_narration_0034,

	id_text_narration_0035,

	id_text_narration_0036,

	/// <summary>
	/// Value 421, directly after narration_0036 at 420. Inside a block, a member's value is the
	/// block's first value plus its suffix minus one. For example, narration_1037 is 421 + 36 =
	/// 457.
	/// </summary>
	id_text_narration_1001,

	id_text_narration_1002,

	id_text_narration_1003,

	id_text_narration_1004,

	id_text_narration_1005,

	id_text_narration_1006,

	id_text_narration_1007,

	id_text_narration_1008,

	id_text_narration_1009,

	id_text_narration_1010,

	id_text_narration_1011,

	id_text_narration_1012,

	id_text_narration_1013,

	id_text_narration_1014,

	id_text_narration_1015,

	id_text_narration_1016,

	id_text_narration_1017,

	id_text_narration_1018,

	id_text_narration_1019,

	id_text_narration_1020,

	id_text_narration_1021,

	id_text_narration_1022,

	id_text_narration_1023,

	id_text_narration_1024,

	id_text_narration_1025,

	id_text_narration_1026,

	id_text_narration_1027,

	id_text_narration_1028,

	id_text_narration_1029,

	id_text_narration_1030,

	id_text_narration_1031,

	id_text_narration_1032,

	id_text_narration_1033,

	id_text_narration_1034,

	id_text_narration_1035,

	id_text_narration_1036,

	id_text_narration_1037,

	id_text_narration_2001,

	id_text_narration_2002,

	id_text_narration_2003,

	id_text_narration_2004,

	id_text_narration_2005,

	id_text_narration_2006,

	id_text_narration_2007,

	id_text_narration_2008,

	id_text_narration_2009,

	id_text_narration_2010,

	id_text_narration_2011,

	id_text_narration_2012,

	id_text_narration_2013,

	id_text_narration_2014,

	id_text_narration_2015,

	id_text_narration_2016,

	id_text_narration_2017,

	id_text_narration_2018,

	id_text_narration_2019,

	id_text_narration_2020,

	id_text_narration_2021,

	id_text_narration_2022,

	id_text_narration_2023,

	id_text_narration_2024,

	id_text_narration_2025,

	id_text_narration_2026,

	id_text_narration_2027,

	id_text_narration_2028,

	id_text_narration_2029,

	id_text_narration_2030,

	id_text_narration_2031,

	id_text_narration_2032,

	id_text_narration_2033,

	id_text_narration_2034,

	id_text_narration_2035,

	id_text_narration_2036,

	id_text_narration_2037,

	id_text_narration_2038,

	id_text_narration_2039,

	id_text_narration_2040,

	id_text_narration_2041,

	id_text_narration_2042,

	id_text_narration_2043,

	id_text_narration_2044,

	id_text_narration_2045,

	id_text_narration_2046,

	id_text_narration_2047,

	id_text_narration_2048,

	id_text_narration_2049,

	id_text_narration_2050,

	id_text_narration_2051,

	id_text_narration_2052,

	id_text_narration_3001,

	id_text_narration_3002,

	id_text_narration_3003,

	id_text_narration_3004,

	id_text_narration_3005,

	id_text_narration_3006,

	id_text_narration_3007,

	id_text_narration_3008,

	id_text_narration_3009,

	id_text_narration_3010,

	id_text_narration_3011,

	id_text_narration_3012,

	id_text_narration_3013,

	id_text_narration_3014,

	id_text_narration_3015,

	id_text_narration_3016,

	id_text_narration_3017,

	id_text_narration_3018,

	id_text_narration_3019,

	id_text_narration_3020,

	id_text_narration_3021,

	id_text_narration_3022,

	id_text_narration_3023,

	id_text_narration_3024,

	id_text_narration_3025,

	id_text_narration_3026,

	id_text_narration_3027,

	id_text_narration_3028,

	id_text_narration_3029,

	id_text_narration_3030,

	id_text_narration_3031,

	id_text_narration_3032,

	id_text_narration_3033,

	id_text_narration_4001,

	id_text_narration_4002,

	id_text_narration_4003,

	id_text_narration_4004,

	id_text_narration_4005,

	id_text_narration_4006,

	id_text_narration_4007,

	id_text_narration_4008,

	id_text_narration_4009,

	id_text_narration_4010,

	id_text_narration_4011,

	id_text_narration_4012,

	id_text_narration_4013,

	id_text_narration_4014,

	id_text_narration_4015,

	id_text_narration_4016,

	id_text_narration_4017,

	id_text_narration_4018,

	id_text_narration_4019,

	id_text_narration_4020,

	id_text_narration_4021,

	id_text_narration_4022,

	id_text_narration_4023,

	id_text_narration_4024,

	id_text_narration_4025,

	id_text_narration_4026,

	id_text_narration_4027,

	id_text_narration_4028,

	id_text_narration_4029,

	id_text_narration_4030,

	id_text_narration_4031,

	id_text_narration_4032,

	id_text_narration_4033,

	id_text_narration_4034,

	id_text_narration_4035,

	id_text_narration_4036,

	id_text_narration_4037,

	id_text_narration_4038,

	id_text_narration_4039,

	id_text_narration_5001,

	id_text_narration_5002,

	id_text_narration_5003,

	id_text_narration_5004,

	id_text_narration_5005,

	id_text_narration_5006,

	id_text_narration_5007,

	id_text_narration_5008,

	id_text_narration_5009,

	id_text_narration_5010,

	id_text_narration_5011,

	id_text_narration_5012,

	id_text_narration_5013,

	id_text_narration_5014,

	id_text_narration_5015,

	id_text_narration_5016,

	id_text_narration_5017,

	id_text_narration_5018,

	id_text_narration_5019,

	id_text_narration_5020,

	id_text_narration_5021,

	id_text_narration_5022,

	id_text_narration_5023,

	id_text_narration_5024,

	id_text_narration_5025,

	id_text_narration_5026,

	id_text_narration_5027,

	id_text_narration_5028,

	id_text_narration_5029,

	id_text_narration_5030,

	id_text_narration_5031,

	id_text_narration_5032,

	id_text_narration_5033,

	id_text_narration_5034,

	id_text_narration_5035,

	id_text_narration_5036,

	id_text_narration_5037,

	id_text_narration_5038,

	id_text_narration_5039,

	/// <summary>
	/// Value 621, start of the last narration block. It runs to narration_6038 at 658. Adding 6039
	/// here would move nickname_input and every later member up by one.
	/// </summary>
	id_text_narration_6001,

	id_text_narration_6002,

	id_text_narration_6003,

	id_text_narration_6004,

	id_text_narration_6005,

	id_text_narration_6006,

	id_text_narration_6007,

	id_text_narration_6008,

	id_text_narration_6009,

	id_text_narration_6010,

	id_text_narration_6011,

	id_text_narration_6012,

	id_text_narration_6013,

	id_text_narration_6014,

	id_text_narration_6015,

	id_text_narration_6016,

	id_text_narration_6017,

	id_text_narration_6018,

	id_text_narration_6019,

	id_text_narration_6020,

	id_text_narration_6021,

	id_text_narration_6022,

	id_text_narration_6023,

	id_text_narration_6024,

	id_text_narration_6025,

	id_text_narration_6026,

	id_text_narration_6027,

	id_text_narration_6028,

	id_text_narration_6029,

	id_text_narration_6030,

	id_text_narration_6031,

	id_text_narration_6032,

	id_text_narration_6033,

	id_text_narration_6034,

	id_text_narration_6035,

	id_text_narration_6036,

	id_text_narration_6037,

	id_text_narration_6038,

	id_text_nickname_input,

	id_text_no_mail,

	id_text_not_enough_spirit,

	id_text_option_connection,

	id_text_option_coupon,

	id_text_option_notice,

	id_text_option_sound,

	id_text_option_vibration,

	id_text_pet_buy_request,

	id_text_pet_desc_1,

	id_text_pet_desc_2,

	id_text_pet_desc_3,

	id_text_pet_desc_4,

	id_text_pet_desc_5,

	id_text_pet_detail_desc,

	id_text_pet_detail_desc_1,

	id_text_pet_detail_desc_2,

	id_text_pet_detail_desc_3,

	id_text_pet_detail_desc_4,

	id_text_pet_detail_desc_5,

	/// <summary>
	/// Value 679. pet_growth suffixes are unpadded and sort as text: growth1 is 679, growth10 to
	/// growth13 are 680 to 683, growth2 is 684 and growth23 to growth25 are 685 to 687. Adding
	/// padding to these names would reorder the run and renumber it.
	/// </summary>
	id_text_pet_growth1,

	id_text_pet_growth10,

	id_text_pet_growth11,

	id_text_pet_growth12,

	id_text_pet_growth13,

	id_text_pet_growth2,

	id_text_pet_growth23,

	id_text_pet_growth24,

	id_text_pet_growth25,

	id_text_pet_growth3,

	id_text_pet_growth4,

	id_text_pet_growth5,

	id_text_pet_growth6,

	id_text_pet_growth7,

	id_text_pet_growth8,

	id_text_pet_growth9,

	id_text_pet_name_1,

	id_text_pet_name_2,

	id_text_pet_name_3,

	id_text_pet_name_4,

	id_text_pet_toast_message,

	id_text_pet_upgrade_button,

	id_text_pet_upgrade_finish,

	id_text_pet_upgrade_required_spirit,

	id_text_playercharacter_fighter,

	id_text_plus_chance,

	id_text_plus_reward,

	id_text_post_desc,

	id_text_post_desc_gift,

	id_text_post_desc_purchase,

	id_text_post_notice,

	id_text_post_recive,

	id_text_post_recive_all,

	id_text_post_title_gift,

	id_text_post_title_purchase,

	id_text_post_toast_message,

	id_text_prologue_01,

	id_text_purchase,

	/// <summary>
	/// Value 717. PvP_desc and pvp_enter_error at 718 are one run despite different capitals,
	/// because case is ignored. The PvP_ and pvp_ members mix freely from 717 to 741.
	/// </summary>
	id_text_PvP_desc,

	id_text_pvp_enter_error,

	id_text_pvp_enter_start,

	id_text_pvp_game_result,

	id_text_PvP_join_count,

	id_text_pvp_lose,

	id_text_pvp_menu_record,

	id_text_PvP_ranking,

	id_text_PvP_record,

	id_text_PvP_reward_button,

	id_text_PvP_reward_title,

	id_text_PvP_score,

	id_text_PvP_start_button,

	/// <summary>
	/// Value 730. pvp_win is followed by pvp_win_01 to pvp_win_10 at 731 to 740 and then
	/// pvp_win_rating at 741. Digits are ranked ahead of letters after the shared underscore, so a
	/// letter suffix lands after the numbered run.
	/// </summary>
	id_text_pvp_win,

	id_text_pvp_win_01,

	id_text_pvp_win_02,

	id_text_pvp_win_03,

	id_text_pvp_win_04,

	id_text_pvp_win_05,

	id_text_pvp_win_06,

	id_text_pvp_win_07,

	id_text_pvp_win_08,

	id_text_pvp_win_09,

	id_text_pvp_win_10,

	id_text_pvp_win_rating,

	id_text_radom_box_active,

	id_text_radom_box_confirm,

	id_text_radom_box_empty,

	id_text_radom_box_get_list,

	/// <summary>
	/// Value 746. radom_box_OPEN keeps its capitals but sorts between get_list at 745 and
	/// select_popup at 747. The radom_box run, spelled this way, spans 743 to 749.
	/// </summary>
	id_text_radom_box_OPEN,

	id_text_radom_box_select_popup,

	id_text_radom_box_title,

	id_text_raid_boss1,

	id_text_raid_boss2,

	id_text_raid_boss3,

	id_text_raid_boss4,

	id_text_raid_boss5,

	id_text_raid_boss6,

	id_text_raid_title,

	id_text_ready_advertising,

	id_text_reward_challenge,

	id_text_reward_crown,

	id_text_reward_heart,

	id_text_reward_spirit,

	id_text_rsp_challenge,

	id_text_rsp_count,

	id_text_rsp_currently,

	id_text_rsp_currently_spirit,

	id_text_rsp_defeat,

	id_text_rsp_defeat_by,

	id_text_rsp_draw,

	id_text_rsp_draw_by,

	/// <summary>
	/// Value 769. rsp_EXIT sits between rsp_draw_by at 768 and rsp_get_spirit at 770, since case is
	/// ignored. The rsp run spans 759 to 775.
	/// </summary>
	id_text_rsp_EXIT,

	id_text_rsp_get_spirit,

	id_text_rsp_giveup,

	id_text_rsp_retry,

	id_text_rsp_start,

	id_text_rsp_title,

	id_text_rsp_warning_into,

	id_text_rsp_win,

	id_text_rsp_win_by,

	id_text_shop_crwon,

	id_text_shop_heart,

	id_text_shop_not_enough_crwon,

	id_text_show_advertising,

	/// <summary>
	/// Value 782. Skill text comes in four blocks of four: assassin desc 782 to 785, assassin name
	/// 786 to 789, fighter desc 790 to 793 and fighter name 794 to 797. So a name is the matching
	/// desc plus 4.
	/// </summary>
	id_text_skill_assassin_desc_01,

	id_text_skill_assassin_desc_02,

	id_text_skill_assassin_desc_03,

	id_text_skill_assassin_desc_04,

	id_text_skill_assassin_name_01,

	id_text_skill_assassin_name_02,

	id_text_skill_assassin_name_03,

	id_text_skill_assassin_name_04,

	id_text_skill_fighter_desc_01,

	id_text_skill_fighter_desc_02,

	id_text_skill_fighter_desc_03,

	id_text_skill_fighter_desc_04,

	id_text_skill_fighter_name_01,

	id_text_skill_fighter_name_02,

	id_text_skill_fighter_name_03,

	id_text_skill_fighter_name_04,

	id_text_skill_lv_lock,

	id_text_spirit_get_01,

	id_text_spirit_get_02,

	id_text_spirit_get_03,

	id_text_spirit_get_04,

	id_text_spirit_get_05,

	id_text_spirit_get_06,

	id_text_spirit_get_07,

	id_text_spirit_get_08,

	id_text_spirit_get_09,

	id_text_spirit_get_10,

	id_text_stage_boss,

	id_text_stage_chapter1,

	id_text_stage_chapter2,

	id_text_stage_chapter3,

	id_text_stage_chapter4,

	id_text_stage_chapter5,

	id_text_stage_chapter6,

	id_text_stage_clear_combo,

	id_text_stage_clear_time,

	id_text_stage_clear_title,

	id_text_stage_difficulty1,

	id_text_stage_difficulty2,

	id_text_stage_difficulty3,

	id_text_stage_fail_text,

	id_text_stage_fail_title,

	id_text_stage_lock,

	id_text_stage_select_title,

	id_text_start,

	id_text_start_button,

	/// <summary>
	/// Value 828. stat_enchant_count comes before status at 829, because the underscore after stat
	/// is ranked ahead of the letter u. statusenchant follows at 830, since a name that extends
	/// another sorts after it.
	/// </summary>
	id_text_stat_enchant_count,

	id_text_status,

	id_text_statusenchant,

	id_text_top_lobby_assassin,

	id_text_top_lobby_fighter,

	id_text_upgrade_weapon,

	id_text_use,

	id_text_user_name,

	id_text_warning,

	id_text_weapon_needed_spirit,

	id_text_weapon_needed_spirit_1,

	/// <summary>
	/// Value 839, the last named identifier before NONE. A value from 0 to 839 that is cast to this
	/// type names a real identifier. Values outside 0 to 840 can still be held by the type, but
	/// they match no member.
	/// </summary>
	id_text_weapon_upgrade_count,

	/// <summary>
	/// Value 840, which is also the number of members above it. Left last, it can serve as a count
	/// or an upper bound when stepping through 0 to 839. Anything inserted after it would change
	/// that count.
	/// </summary>
	NONE,
}
