/*
 * Static helpers link the saved player data in SavedData, the ScriptableObject tables fetched by
 * name from MainGame.Inst, and gameplay objects. The parts helpers turn a weapon or armor stat
 * point into asset names by taking the first table row whose upgrade_count reaches it, and the
 * appearance helpers call them once per part for each hero type. Other helpers copy saved user and
 * hero fields into net_common structs, and copy server structs back only when is_google_login is
 * set. The stat setters apply base plus equipment values, then pet scaling, then consumable items,
 * in that order. Init must run before GetText returns text, and the mail helpers reuse static
 * buffers.
 */
using UnityEngine;
using System;
using System.Collections;

using System.Text;
using System.Security.Cryptography;

using System.Collections.Generic;

using DevelopeCommon;

using net_common;


/// <summary>
/// Holds no instance state: every member is static, and the only shared state is the three static
/// fields at the end.
/// </summary>
public class HelperClass
{
	/// <summary>
	/// Caches the "text" table once. Until this runs, _scriptable_text stays null and GetText
	/// yields an empty string. Because the cast uses as, a table that is not a Scriptable_Text also
	/// leaves the field null instead of throwing.
	/// </summary>
	public static void Init()
	{
		_scriptable_text = MainGame.Inst.GetScriptableObject("text") as Scriptable_Text;
	}

	//스크립터블 오브젝트에 저장된 텍스트 가져옴
	public static string GetText(ENUM_TEXT enum_text)
	{
		// Guards against calls made before Init, or after an as-cast that failed, so callers get
		// an empty string instead of an exception.
		if (_scriptable_text == null)
		{
			return string.Empty;
		}

		string str = _scriptable_text.GetText(enum_text);

		// The verbatim literal @"\n" is two characters, a backslash and n, as typed into the table
		// data. Replacing them with a real newline lets table text span lines. For example, a
		// stored four-character "A\nB" becomes "A", a line break, then "B".
		str = str.Replace(@"\n", "\n");

		return str;
	}

	public static string GetText(string enum_str)
	{
		// Enum.Parse is case-sensitive here. It throws ArgumentException when the string names no
		// ENUM_TEXT member, so this overload suits only names known to exist. A numeric string
		// parses to that number even if no member has it.
		ENUM_TEXT enum_text = (ENUM_TEXT)System.Enum.Parse(typeof(ENUM_TEXT), enum_str);
		return GetText(enum_text);
	}

	public static void PlayUIFx(GameObject go, string fx_name)
	{
		// Takes the named effect from FxEffectManager and puts it under the third UI root layer.
		// It then moves the effect to the NGUI3 layer through DevCommon.ChangeAllLayers, so its
		// layer matches the UI root it now sits under.
		FxMakerController fx = FxEffectManager.Inst.GetFx(fx_name);
		fx.transform.parent = MainGame.Inst._ui_root_layer_3.transform;
		DevCommon.ChangeAllLayers(fx.gameObject, LayerMask.NameToLayer("NGUI3"));
		// go supplies only the world position the effect plays at. It does not become the effect's
		// parent.
		fx.Play(go.transform.position);
	}

	public static Projectile GetStatusEffectProjectile(IStatCommon parent_stat_common, string _projectile_id
																			, OBJECT_TYPE parent_object_type)
	{
		// Builds a projectile in three steps: look up the projectile row by id, take a Projectile
		// for that row's resource_object_id and configure it, then attach the status-effect sender
		// properties. The order matters because projectile.Status_Effect_Id is read only after
		// SetInfo has run, so the status-effect row that gets looked up is whatever SetInfo left
		// on the projectile.
		Scriptable_Projectile scriptable_projectile = (Scriptable_Projectile)MainGame.Inst.GetScriptableObject("projectile");
		Scriptable_Projectile_Element scriptable_projectile_element = scriptable_projectile.GetElement(_projectile_id);
		Projectile projectile = ProjectileManager.Inst.GetProjectile(scriptable_projectile_element.resource_object_id);
		projectile.SetInfo(parent_stat_common, scriptable_projectile_element);
		// IsInstantStop is assigned after SetInfo, so the row's is_instant_stop is the value the
		// projectile ends up with, whatever SetInfo did.
		projectile.IsInstantStop = scriptable_projectile_element.is_instant_stop;
		Scriptable_StatusEffect_Property scriptable_statuseffect_property = (Scriptable_StatusEffect_Property)MainGame.Inst.GetScriptableObject("status_effect_property");
		Scriptable_StatusEffect_Property_Element scriptable_statuseffect_property_element = scriptable_statuseffect_property.GetElement(projectile.Status_Effect_Id);
		projectile.SetStatusEffectSenderProperty(scriptable_statuseffect_property_element, parent_object_type);

		return projectile;
	}

	/// <summary>
	/// Returns the distinct monster resource ids the current game mode may spawn, in first-seen
	/// order, so a caller gets each id at most once. Each List.Contains check scans the list built
	/// so far.
	/// </summary>
	public static IList<string> GetMonsterNamesToSpawn()
	{
		List<string> monster_name_list = new List<string>();

		// Boss raid reads the boss stage row keyed by "s_boss_" plus BOSS_STAGE_NUM; for example,
		// BOSS_STAGE_NUM 3 gives the key "s_boss_3". Every other game mode reads the normal stage
		// row for STAGE_NORMAL.
		if (MainGame.Inst.Game_Mode == GAME_MODE.BOSS_RAID)
		{
			Scriptable_Stage_Boss scriptable_stage_boss = (Scriptable_Stage_Boss)MainGame.Inst.GetScriptableObject("stage_boss");
			string str_stage = string.Format("s_boss_{0}", StaticClass_InGame.BOSS_STAGE_NUM);
			Scriptable_Stage_Boss_Element scriptable_stage_boss_element = scriptable_stage_boss.GetElement(str_stage);
			// The boss resource is added before any spawn-group member, so it is element 0 of the
			// boss-raid result. If a spawn-group entry repeats it, the Contains check skips that
			// entry.
			monster_name_list.Add(scriptable_stage_boss_element.boss_res);

			Scriptable_Spawn_Monsters scriptable_spawn_monsters = (Scriptable_Spawn_Monsters)MainGame.Inst.GetScriptableObject("spawn_monsters");
			Scriptable_Spawn_Monsters_Element scriptable_spawn_monsters_element = scriptable_spawn_monsters.GetElement(scriptable_stage_boss_element.spawn_monster);
			for (int ii = 0; ii < scriptable_spawn_monsters_element._arr_infos.Length; ++ii)
			{
				string str_monster_name = scriptable_spawn_monsters_element._arr_infos[ii].obj_id;
				if (monster_name_list.Contains(str_monster_name) == false)
				{
					monster_name_list.Add(str_monster_name);
				}
			}
		}
		else
		{
			Scriptable_Stage scriptable_stage = (Scriptable_Stage)MainGame.Inst.GetScriptableObject("stage");
			Scriptable_Stage_Element scriptable_stage_element = scriptable_stage.GetElement(StaticClass_InGame.STAGE_NORMAL);

			// Collects up to five spawn-group names from the stage row and skips null or empty
			// slots. A stage that fills only groups 1 and 3 yields two names, so the loop below
			// makes two lookups.
			List<string> spawn_monsters = new List<string>();
			if (string.IsNullOrEmpty(scriptable_stage_element.spawn_monsters_1) == false)
			{
				spawn_monsters.Add(scriptable_stage_element.spawn_monsters_1);
			}

			if (string.IsNullOrEmpty(scriptable_stage_element.spawn_monsters_2) == false)
			{
				spawn_monsters.Add(scriptable_stage_element.spawn_monsters_2);
			}

			if (string.IsNullOrEmpty(scriptable_stage_element.spawn_monsters_3) == false)
			{
				spawn_monsters.Add(scriptable_stage_element.spawn_monsters_3);
			}

			if (string.IsNullOrEmpty(scriptable_stage_element.spawn_monsters_4) == false)
			{
				spawn_monsters.Add(scriptable_stage_element.spawn_monsters_4);
			}

			if (string.IsNullOrEmpty(scriptable_stage_element.spawn_monsters_5) == false)
			{
				spawn_monsters.Add(scriptable_stage_element.spawn_monsters_5);
			}

			Scriptable_Spawn_Monsters scriptable_spawn_monsters = (Scriptable_Spawn_Monsters)MainGame.Inst.GetScriptableObject("spawn_monsters");

			// Walks the groups in slot order and each group's _arr_infos in array order, keeping a
			// monster id only at its first position. For example, groups holding [a, b] and [b, c]
			// give a, b, c.
			for (int ii = 0; ii < spawn_monsters.Count; ++ii)
			{
				string str = spawn_monsters[ii];
				Scriptable_Spawn_Monsters_Element scriptable_spawn_monsters_element = scriptable_spawn_monsters.GetElement(str);
				for (int jj = 0; jj < scriptable_spawn_monsters_element._arr_infos.Length; ++jj)
				{
					string str_monster_name = scriptable_spawn_monsters_element._arr_infos[jj].obj_id;
					if (monster_name_list.Contains(str_monster_name) == false)
					{
						monster_name_list.Add(str_monster_name);
					}
				}

			}
		}

		return monster_name_list;
	}

