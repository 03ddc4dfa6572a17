/*
 * Holds the player's progress as plain serializable fields and writes the whole object as
 * encrypted preferences under one fixed name. The key argument is passed through to DevCommon.
 * Load hands this object to DevCommon.LoadEncryptedPrefs as the target and returns that call's
 * result. The field initializers below are the values a fresh object starts with.
 */
using System;
using DevelopeCommon;

// 진행 정보 (난이도 n/d/h 별 맵/스테이지, 무한 모드 기록, 출석, 일일 미션 4개, 업적 6개)
[Serializable]
public class GameStat
{
    /// <summary>
    /// For each of the three difficulties (n, d, h), a pair of map index and stage index, all
    /// starting at 0.
    /// </summary>
    public int current_map_index_n = 0;
    public int current_stage_index_n = 0;
    public int current_map_index_d = 0;
    public int current_stage_index_d = 0;
    public int current_map_index_h = 0;
    public int current_stage_index_h = 0;
    /// <summary>
    /// One stage counter per difficulty and map: six maps for each of the three difficulties,
    /// eighteen fields in all.
    /// </summary>
    public int n_m1_stage = 0;
    public int n_m2_stage = 0;
    public int n_m3_stage = 0;
    public int n_m4_stage = 0;
    public int n_m5_stage = 0;
    public int n_m6_stage = 0;
    public int d_m1_stage = 0;
    public int d_m2_stage = 0;
    public int d_m3_stage = 0;
    public int d_m4_stage = 0;
    public int d_m5_stage = 0;
    public int d_m6_stage = 0;
    public int h_m1_stage = 0;
    public int h_m2_stage = 0;
    public int h_m3_stage = 0;
    public int h_m4_stage = 0;
    public int h_m5_stage = 0;
    public int h_m6_stage = 0;
    /// <summary>
    /// Infinity-mode records: time is a float, while stage and combo are ints; all start at zero.
    /// </summary>
    public float infinity_time = 0f;
    public int infinity_stage = 0;
    public int infinity_combo = 0;
    public int current_difficulty_index = 0;
    public int ui_difficulty_selected = 0;
    public int ui_map_selected = 0;
    /// <summary>
    /// saved_day and saved_week are ints, while saved_day_of_week is a string that starts empty.
    /// </summary>
    public int saved_day = 0;
    public int saved_week = 0;
    public string saved_day_of_week = string.Empty;
    public int daily_reward_count = 0;
    public string mission_1_name = string.Empty;
    public MISSION_TYPE mission_1_type = MISSION_TYPE.NONE;
    /// <summary>
    /// total_count starts at int.MaxValue, so while no real target is set, a cur_count that starts
    /// at 0 can't reach it, and any comparison of the two reads as unfinished.
    /// </summary>
    public int mission_1_total_count = int.MaxValue;
    public int mission_1_cur_count = 0;
    public bool is_mission_1_completed = false;
    public string mission_2_name = string.Empty;
    public MISSION_TYPE mission_2_type = MISSION_TYPE.NONE;
    public int mission_2_total_count = int.MaxValue;
    public int mission_2_cur_count = 0;
    public bool is_mission_2_completed = false;
    public string mission_3_name = string.Empty;
    public MISSION_TYPE mission_3_type = MISSION_TYPE.NONE;
    public int mission_3_total_count = int.MaxValue;
    public int mission_3_cur_count = 0;
    public bool is_mission_3_completed = false;
    public string mission_4_name = string.Empty;
    public MISSION_TYPE mission_4_type = MISSION_TYPE.NONE;
    public int mission_4_total_count = int.MaxValue;
    public int mission_4_cur_count = 0;
    public bool is_mission_4_completed = false;
    /// <summary>
    /// Achievement indexes start at 1, not 0. Each slot keeps a numeric_count beside cur_count, and
    /// total_count again starts at int.MaxValue.
    /// </summary>
    public int achievement_1_index = 1;
    public string achievement_1_name = string.Empty;
    public MISSION_TYPE achievement_1_type = MISSION_TYPE.NONE;
    public int achievement_1_total_count = int.MaxValue;
    public int achievement_1_cur_count = 0;
    public int achievement_1_numeric_count = 0;
    public int achievement_2_index = 1;
    public string achievement_2_name = string.Empty;
    public MISSION_TYPE achievement_2_type = MISSION_TYPE.NONE;
    public int achievement_2_total_count = int.MaxValue;
    public int achievement_2_cur_count = 0;
    public int achievement_2_numeric_count = 0;
    public int achievement_3_index = 1;
    public string achievement_3_name = string.Empty;
    public MISSION_TYPE achievement_3_type = MISSION_TYPE.NONE;
    public int achievement_3_total_count = int.MaxValue;
    public int achievement_3_cur_count = 0;
    public int achievement_3_numeric_count = 0;
    public int achievement_4_index = 1;
    public string achievement_4_name = string.Empty;
    public MISSION_TYPE achievement_4_type = MISSION_TYPE.NONE;
    public int achievement_4_total_count = int.MaxValue;
    public int achievement_4_cur_count = 0;
    public int achievement_4_numeric_count = 0;
    public int achievement_5_index = 1;
    public string achievement_5_name = string.Empty;
    public MISSION_TYPE achievement_5_type = MISSION_TYPE.NONE;
    public int achievement_5_total_count = int.MaxValue;
    public int achievement_5_cur_count = 0;
    public int achievement_5_numeric_count = 0;
    public int achievement_6_index = 1;
    public string achievement_6_name = string.Empty;
    public MISSION_TYPE achievement_6_type = MISSION_TYPE.NONE;
    public int achievement_6_total_count = int.MaxValue;
    public int achievement_6_cur_count = 0;
    public int achievement_6_numeric_count = 0;

    /// <summary>
    /// Load and Save share this preference name. Changing it means data stored under the old name
    /// is no longer found.
    /// </summary>
    const string PREF_NAME = "GameStat";

    public bool Load(string key)
    {
        return DevCommon.LoadEncryptedPrefs(PREF_NAME, this, key);
    }

    public void Save(string key)
    {
        DevCommon.SaveEncryptedPrefs(PREF_NAME, this, key);
    }
}
