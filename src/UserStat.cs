/*
 * Holds account and inventory values whose field initializers are a new account's defaults. Load
 * fills this instance and Save writes it, both through DevCommon under one fixed pref name with
 * the caller's key.
 */
using System;
using DevelopeCommon;

// 계정 정보 (PlayerPrefs 에 암호화해 저장)
[Serializable]
public class UserStat
{
    public string key = string.Empty;
    public TEXT_NATION language = TEXT_NATION.NONE;
    public HERO_TYPE selected_hero_type = HERO_TYPE.FIGHTER;
    public bool is_first_lobby = false;
    public bool is_google_login = false;
    public int spirit_count = 100;
    public int user_index = -1;
    public string user_id = string.Empty;
    public string nick_name = string.Empty;
    public string guest_id = string.Empty;
    public int version = -1;
    public int crown = 0;
    public int heart = 10;
    public int fire_elemental = 0;
    public int wind_elemental = 0;
    public int earth_elemental = 0;
    public int water_elemental = 0;
    public int consume_spirit = 0;
    public int consume_exp = 0;
    public int consume_grinder = 0;
    public int consume_refine_kit = 0;
    /// <summary>
    /// A new account has pet 1 at level 1, the pet equipped by default, and the other pets at 0.
    /// </summary>
    public int pet_1_level = 1;
    public int pet_2_level = 0;
    public int pet_3_level = 0;
    public int pet_4_level = 0;
    public string mail = string.Empty;
    public int ABC_count = 0;
    public int ABC_win = 0;
    public ITEM_TYPE cur_equipped_pet = ITEM_TYPE.PET_1;
    public bool is_auto_control = true;
    public int infinite_index = 0;

    const string PREF_NAME = "UserStat";

    public bool Load(string key)
    {
        // Returns DevCommon's result as it is; what false means is decided there.
        return DevCommon.LoadEncryptedPrefs(PREF_NAME, this, key);
    }

    public void Save(string key)
    {
        DevCommon.SaveEncryptedPrefs(PREF_NAME, this, key);
    }
}