	public static int GetSelectedStageByStageInput(int stage_index)
	{
		// Packs the selected difficulty, map and stage into one int as difficulty*600 + map*100 +
		// stage, the same formula as GetCurrentStageToConvertedTotalStageIndexByInput. For
		// difficulty 1, map 2 and stage 3 this is 600 + 200 + 3 = 803. Distinct inputs give
		// distinct results only while stage stays within 0 to 99 and map within 0 to 5.
		return StaticClass_InGame.DIFFICULTY_INDEX * 6 * 100 + StaticClass_InGame.MAP_INDEX * 100 + stage_index;
	}

	public static int GetCurrentStageToConvertedTotalStageIndex()
	{
		int n_stage = 0;
		// Picks the map and stage fields that belong to the saved difficulty (the _n, _d or _h
		// pair) and packs them with the same difficulty*600 + map*100 + stage formula. A
		// difficulty index that matches none of the three cases falls through and returns 0.
		switch (SavedData.Inst._game_stat.current_difficulty_index)
		{
			case (int)GAME_DIFCULTY_TYPE.NORMAL:
				n_stage = SavedData.Inst._game_stat.current_difficulty_index * 6 * 100
							+ SavedData.Inst._game_stat.current_map_index_n * 100 + SavedData.Inst._game_stat.current_stage_index_n;
				break;
			case (int)GAME_DIFCULTY_TYPE.DIFFICULT:
				n_stage = SavedData.Inst._game_stat.current_difficulty_index * 6 * 100
							+ SavedData.Inst._game_stat.current_map_index_d * 100 + SavedData.Inst._game_stat.current_stage_index_d;
				break;
			case (int)GAME_DIFCULTY_TYPE.HERO:
				n_stage = SavedData.Inst._game_stat.current_difficulty_index * 6 * 100
							+ SavedData.Inst._game_stat.current_map_index_h * 100 + SavedData.Inst._game_stat.current_stage_index_h;
				break;
		}

		return n_stage;
	}
	/// <summary>
	/// Applies the same packing to explicit arguments, with no saved or static state involved. For
	/// example, (2, 0, 15) gives 1200 + 0 + 15 = 1215.
	/// </summary>
	public static int GetCurrentStageToConvertedTotalStageIndexByInput(int difficulty_index, int map_index, int stage_index)
	{
		return difficulty_index * 6 * 100 + map_index * 100 + stage_index;
	}

	/// <summary>
	/// Chooses the weapon resource for a PVP hero from hero_info's weapon_stat_point instead of the
	/// local hero's saved stats. Otherwise it works exactly like GetWeaponPartsName.
	/// </summary>
	public static string GetPVPWeaponPartsName(string weapon_scriptable_object_name, ST_Hero_Info hero_info)
	{
		Scriptable_Weapon_Parts scriptable_weapon_parts = (Scriptable_Weapon_Parts)MainGame.Inst.GetScriptableObject(weapon_scriptable_object_name);
		Scriptable_Weapon_Parts_Element[] scriptable_weapon_parts_element_arr = scriptable_weapon_parts.GetArray();

		int n = hero_info.weapon_stat_point;

		// Defaults to the last row, so a point count above every upgrade_count still gets the last
		// resource. The parts array must hold at least one element, because this line reads index
		// Length - 1 before the loop runs.
		string str = scriptable_weapon_parts_element_arr[scriptable_weapon_parts_element_arr.Length - 1].res_name;
		// Takes the first element whose upgrade_count is at least the point count, reading the
		// table as thresholds in array order. With upgrade_count values 5, 10 and 20, points 3 and
		// 5 pick the first row, 7 picks the second, and 25 keeps the last-row default.
		for (int ii = 0; ii < scriptable_weapon_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_weapon_parts_element_arr[ii].upgrade_count)
			{
				str = scriptable_weapon_parts_element_arr[ii].res_name;
				break;
			}
		}

		// DevDebug.Assert reports the table name and the point count when the chosen res_name is
		// empty.
		DevDebug.Assert((str != string.Empty), "Error : {0} : weapon_stat_upgrade_point = {1}", weapon_scriptable_object_name, n);

