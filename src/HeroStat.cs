/*
 * One save record per character, stored as encrypted preferences named "HeroStat_" plus the key
 * field. The key argument is passed separately to DevCommon, so the field must be set before Load
 * or Save. Hero's skill method reads hero_skill_1 to hero_skill_5 by skill number, and MenuExp
 * reads level_index and exp.
 */
using System;
using DevelopeCommon;

// 캐릭터별 정보. key = "pc_m_1_ab"(전사) / "pc_f_1_ab"(도적), 저장 이름 "HeroStat_" + key
[Serializable]
public class HeroStat
{
    public string key = string.Empty;
    public HERO_TYPE hero_type = HERO_TYPE.FIGHTER;
    public int stat_enchant_count = 0;
    /// <summary>
    /// Zero-based: MenuExp shows level_index 0 as "Lv.1".
    /// </summary>
    public int level_index = 0;
    public int exp = 0;
    public int hp_stat_point = 0;
    public int attack_stat_point = 0;
    public int defence_stat_point = 0;
    public int critical_ratio_stat_point = 0;
    public int critical_probability_stat_point = 0;
    public int avoid_stat_point = 0;
    public int accuracy_stat_point = 0;
    public int critical_defence_ratio_point = 0;
    public int weapon_stat_point = 0;
    public int armor_stat_point = 0;
    public string hero_skill_1 = string.Empty;
    public string hero_skill_2 = string.Empty;
    public string hero_skill_3 = string.Empty;
    public string hero_skill_4 = string.Empty;
    public string hero_skill_5 = string.Empty;
    public int stage_boss_1_clear_count = 0;
    public int stage_boss_2_clear_count = 0;
    public int stage_boss_3_clear_count = 0;
    public int stage_boss_4_clear_count = 0;
    public int stage_boss_5_clear_count = 0;
    public int stage_boss_6_clear_count = 0;
    /// <summary>
    /// Boss counters come in two sets of six, clears and challenges, numbered 1 to 6.
    /// </summary>
    public int stage_boss_1_challenge_count = 0;
    public int stage_boss_2_challenge_count = 0;
    public int stage_boss_3_challenge_count = 0;
    public int stage_boss_4_challenge_count = 0;
    public int stage_boss_5_challenge_count = 0;
    public int stage_boss_6_challenge_count = 0;
    public int pet_level = 0;

    public bool Load(string key)
    {
        return DevCommon.LoadEncryptedPrefs("HeroStat_" + this.key, this, key);
    }

    public void Save(string key)
    {
        DevCommon.SaveEncryptedPrefs("HeroStat_" + this.key, this, key);
    }
}