		return str;
	}

	/// <summary>
	/// Uses the same threshold lookup as the PVP version, driven by the selected hero's saved
	/// weapon_stat_point from SavedData.Inst.GetCurSelectedHeroStat().
	/// </summary>
	public static string GetWeaponPartsName(string weapon_scriptable_object_name)
	{
		Scriptable_Weapon_Parts scriptable_weapon_parts = (Scriptable_Weapon_Parts)MainGame.Inst.GetScriptableObject(weapon_scriptable_object_name);
		Scriptable_Weapon_Parts_Element[] scriptable_weapon_parts_element_arr = scriptable_weapon_parts.GetArray();

		int n = SavedData.Inst.GetCurSelectedHeroStat().weapon_stat_point;

		string str = scriptable_weapon_parts_element_arr[scriptable_weapon_parts_element_arr.Length - 1].res_name;
		for (int ii = 0; ii < scriptable_weapon_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_weapon_parts_element_arr[ii].upgrade_count)
			{
				str = scriptable_weapon_parts_element_arr[ii].res_name;
				break;
			}
		}

		DevDebug.Assert((str != string.Empty), "Error : {0} : weapon_stat_upgrade_point = {1}", weapon_scriptable_object_name, n);

		return str;
	}

	/// <summary>
	/// Returns the effect column of the same row that GetPVPWeaponPartsName would pick for
	/// hero_info, so the weapon model and its effect come from one row.
	/// </summary>
	public static string GetPVPWeaponPartsEffectName(string weapon_scriptable_object_name, ST_Hero_Info hero_info)
	{
		Scriptable_Weapon_Parts scriptable_weapon_parts = (Scriptable_Weapon_Parts)MainGame.Inst.GetScriptableObject(weapon_scriptable_object_name);
		Scriptable_Weapon_Parts_Element[] scriptable_weapon_parts_element_arr = scriptable_weapon_parts.GetArray();

		int n = hero_info.weapon_stat_point;

		// No assertion follows, unlike the name lookups, so an empty effect value is returned to
		// the caller unchanged.
		string str = scriptable_weapon_parts_element_arr[scriptable_weapon_parts_element_arr.Length - 1].effect;
		for (int ii = 0; ii < scriptable_weapon_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_weapon_parts_element_arr[ii].upgrade_count)
			{
				str = scriptable_weapon_parts_element_arr[ii].effect;
				break;
			}
		}

		return str;
	}

	/// <summary>
	/// Effect counterpart of GetWeaponPartsName, keyed on the selected hero's saved
	/// weapon_stat_point.
	/// </summary>
	public static string GetWeaponPartsEffectName(string weapon_scriptable_object_name)
	{
		Scriptable_Weapon_Parts scriptable_weapon_parts = (Scriptable_Weapon_Parts)MainGame.Inst.GetScriptableObject(weapon_scriptable_object_name);
		Scriptable_Weapon_Parts_Element[] scriptable_weapon_parts_element_arr = scriptable_weapon_parts.GetArray();

		int n = SavedData.Inst.GetCurSelectedHeroStat().weapon_stat_point;

		string str = scriptable_weapon_parts_element_arr[scriptable_weapon_parts_element_arr.Length - 1].effect;
		for (int ii = 0; ii < scriptable_weapon_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_weapon_parts_element_arr[ii].upgrade_count)
			{
				str = scriptable_weapon_parts_element_arr[ii].effect;
				break;
			}
		}

		return str;
	}

	/// <summary>
	/// Finds the armor row for hero_info's armor_stat_point with the same first-threshold rule,
	/// reads all three part names from that row, then returns the one asked for. An equip_part_type
	/// other than UP, DOWN or HAIR returns string.Empty.
	/// </summary>
	public static string GetPVPArmorPartsName(string equip_scriptable_object_name, EQUIP_PART_TYPE equip_part_type, ST_Hero_Info hero_info)
	{
		Scriptable_Equip_Parts scriptable_equip_parts = (Scriptable_Equip_Parts)MainGame.Inst.GetScriptableObject(equip_scriptable_object_name);
		Scriptable_Equip_Parts_Element[] scriptable_equip_parts_element_arr = scriptable_equip_parts.GetArray();

		int n = hero_info.armor_stat_point;

		// Each name defaults to the last row, so the table must not be empty, and a point count
		// beyond every upgrade_count keeps the last row.
		string name_up = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_up;
		string name_down = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_down;
		string name_hair = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_hair;
		// All three names change together, so up, down and hair always come from one row. For
		// example, armor_stat_point 12 checked against upgrade_count 10 and 15 takes the second
		// row for all three.
		for (int ii = 0; ii < scriptable_equip_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_equip_parts_element_arr[ii].upgrade_count)
			{
				name_up = scriptable_equip_parts_element_arr[ii].res_name_up;
				name_down = scriptable_equip_parts_element_arr[ii].res_name_down;
				name_hair = scriptable_equip_parts_element_arr[ii].res_name_hair;
				break;
			}
		}

		if (equip_part_type == EQUIP_PART_TYPE.UP)
		{
			return name_up;
		}
		else if (equip_part_type == EQUIP_PART_TYPE.DOWN)
		{
			return name_down;
		}
		else if (equip_part_type == EQUIP_PART_TYPE.HAIR)
		{
			return name_hair;
		}

		return string.Empty;
	}

	/// <summary>
	/// Local-hero version: armor_stat_point comes from the selected hero's saved stats.
	/// ChangeMyHeroAppearence calls it once per part, so the table is walked three times for one
	/// appearance change.
	/// </summary>
	public static string GetArmorPartsName(string equip_scriptable_object_name, EQUIP_PART_TYPE equip_part_type)
	{
		Scriptable_Equip_Parts scriptable_equip_parts = (Scriptable_Equip_Parts)MainGame.Inst.GetScriptableObject(equip_scriptable_object_name);
		Scriptable_Equip_Parts_Element[] scriptable_equip_parts_element_arr = scriptable_equip_parts.GetArray();

		int n = SavedData.Inst.GetCurSelectedHeroStat().armor_stat_point;

		string name_up = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_up;
		string name_down = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_down;
		string name_hair = scriptable_equip_parts_element_arr[scriptable_equip_parts_element_arr.Length - 1].res_name_hair;
		for (int ii = 0; ii < scriptable_equip_parts_element_arr.Length; ++ii)
		{
			if (n <= scriptable_equip_parts_element_arr[ii].upgrade_count)
			{
				name_up = scriptable_equip_parts_element_arr[ii].res_name_up;
				name_down = scriptable_equip_parts_element_arr[ii].res_name_down;
				name_hair = scriptable_equip_parts_element_arr[ii].res_name_hair;
				break;
			}
		}

		// The requested part is chosen only after the walk, so all three names are resolved even
		// though only one is returned.
		if (equip_part_type == EQUIP_PART_TYPE.UP)
		{
			return name_up;
		}
		else if (equip_part_type == EQUIP_PART_TYPE.DOWN)
		{
			return name_down;
		}
		else if (equip_part_type == EQUIP_PART_TYPE.HAIR)
		{
			return name_hair;
		}

		return string.Empty;
	}

	/// <summary>
	/// Returns required_spirit from the pet_upgrade_spirit row for pet_level. The level goes
	/// straight to GetElement with no range check here.
	/// </summary>
	public static int GetPetCost(int pet_level)
	{
		Scriptable_Pet_Upgrade_Spirit scriptable_pet_upgrade_spirit = (Scriptable_Pet_Upgrade_Spirit)MainGame.Inst.GetScriptableObject("pet_upgrade_spirit");

		Scriptable_Pet_Upgrade_Spirit_Element scriptable_pet_upgrade_spirit_element = scriptable_pet_upgrade_spirit.GetElement(pet_level);

		return scriptable_pet_upgrade_spirit_element.required_spirit;
	}

	/// <summary>
	/// Switches the hero's auto control at once, then defers the menu and targeting updates by 0.1
	/// through DelayFunCallScale. The deferred callbacks fetch the game state and the hero again
	/// when they run, so they act on whatever is current at that moment.
	/// </summary>
	public static void SetAutoController(bool is_auto)
	{
		if (is_auto == true)
		{
			MainGame.Inst.HeroMain.SetAutoController(true);
			DelayFunCallScale.Inst.CallBack(0.1f, default(DelayParam), param =>
			{
				// With auto on, the menu's auto indicator blinks. The hero then gets the nearest
				// monster's transform as its target, or null when MonsterSpawnManager reports no
				// nearest monster.
				StateGame state_game = (StateGame)MainGame.Inst.GetState(CONSTANT.STATE_GAME);
				state_game.GetMenuGame().SetAutoBlink(true);
				//목표물 지정.
				MainGame.Inst.HeroMain.SetAutoTargetTm(MonsterSpawnManager.Inst.NearestMonster != null ? MonsterSpawnManager.Inst.NearestMonster.TransformRef : null);
			});
		}
		else
		{
			MainGame.Inst.HeroMain.SetAutoController(false);
			DelayFunCallScale.Inst.CallBack(0.1f, default(DelayParam), param =>
			{
				StateGame state_game = (StateGame)MainGame.Inst.GetState(CONSTANT.STATE_GAME);
				// Turning auto off stops the blink and sets Move_Dir to DIR.CENTER inside the same
				// deferred call, 0.1 after SetAutoController(false) has already run.
				state_game.GetMenuGame().SetAutoBlink(false);
				MainGame.Inst.HeroMain.Move_Dir = DIR.CENTER;
			});
		}
	}


	/// <summary>
	/// Snapshots saved user data and game progress into a new net_common.ST_User_Info for the
	/// network layer. gcm_id comes from StaticClass instead of SavedData. The clear_* fields are
	/// filled from each difficulty's current_* stage and map indices.
	/// </summary>
	public static net_common.ST_User_Info GetUserInfoStruct()
	{
		return new net_common.ST_User_Info()
		{
			user_index = SavedData.Inst._user_stat.user_index,
			user_id = SavedData.Inst._user_stat.user_id,
			nick_name = SavedData.Inst._user_stat.nick_name,
			guest_id = SavedData.Inst._user_stat.guest_id,
			version = SavedData.Inst._user_stat.version,
			spirit = SavedData.Inst._user_stat.spirit_count,
			crown = SavedData.Inst._user_stat.crown,
			heart = SavedData.Inst._user_stat.heart,
			fire_elemental = SavedData.Inst._user_stat.fire_elemental,
			wind_elemental = SavedData.Inst._user_stat.wind_elemental,
			earth_elemental = SavedData.Inst._user_stat.earth_elemental,
			consume_spirit = SavedData.Inst._user_stat.consume_spirit,
			consume_exp = SavedData.Inst._user_stat.consume_exp,
			consume_grinder = SavedData.Inst._user_stat.consume_grinder,
			consume_refine_kit = SavedData.Inst._user_stat.consume_refine_kit,
			pet_1_level = SavedData.Inst._user_stat.pet_1_level,
			pet_2_level = SavedData.Inst._user_stat.pet_2_level,
			pet_3_level = SavedData.Inst._user_stat.pet_3_level,
			pet_4_level = SavedData.Inst._user_stat.pet_4_level,
			mail = SavedData.Inst._user_stat.mail,
			gcm_id = StaticClass.GCM_REGISTRATION_ID,
			ABC_count = SavedData.Inst._user_stat.ABC_count,
			ABC_win = SavedData.Inst._user_stat.ABC_win,
			clear_stage_n = SavedData.Inst._game_stat.current_stage_index_n,
			clear_map_n = SavedData.Inst._game_stat.current_map_index_n,
			clear_stage_d = SavedData.Inst._game_stat.current_stage_index_d,
			clear_map_d = SavedData.Inst._game_stat.current_map_index_d,
			clear_stage_h = SavedData.Inst._game_stat.current_stage_index_h,
			clear_map_h = SavedData.Inst._game_stat.current_map_index_h,
			infinity_time = SavedData.Inst._game_stat.infinity_time,
			infinity_combo = SavedData.Inst._game_stat.infinity_combo,
			infinity_stage = SavedData.Inst._game_stat.infinity_stage
		};
	}

	/// <summary>
	/// Overwrites the locally saved user and progress fields with the server copy, but only for
	/// accounts with is_google_login set. Any other account returns at once and keeps its local
	/// data.
	/// </summary>
	public static void UpdateLocalSavedUserInfoFromServer(net_common.ST_User_Info user_info)
	{
		if (SavedData.Inst._user_stat.is_google_login == false) {
			return;
		}

		SavedData.Inst._user_stat.user_index = user_info.user_index;
		SavedData.Inst._user_stat.user_id = user_info.user_id;
		// A null or empty server nick name leaves the local one in place. The other copied fields
		// are taken exactly as the server sends them, zeros included.
		if (string.IsNullOrEmpty(user_info.nick_name) == false)
		{
			SavedData.Inst._user_stat.nick_name = user_info.nick_name;
		}
		// A server pet_1_level of 0 is raised to 1 before the pet levels are copied below, so the
		// first pet is never stored locally at level 0.
		if (user_info.pet_1_level == 0)
		{
			user_info.pet_1_level = 1;
		}
		SavedData.Inst._user_stat.guest_id = user_info.guest_id;
		SavedData.Inst._user_stat.version = user_info.version;
		SavedData.Inst._user_stat.spirit_count = user_info.spirit;
		SavedData.Inst._user_stat.crown = user_info.crown;
		SavedData.Inst._user_stat.heart = user_info.heart;
		SavedData.Inst._user_stat.fire_elemental = user_info.fire_elemental;
		SavedData.Inst._user_stat.wind_elemental = user_info.wind_elemental;
		SavedData.Inst._user_stat.earth_elemental = user_info.earth_elemental;
		SavedData.Inst._user_stat.consume_spirit = user_info.consume_spirit;
		SavedData.Inst._user_stat.consume_exp = user_info.consume_exp;
		SavedData.Inst._user_stat.consume_grinder = user_info.consume_grinder;
		SavedData.Inst._user_stat.consume_refine_kit = user_info.consume_refine_kit;
		SavedData.Inst._user_stat.pet_1_level = user_info.pet_1_level;
		SavedData.Inst._user_stat.pet_2_level = user_info.pet_2_level;
		SavedData.Inst._user_stat.pet_3_level = user_info.pet_3_level;
		SavedData.Inst._user_stat.pet_4_level = user_info.pet_4_level;

		// Maps server index 0 to 3 onto PET_1 to PET_4. Any other index matches no case and leaves
		// cur_equipped_pet as it was.
		switch (user_info.cur_pet_index)
		{
			case 0:
				SavedData.Inst._user_stat.cur_equipped_pet = ITEM_TYPE.PET_1;
				break;
			case 1:
				SavedData.Inst._user_stat.cur_equipped_pet = ITEM_TYPE.PET_2;
				break;
			case 2:
				SavedData.Inst._user_stat.cur_equipped_pet = ITEM_TYPE.PET_3;
				break;
			case 3:
				SavedData.Inst._user_stat.cur_equipped_pet = ITEM_TYPE.PET_4;
				break;
		}
		SavedData.Inst._user_stat.mail = user_info.mail;
		SavedData.Inst._user_stat.ABC_count = user_info.ABC_count;
		SavedData.Inst._user_stat.ABC_win = user_info.ABC_win;

		SavedData.Inst._game_stat.current_stage_index_n = user_info.clear_stage_n;
		SavedData.Inst._game_stat.current_map_index_n = user_info.clear_map_n;
		SavedData.Inst._game_stat.current_stage_index_d = user_info.clear_stage_d;
		SavedData.Inst._game_stat.current_map_index_d = user_info.clear_map_d;
		SavedData.Inst._game_stat.current_stage_index_h = user_info.clear_stage_h;
		SavedData.Inst._game_stat.current_map_index_h = user_info.clear_map_h;
		SavedData.Inst._game_stat.infinity_time = user_info.infinity_time;
		SavedData.Inst._game_stat.infinity_combo = user_info.infinity_combo;
		SavedData.Inst._game_stat.infinity_stage = user_info.infinity_stage;

		// SaveAll runs once at the end, after both _user_stat and _game_stat are updated, so the
		// save holds the whole server copy.
		SavedData.Inst.SaveAll();
	}


	/// <summary>
	/// Copies one hero's saved stats into a new ST_Hero_Info: FIGHTER reads _hero_stat_1 and
	/// ASSASSIN reads _hero_stat_2. Any other hero type returns the new instance with no field set
	/// by this method.
	/// </summary>
	public static net_common.ST_Hero_Info GetHeroInfoStruct(HERO_TYPE hero_type)
	{
		ST_Hero_Info net_hero_info = new ST_Hero_Info();

		if (hero_type == HERO_TYPE.FIGHTER)
		{
			net_hero_info.user_index = SavedData.Inst._user_stat.user_index;
			// hero_type is written from the branch taken, not read from the saved stats, and
			// user_index comes from the shared user stats.
			net_hero_info.hero_type = (int)HERO_TYPE.FIGHTER;
			net_hero_info.stat_enchant_count = SavedData.Inst._hero_stat_1.stat_enchant_count;
			net_hero_info.level_index = SavedData.Inst._hero_stat_1.level_index;
			net_hero_info.exp = SavedData.Inst._hero_stat_1.exp;

			net_hero_info.hp_stat_point = SavedData.Inst._hero_stat_1.hp_stat_point;
			net_hero_info.attack_stat_point = SavedData.Inst._hero_stat_1.attack_stat_point;
			net_hero_info.defence_stat_point = SavedData.Inst._hero_stat_1.defence_stat_point;
			net_hero_info.critical_ratio_stat_point = SavedData.Inst._hero_stat_1.critical_ratio_stat_point;
			net_hero_info.critical_probability_stat_point = SavedData.Inst._hero_stat_1.critical_probability_stat_point;
			net_hero_info.avoid_stat_point = SavedData.Inst._hero_stat_1.avoid_stat_point;
			net_hero_info.accuracy_stat_point = SavedData.Inst._hero_stat_1.accuracy_stat_point;
			net_hero_info.critical_defence_ratio_point = SavedData.Inst._hero_stat_1.critical_defence_ratio_point;
			net_hero_info.weapon_stat_point = SavedData.Inst._hero_stat_1.weapon_stat_point;
			net_hero_info.armor_stat_point = SavedData.Inst._hero_stat_1.armor_stat_point;

			// The server's raid_N fields carry the saved stage_boss_N challenge and clear counts,
			// for N from 1 to 6, under different names on each side.
			net_hero_info.raid_1_challenge = SavedData.Inst._hero_stat_1.stage_boss_1_challenge_count;
			net_hero_info.raid_1_clear = SavedData.Inst._hero_stat_1.stage_boss_1_clear_count;
			net_hero_info.raid_2_challenge = SavedData.Inst._hero_stat_1.stage_boss_2_challenge_count;
			net_hero_info.raid_2_clear = SavedData.Inst._hero_stat_1.stage_boss_2_clear_count;
			net_hero_info.raid_3_challenge = SavedData.Inst._hero_stat_1.stage_boss_3_challenge_count;
			net_hero_info.raid_3_clear = SavedData.Inst._hero_stat_1.stage_boss_3_clear_count;
			net_hero_info.raid_4_challenge = SavedData.Inst._hero_stat_1.stage_boss_4_challenge_count;
			net_hero_info.raid_4_clear = SavedData.Inst._hero_stat_1.stage_boss_4_clear_count;
			net_hero_info.raid_5_challenge = SavedData.Inst._hero_stat_1.stage_boss_5_challenge_count;
			net_hero_info.raid_5_clear = SavedData.Inst._hero_stat_1.stage_boss_5_clear_count;
			net_hero_info.raid_6_challenge = SavedData.Inst._hero_stat_1.stage_boss_6_challenge_count;
			net_hero_info.raid_6_clear = SavedData.Inst._hero_stat_1.stage_boss_6_clear_count;
		}
		else if (hero_type == HERO_TYPE.ASSASSIN)
		{
			net_hero_info.user_index = SavedData.Inst._user_stat.user_index;
			net_hero_info.hero_type = (int)HERO_TYPE.ASSASSIN;
			net_hero_info.stat_enchant_count = SavedData.Inst._hero_stat_2.stat_enchant_count;
			net_hero_info.level_index = SavedData.Inst._hero_stat_2.level_index;
			net_hero_info.exp = SavedData.Inst._hero_stat_2.exp;

			net_hero_info.hp_stat_point = SavedData.Inst._hero_stat_2.hp_stat_point;
			net_hero_info.attack_stat_point = SavedData.Inst._hero_stat_2.attack_stat_point;
			net_hero_info.defence_stat_point = SavedData.Inst._hero_stat_2.defence_stat_point;
			net_hero_info.critical_ratio_stat_point = SavedData.Inst._hero_stat_2.critical_ratio_stat_point;
			net_hero_info.critical_probability_stat_point = SavedData.Inst._hero_stat_2.critical_probability_stat_point;
			net_hero_info.avoid_stat_point = SavedData.Inst._hero_stat_2.avoid_stat_point;
			net_hero_info.accuracy_stat_point = SavedData.Inst._hero_stat_2.accuracy_stat_point;
			net_hero_info.critical_defence_ratio_point = SavedData.Inst._hero_stat_2.critical_defence_ratio_point;
			net_hero_info.weapon_stat_point = SavedData.Inst._hero_stat_2.weapon_stat_point;
			net_hero_info.armor_stat_point = SavedData.Inst._hero_stat_2.armor_stat_point;

			net_hero_info.raid_1_challenge = SavedData.Inst._hero_stat_2.stage_boss_1_challenge_count;
			net_hero_info.raid_1_clear = SavedData.Inst._hero_stat_2.stage_boss_1_clear_count;
			net_hero_info.raid_2_challenge = SavedData.Inst._hero_stat_2.stage_boss_2_challenge_count;
			net_hero_info.raid_2_clear = SavedData.Inst._hero_stat_2.stage_boss_2_clear_count;
			net_hero_info.raid_3_challenge = SavedData.Inst._hero_stat_2.stage_boss_3_challenge_count;
			net_hero_info.raid_3_clear = SavedData.Inst._hero_stat_2.stage_boss_3_clear_count;
			net_hero_info.raid_4_challenge = SavedData.Inst._hero_stat_2.stage_boss_4_challenge_count;
			net_hero_info.raid_4_clear = SavedData.Inst._hero_stat_2.stage_boss_4_clear_count;
			net_hero_info.raid_5_challenge = SavedData.Inst._hero_stat_2.stage_boss_5_challenge_count;
			net_hero_info.raid_5_clear = SavedData.Inst._hero_stat_2.stage_boss_5_clear_count;
			net_hero_info.raid_6_challenge = SavedData.Inst._hero_stat_2.stage_boss_6_challenge_count;
			net_hero_info.raid_6_clear = SavedData.Inst._hero_stat_2.stage_boss_6_clear_count;
		}

		return net_hero_info;
	}

	/// <summary>
	/// Copies both heroes from server structs into _hero_stat_1 and _hero_stat_2, again only when
	/// is_google_login is set. hero_type is cast from the server value, and the slots depend on the
	/// caller passing the fighter first and the assassin second. Unlike
	/// UpdateLocalSavedUserInfoFromServer, nothing here calls SaveAll, so these values change only
	/// in memory during this call.
	/// </summary>
	public static void UpdateLocalSavedHeroInfoFromServer(net_common.ST_Hero_Info fighter_info, net_common.ST_Hero_Info assassin_info)
	{
		if (SavedData.Inst._user_stat.is_google_login == false)
		{
			return;
		}

		SavedData.Inst._hero_stat_1.hero_type = (HERO_TYPE)fighter_info.hero_type;
		SavedData.Inst._hero_stat_1.stat_enchant_count = fighter_info.stat_enchant_count;
		SavedData.Inst._hero_stat_1.level_index = fighter_info.level_index;
		SavedData.Inst._hero_stat_1.exp = fighter_info.exp;

		SavedData.Inst._hero_stat_1.hp_stat_point = fighter_info.hp_stat_point;
		SavedData.Inst._hero_stat_1.attack_stat_point = fighter_info.attack_stat_point;
		SavedData.Inst._hero_stat_1.defence_stat_point = fighter_info.defence_stat_point;
		SavedData.Inst._hero_stat_1.critical_ratio_stat_point = fighter_info.critical_ratio_stat_point;
		SavedData.Inst._hero_stat_1.critical_probability_stat_point = fighter_info.critical_probability_stat_point;
		SavedData.Inst._hero_stat_1.avoid_stat_point = fighter_info.avoid_stat_point;
		SavedData.Inst._hero_stat_1.accuracy_stat_point = fighter_info.accuracy_stat_point;
		SavedData.Inst._hero_stat_1.critical_defence_ratio_point = fighter_info.critical_defence_ratio_point;
		SavedData.Inst._hero_stat_1.weapon_stat_point = fighter_info.weapon_stat_point;
		SavedData.Inst._hero_stat_1.armor_stat_point = fighter_info.armor_stat_point;

		SavedData.Inst._hero_stat_1.stage_boss_1_challenge_count = fighter_info.raid_1_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_1_clear_count = fighter_info.raid_1_clear;
		SavedData.Inst._hero_stat_1.stage_boss_2_challenge_count = fighter_info.raid_2_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_2_clear_count = fighter_info.raid_2_clear;
		SavedData.Inst._hero_stat_1.stage_boss_3_challenge_count = fighter_info.raid_3_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_3_clear_count = fighter_info.raid_3_clear;
		SavedData.Inst._hero_stat_1.stage_boss_4_challenge_count = fighter_info.raid_4_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_4_clear_count = fighter_info.raid_4_clear;
		SavedData.Inst._hero_stat_1.stage_boss_5_challenge_count = fighter_info.raid_5_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_5_clear_count = fighter_info.raid_5_clear;
		SavedData.Inst._hero_stat_1.stage_boss_6_challenge_count = fighter_info.raid_6_challenge;
		SavedData.Inst._hero_stat_1.stage_boss_6_clear_count = fighter_info.raid_6_clear;

		// The assassin copy mirrors the fighter copy field for field, from assassin_info into
		// _hero_stat_2.
		SavedData.Inst._hero_stat_2.hero_type = (HERO_TYPE)assassin_info.hero_type;
		SavedData.Inst._hero_stat_2.stat_enchant_count = assassin_info.stat_enchant_count;
		SavedData.Inst._hero_stat_2.level_index = assassin_info.level_index;
		SavedData.Inst._hero_stat_2.exp = assassin_info.exp;

		SavedData.Inst._hero_stat_2.hp_stat_point = assassin_info.hp_stat_point;
		SavedData.Inst._hero_stat_2.attack_stat_point = assassin_info.attack_stat_point;
		SavedData.Inst._hero_stat_2.defence_stat_point = assassin_info.defence_stat_point;
		SavedData.Inst._hero_stat_2.critical_ratio_stat_point = assassin_info.critical_ratio_stat_point;
		SavedData.Inst._hero_stat_2.critical_probability_stat_point = assassin_info.critical_probability_stat_point;
		SavedData.Inst._hero_stat_2.avoid_stat_point = assassin_info.avoid_stat_point;
		SavedData.Inst._hero_stat_2.accuracy_stat_point = assassin_info.accuracy_stat_point;
		SavedData.Inst._hero_stat_2.critical_defence_ratio_point = assassin_info.critical_defence_ratio_point;
		SavedData.Inst._hero_stat_2.weapon_stat_point = assassin_info.weapon_stat_point;
		SavedData.Inst._hero_stat_2.armor_stat_point = assassin_info.armor_stat_point;

		SavedData.Inst._hero_stat_2.stage_boss_1_challenge_count = assassin_info.raid_1_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_1_clear_count = assassin_info.raid_1_clear;
		SavedData.Inst._hero_stat_2.stage_boss_2_challenge_count = assassin_info.raid_2_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_2_clear_count = assassin_info.raid_2_clear;
		SavedData.Inst._hero_stat_2.stage_boss_3_challenge_count = assassin_info.raid_3_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_3_clear_count = assassin_info.raid_3_clear;
		SavedData.Inst._hero_stat_2.stage_boss_4_challenge_count = assassin_info.raid_4_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_4_clear_count = assassin_info.raid_4_clear;
		SavedData.Inst._hero_stat_2.stage_boss_5_challenge_count = assassin_info.raid_5_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_5_clear_count = assassin_info.raid_5_clear;
		SavedData.Inst._hero_stat_2.stage_boss_6_challenge_count = assassin_info.raid_6_challenge;
		SavedData.Inst._hero_stat_2.stage_boss_6_clear_count = assassin_info.raid_6_clear;
	}


	/// <summary>
	/// Counts weeks from the first Monday of the month; .NET's DayOfWeek puts Sunday at 0 and
	/// Monday at 1. (8 - dayOfWeek) % 7 is the offset from day 1 to that Monday. A month that
	/// starts on a Wednesday (3) gets offset 5, so day 6 starts week 1, and day 20 gives 14 / 7 + 1
	/// = 3. Dates before the first Monday count from the previous month's first Monday instead.
	/// </summary>
	public static int GetWeekNumberOfMonth(System.DateTime date)
	{
		// Only the date part is used, so the time of day never changes the result.
		DateTime dtPassed = date.Date;
		DateTime firstDayOfMonth = new DateTime(dtPassed.Year, dtPassed.Month, 1);
		DateTime firstWeekday = firstDayOfMonth.AddDays((8 - (int)firstDayOfMonth.DayOfWeek) % 7);
		if (firstWeekday > dtPassed) {
			firstDayOfMonth = firstDayOfMonth.AddMonths(-1);
			firstWeekday = firstDayOfMonth.AddDays((8 - (int)firstDayOfMonth.DayOfWeek) % 7);
		}
		return (dtPassed - firstWeekday).Days / 7 + 1;
	}

	/// <summary>
	/// Decides from the saved day markers whether a new daily reward may be given. When no day of
	/// week is saved, the answer is true. Otherwise, a change in either the weekday name or the day
	/// of month returns true, and if the week number also differs from saved_week,
	/// daily_reward_count is first zeroed and saved. The same day returns false. This method never
	/// writes saved_day_of_week, saved_day or saved_week.
	/// </summary>
	public static bool IsDailyRewardPossible()
	{
		DateTime current_date = System.DateTime.Now;
		DayOfWeek day_of_week = current_date.DayOfWeek;
		int week_num = HelperClass.GetWeekNumberOfMonth(current_date);

		if (string.IsNullOrEmpty(SavedData.Inst._game_stat.saved_day_of_week) == false)
		{
			// Both fields are compared, so a date counts as unchanged only when the weekday name
			// and the day of month both match the saved values.
			if (SavedData.Inst._game_stat.saved_day_of_week != day_of_week.ToString() || SavedData.Inst._game_stat.saved_day != current_date.Day)
			{
				// The reset needs a different week number, for example saved week 2 against
				// current week 3. On a new day within the same week number the count is kept.
				if (week_num != SavedData.Inst._game_stat.saved_week)
				{
					SavedData.Inst._game_stat.daily_reward_count = 0;
					SavedData.Inst.SaveAll();
				}

				return true;
			}

			return false;
		}

		return true;
	}

	/// <summary>
	/// Sends REFRESH_UI_ALL with the matching GAME_EVENT key for crown, spirit or heart. Any other
	/// item type sends no event.
	/// </summary>
	public static void Refresh_Get_Item(ITEM_TYPE item_type)
	{
		if (item_type == ITEM_TYPE.CROWN)
		{
			
			Broadcaster<string>.SendEvent(GAME_EVENT.REFRESH_UI_ALL, GAME_EVENT.CROWN);
		}
		else if (item_type == ITEM_TYPE.SPIRIT)
		{
			
			Broadcaster<string>.SendEvent(GAME_EVENT.REFRESH_UI_ALL, GAME_EVENT.SPIRIT);
		}
		else if (item_type == ITEM_TYPE.HEART)
		{
			
			Broadcaster<string>.SendEvent(GAME_EVENT.REFRESH_UI_ALL, GAME_EVENT.HEART);
		}
	}

	/// <summary>
	/// Parses the saved mail string into Data_Mail entries. Entries are separated by '/', and each
	/// holds a type followed by item,count pairs. Empty pieces, such as the one after a trailing
	/// '/', are skipped. For "T,I1,10,I2,2/U,I3,5/" this yields two mails: T with items "I1,10" and
	/// "I2,2", and U with "I3,5".
	/// </summary>
	public static Data_Mail[] GetDataMail_ToArray()
	{
		// _list_data_mail is shared static storage that each call clears. ToArray hands the caller
		// a separate array, so a later call does not empty earlier results.
		_list_data_mail.Clear();

		string mailString = SavedData.Inst._user_stat.mail;

		string[] mailStringArray = mailString.Split('/');
		for (int i = 0; i < mailStringArray.Length; i++)
		{
			if (string.IsNullOrEmpty(mailStringArray[i]))
			{
				continue;
			}

			string[] totalMailData = mailStringArray[i].Split(',');
			int totalCount = totalMailData.Length;
			// The pair count is the field count halved with integer division. "T,I1,10,I2,2" has 5
			// fields, the type plus two pairs, and 5 / 2 = 2. Each entry must hold complete pairs
			// after its type, because the loop reads index and index + 1 for every pair.
			totalCount /= 2;

			Data_Mail data_mail = new Data_Mail();

			string type = totalMailData[0];
			data_mail.mail_type = type;

			int index = 1;

			for (int j = 0; j < totalCount; j++)
			{
				string itemType = totalMailData[index];
				// int.Parse throws FormatException on a count that is not an integer. The parsed
				// number is turned back into text, so a stored "07" becomes "7".
				int itemCount = int.Parse(totalMailData[index + 1]);

				string str = itemType + "," + itemCount;
				data_mail.item_list.Add(str);

				index += 2;
			}

			_list_data_mail.Add(data_mail);
		}

		return _list_data_mail.ToArray();
	}

	/// <summary>
	/// Builds the format that GetDataMail_ToArray reads: each mail becomes its type, then ",item"
	/// for every stored item string, then '/'. Mail T with "I1,10" and mail U with "I3,5" give
	/// "T,I1,10/U,I3,5/", which parses back to the same two mails.
	/// </summary>
	public static string GetDataMail_ToString(List<Data_Mail> list)
	{
		// Setting Length to 0 resets the shared StringBuilder so no text from an earlier call
		// carries over. An empty list therefore returns an empty string.
		_sb_data_mail.Length = 0;

		for (int i = 0; i < list.Count; i++)
		{
			int count = list[i].item_list.Count;
			_sb_data_mail.AppendFormat("{0}", list[i].mail_type);

			for (int j = 0; j < count; j++)
			{
				string itemdata = list[i].item_list[j];

				_sb_data_mail.AppendFormat(",{0}", itemdata);
			}

			_sb_data_mail.AppendFormat("/");
		}

		return _sb_data_mail.ToString();
	}

	/// <summary>
	/// Fills character_parts for the local player. The asset bundle name is always "ab_inst_pc".
	/// FIGHTER and ASSASSIN take their parts from their own weapon and equip tables, using the
	/// selected hero's saved stat points. For any other hero type only the bundle name is set, and
	/// the part names keep their previous values.
	/// </summary>
	public static void ChangeMyHeroAppearence(HERO_TYPE hero_type, Character_Parts character_parts)
	{
		character_parts._asset_bundle_name = "ab_inst_pc";

		if (hero_type == HERO_TYPE.FIGHTER)
		{
			character_parts._ab_name_weapon = GetWeaponPartsName("weapon_fighter");
			character_parts._ab_weapon_effect_name = GetWeaponPartsEffectName("weapon_fighter");
			character_parts._ab_name_up = GetArmorPartsName("equip_fighter", EQUIP_PART_TYPE.UP);
			character_parts._ab_name_down = GetArmorPartsName("equip_fighter", EQUIP_PART_TYPE.DOWN);
			character_parts._ab_name_hair = GetArmorPartsName("equip_fighter", EQUIP_PART_TYPE.HAIR);
		}
		else if (hero_type == HERO_TYPE.ASSASSIN)
		{
			character_parts._ab_name_weapon = GetWeaponPartsName("weapon_assassin");
			character_parts._ab_weapon_effect_name = GetWeaponPartsEffectName("weapon_assassin");
			character_parts._ab_name_up = GetArmorPartsName("equip_assassin", EQUIP_PART_TYPE.UP);
			character_parts._ab_name_down = GetArmorPartsName("equip_assassin", EQUIP_PART_TYPE.DOWN);
			character_parts._ab_name_hair = GetArmorPartsName("equip_assassin", EQUIP_PART_TYPE.HAIR);
		}
	}

	/// <summary>
	/// Opponent counterpart, using the same tables and bundle name. Stat points come from
	/// StaticClass_InGame.PVP_FIGHTER_INFO or PVP_ASSASSIN_INFO instead of saved data, so those
	/// infos must be filled before this runs.
	/// </summary>
	public static void ChangeEnemyHeroAppearence(HERO_TYPE hero_type, Character_Parts character_parts)
	{
		character_parts._asset_bundle_name = "ab_inst_pc";

		if (hero_type == HERO_TYPE.FIGHTER)
		{
			character_parts._ab_name_weapon = GetPVPWeaponPartsName("weapon_fighter", StaticClass_InGame.PVP_FIGHTER_INFO);
			character_parts._ab_weapon_effect_name = GetPVPWeaponPartsEffectName("weapon_fighter", StaticClass_InGame.PVP_FIGHTER_INFO);
			character_parts._ab_name_up = GetPVPArmorPartsName("equip_fighter", EQUIP_PART_TYPE.UP, StaticClass_InGame.PVP_FIGHTER_INFO);
			character_parts._ab_name_down = GetPVPArmorPartsName("equip_fighter", EQUIP_PART_TYPE.DOWN, StaticClass_InGame.PVP_FIGHTER_INFO);
			character_parts._ab_name_hair = GetPVPArmorPartsName("equip_fighter", EQUIP_PART_TYPE.HAIR, StaticClass_InGame.PVP_FIGHTER_INFO);
		}
		else if (hero_type == HERO_TYPE.ASSASSIN)
		{
			character_parts._ab_name_weapon = GetPVPWeaponPartsName("weapon_assassin", StaticClass_InGame.PVP_ASSASSIN_INFO);
			character_parts._ab_weapon_effect_name = GetPVPWeaponPartsEffectName("weapon_assassin", StaticClass_InGame.PVP_ASSASSIN_INFO);
			character_parts._ab_name_up = GetPVPArmorPartsName("equip_assassin", EQUIP_PART_TYPE.UP, StaticClass_InGame.PVP_ASSASSIN_INFO);
			character_parts._ab_name_down = GetPVPArmorPartsName("equip_assassin", EQUIP_PART_TYPE.DOWN, StaticClass_InGame.PVP_ASSASSIN_INFO);
			character_parts._ab_name_hair = GetPVPArmorPartsName("equip_assassin", EQUIP_PART_TYPE.HAIR, StaticClass_InGame.PVP_ASSASSIN_INFO);
		}
	}

	/// <summary>
	/// Maps PET_1 to PET_4 onto their saved levels. Any other type returns 0, which the pet bonus
	/// formulas treat the same as level 1.
	/// </summary>
	private static int GetPetLevel(ITEM_TYPE pet_type)
	{
		int pet_level = 0;

		switch(pet_type)
		{
			case ITEM_TYPE.PET_1:
				pet_level = SavedData.Inst._user_stat.pet_1_level;
				break;
			case ITEM_TYPE.PET_2:
				pet_level = SavedData.Inst._user_stat.pet_2_level;
				break;
			case ITEM_TYPE.PET_3:
				pet_level = SavedData.Inst._user_stat.pet_3_level;
				break;
			case ITEM_TYPE.PET_4:
				pet_level = SavedData.Inst._user_stat.pet_4_level;
				break;
		}

		return pet_level;
	}

	/// <summary>
	/// Sets a hero's combat stats in a fixed order that later steps rely on. First, each stat gets
	/// its base plus equipment value from Calc, and the four rates are set to 1. Next, the equipped
	/// pet's bonuses multiply the values already in place, so a pet bonus scales base and equipment
	/// together. Last, each item in CONSUME_ITEM_LIST writes its value with SetFloatStat, not
	/// AddFloatStat.
	/// </summary>
	public static void SetHeroStat(HeroStat cur_selected_stat, IStatCommon i_stat_common)
	{
		i_stat_common.SetFloatStat(STAT_TYPE.HP, Calc.GetHeroStatValue(STAT_TYPE.HP, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.HP, cur_selected_stat), true);
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_RATIO, Calc.GetHeroStatValue(STAT_TYPE.CRITICAL_RATIO, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.CRITICAL_RATIO, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_PROBABILITY, Calc.GetHeroStatValue(STAT_TYPE.CRITICAL_PROBABILITY, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.CRITICAL_PROBABILITY, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.AVOID, Calc.GetHeroStatValue(STAT_TYPE.AVOID, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.AVOID, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.DEFENCE, Calc.GetHeroStatValue(STAT_TYPE.DEFENCE, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.DEFENCE, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.ATTACK, Calc.GetHeroStatValue(STAT_TYPE.ATTACK, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.ATTACK, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.ACCURACY, Calc.GetHeroStatValue(STAT_TYPE.ACCURACY, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.ACCURACY, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO, Calc.GetHeroStatValue(STAT_TYPE.CRITICAL_DEFENCE_RATIO, cur_selected_stat) + Calc.GetHeroEquipStatValue(STAT_TYPE.CRITICAL_DEFENCE_RATIO, cur_selected_stat));

		// Rates start at 1 so the pet step has a base to multiply. For example, a SPIRIT_RATE row
		// value of 0.2 at pet level 1 adds 1 * 0.2, leaving the rate at 1.2.
		i_stat_common.SetFloatStat(STAT_TYPE.SPIRIT_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.EXP_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE, 1);

		//펫
		ITEM_TYPE pet_type = SavedData.Inst._user_stat.cur_equipped_pet;

		Scriptable_Pet scriptable_pet = (Scriptable_Pet)MainGame.Inst.GetScriptableObject("pet");
		// The pet row's stat_type and values are comma lists, paired by position after spaces are
		// removed, for example types "ATTACK, HP" with values "0.1, 0.05". values must have at
		// least as many entries as types, because each type reads values at its own index.
		Scriptable_Pet_Element scriptable_pet_element = scriptable_pet.GetElement(pet_type);

		string values = scriptable_pet_element.values;
		int pet_level = 0;
		string types = scriptable_pet_element.stat_type;

		string[] types_split_remove_space = DevCommon.RemoveSpace(types).Split(',');
		string[] values_split_remove_space = DevCommon.RemoveSpace(values).Split(',');

		for (int i = 0; i < types_split_remove_space.Length; i++)
		{
			string str = types_split_remove_space[i];
			pet_level = GetPetLevel(pet_type);

			float add_stat_value = 0;
			// Every case uses the same formula: the row value plus 0.002 per level above 1,
			// multiplied by the stat's current value and added back. For value 0.1 at pet level 3
			// with attack 500: 0.1 + 2 * 0.002 = 0.104, so 500 * 0.104 = 52 is added, giving 552.
			// A type name that matches no case is skipped.
			switch (str)
			{
				case "ATTACK":
					float attack_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ATTACK) * attack_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ATTACK, add_stat_value);
					break;
				case "DEFENCE":
					float defence_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.DEFENCE) * defence_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.DEFENCE, add_stat_value);
					break;
				case "HP":
					float hp_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.HP) * hp_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.HP, add_stat_value);
					break;
				case "ACCURACY":
					float accuracy_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ACCURACY) * accuracy_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ACCURACY, add_stat_value);
					break;
				case "AVOID":
					float avoid_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.AVOID) * avoid_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.AVOID, add_stat_value);
					break;
				case "CRITICAL_PROBABILITY":
					float critical_probability_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_PROBABILITY) * critical_probability_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_PROBABILITY, add_stat_value);
					break;
				case "CRITICAL_DEFENCE_RATIO":
					float critical_defence_ratio_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO) * critical_defence_ratio_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO, add_stat_value);
					break;
				case "CRITICAL_RATIO":
					float critical_ratio_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_RATIO) * critical_ratio_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_RATIO, add_stat_value);
					break;
				case "SPIRIT_RATE":
					float spirit_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.SPIRIT_RATE) * spirit_value;
					i_stat_common.AddFloatStat(STAT_TYPE.SPIRIT_RATE, add_stat_value);
					break;
				case "EXP_RATE":
					float exp_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.EXP_RATE) * exp_value;
					i_stat_common.AddFloatStat(STAT_TYPE.EXP_RATE, add_stat_value);
					break;
				case "ATTACK_PROPERY_RATE":
					values_split_remove_space = DevCommon.RemoveSpace(values).Split(',');
					float attack_property_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE) * attack_property_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE, add_stat_value);
					break;
				case "DEFENCE_PROPERTY_RATE":
					float defence_property_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE) * defence_property_value;
					i_stat_common.AddFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE, add_stat_value);
					break;
			}
		}
		//소비아이템
		Scriptable_Item scriptable_item = (Scriptable_Item)MainGame.Inst.GetScriptableObject("item");

		// Consume items run after the pet step and write through SetFloatStat, the same setter the
		// base step used. Each item's values string must parse as a float, or float.Parse throws.
		for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; i++)
		{
			string item = StaticClass_InGame.CONSUME_ITEM_LIST[i];
			Scriptable_Item_Element scriptable_item_element = scriptable_item.GetElement(item);

			STAT_TYPE stat_type = scriptable_item_element.stat_type;
			float values_item = float.Parse(scriptable_item_element.values);

			i_stat_common.SetFloatStat(stat_type, values_item);
		}
	}

	/// <summary>
	/// PVP version of SetHeroStat for an opponent. Base and equipment values come from Calc's PVP
	/// functions, using hero_type and the given ST_Hero_Info. The pet comes from
	/// StaticClass_InGame.PVP_PET_INDEX and PVP_PET_LEVEL instead of saved data. The pet formula
	/// and the consume-item step match SetHeroStat, including the same CONSUME_ITEM_LIST.
	/// </summary>
	public static void SetPVPHeroStat(net_common.ST_Hero_Info cur_selected_stat, HERO_TYPE hero_type, IStatCommon i_stat_common)
	{
		i_stat_common.SetFloatStat(STAT_TYPE.HP, Calc.GetPVPHeroStatValue(STAT_TYPE.HP, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.HP, hero_type, cur_selected_stat), true);
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_RATIO, Calc.GetPVPHeroStatValue(STAT_TYPE.CRITICAL_RATIO, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.CRITICAL_RATIO, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_PROBABILITY, Calc.GetPVPHeroStatValue(STAT_TYPE.CRITICAL_PROBABILITY, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.CRITICAL_PROBABILITY, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.AVOID, Calc.GetPVPHeroStatValue(STAT_TYPE.AVOID, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.AVOID, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.DEFENCE, Calc.GetPVPHeroStatValue(STAT_TYPE.DEFENCE, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.DEFENCE, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.ATTACK, Calc.GetPVPHeroStatValue(STAT_TYPE.ATTACK, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.ATTACK, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.ACCURACY, Calc.GetPVPHeroStatValue(STAT_TYPE.ACCURACY, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.ACCURACY, hero_type, cur_selected_stat));
		i_stat_common.SetFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO, Calc.GetPVPHeroStatValue(STAT_TYPE.CRITICAL_DEFENCE_RATIO, hero_type, cur_selected_stat) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.CRITICAL_DEFENCE_RATIO, hero_type, cur_selected_stat));

		i_stat_common.SetFloatStat(STAT_TYPE.SPIRIT_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.EXP_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE, 1);
		i_stat_common.SetFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE, 1);

		//펫
		ITEM_TYPE pet_type = ITEM_TYPE.NONE;
		int equipped_pet_index = StaticClass_InGame.PVP_PET_INDEX;
		// Index 0 to 3 selects PET_1 to PET_4. Any other index leaves ITEM_TYPE.NONE, which is
		// passed to the pet table lookup unchanged.
		switch (equipped_pet_index)
		{
			case 0:
				pet_type = ITEM_TYPE.PET_1;
				break;
			case 1:
				pet_type = ITEM_TYPE.PET_2;
				break;
			case 2:
				pet_type = ITEM_TYPE.PET_3;
				break;
			case 3:
				pet_type = ITEM_TYPE.PET_4;
				break;
		}
		Scriptable_Pet scriptable_pet = (Scriptable_Pet)MainGame.Inst.GetScriptableObject("pet");
		Scriptable_Pet_Element scriptable_pet_element = scriptable_pet.GetElement(pet_type);

		string values = scriptable_pet_element.values;
		int pet_level = 0;
		string types = scriptable_pet_element.stat_type;

		string[] types_split_remove_space = DevCommon.RemoveSpace(types).Split(',');
		string[] values_split_remove_space = DevCommon.RemoveSpace(values).Split(',');

		for (int i = 0; i < types_split_remove_space.Length; i++)
		{
			string str = types_split_remove_space[i];
			// The PVP level is a single static value. For example, PVP_PET_LEVEL 5 adds 4 * 0.002
			// = 0.008 to each row value.
			pet_level = StaticClass_InGame.PVP_PET_LEVEL;

			float add_stat_value = 0;
			switch (str)
			{
				case "ATTACK":
					float attack_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ATTACK) * attack_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ATTACK, add_stat_value);
					break;
				case "DEFENCE":
					float defence_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.DEFENCE) * defence_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.DEFENCE, add_stat_value);
					break;
				case "HP":
					float hp_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.HP) * hp_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.HP, add_stat_value);
					break;
				case "ACCURACY":
					float accuracy_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ACCURACY) * accuracy_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ACCURACY, add_stat_value);
					break;
				case "AVOID":
					float avoid_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.AVOID) * avoid_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.AVOID, add_stat_value);
					break;
				case "CRITICAL_PROBABILITY":
					float critical_probability_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_PROBABILITY) * critical_probability_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_PROBABILITY, add_stat_value);
					break;
				case "CRITICAL_DEFENCE_RATIO":
					float critical_defence_ratio_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO) * critical_defence_ratio_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO, add_stat_value);
					break;
				case "CRITICAL_RATIO":
					float critical_ratio_bonus_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.CRITICAL_RATIO) * critical_ratio_bonus_value;
					i_stat_common.AddFloatStat(STAT_TYPE.CRITICAL_RATIO, add_stat_value);
					break;
				case "SPIRIT_RATE":
					float spirit_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.SPIRIT_RATE) * spirit_value;
					i_stat_common.AddFloatStat(STAT_TYPE.SPIRIT_RATE, add_stat_value);
					break;
				case "EXP_RATE":
					float exp_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.EXP_RATE) * exp_value;
					i_stat_common.AddFloatStat(STAT_TYPE.EXP_RATE, add_stat_value);
					break;
				case "ATTACK_PROPERY_RATE":
					values_split_remove_space = DevCommon.RemoveSpace(values).Split(',');
					float attack_property_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE) * attack_property_value;
					i_stat_common.AddFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE, add_stat_value);
					break;
				case "DEFENCE_PROPERTY_RATE":
					float defence_property_value = float.Parse(values_split_remove_space[i]) + ((pet_level - 1 >= 0 ? pet_level - 1 : 0) * 0.002f);
					add_stat_value = i_stat_common.GetFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE) * defence_property_value;
					i_stat_common.AddFloatStat(STAT_TYPE.DEFENCE_PROPERTY_RATE, add_stat_value);
					break;
			}
		}
		//소비아이템
		Scriptable_Item scriptable_item = (Scriptable_Item)MainGame.Inst.GetScriptableObject("item");

		for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; i++)
		{
			string item = StaticClass_InGame.CONSUME_ITEM_LIST[i];
			Scriptable_Item_Element scriptable_item_element = scriptable_item.GetElement(item);

			STAT_TYPE stat_type = scriptable_item_element.stat_type;
			float values_item = float.Parse(scriptable_item_element.values);

			i_stat_common.SetFloatStat(stat_type, values_item);
		}
	}

	/// <summary>
	/// Assigned only by Init and null until then; GetText checks it before every lookup.
	/// </summary>
	static Scriptable_Text _scriptable_text = null;

	/// <summary>
	/// Scratch list reused by GetDataMail_ToArray; its contents are replaced on every call.
	/// </summary>
	static List<Data_Mail> _list_data_mail = new List<Data_Mail>();
	/// <summary>
	/// Reused by GetDataMail_ToString. 500 is only the starting capacity, and the builder grows for
	/// longer text.
	/// </summary>
	static StringBuilder _sb_data_mail = new StringBuilder(500);
}
