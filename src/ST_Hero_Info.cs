/*
 * Serializable record of one hero's stored values: level, experience, stat points, and a challenge
 * and clear counter for each of six raids. StateGame reads the PvP opponent's record from
 * StaticClass_InGame.PVP_FIGHTER_INFO and casts its hero_type to HERO_TYPE to pick the opponent's
 * model and stats.
 */
using System;

namespace net_common
{
    // 캐릭터 정보 (서버 저장, PvP 상대)
    [Serializable]
    public class ST_Hero_Info
    {
        public int user_index;
        public int hero_type; // (int)HERO_TYPE
        public int stat_enchant_count;
        public int level_index;
        public int exp;
        public int hp_stat_point;
        public int attack_stat_point;
        public int defence_stat_point;
        public int critical_ratio_stat_point;
        public int critical_probability_stat_point;
        public int avoid_stat_point;
        public int accuracy_stat_point;
        public int critical_defence_ratio_point;
        public int weapon_stat_point;
        public int armor_stat_point;
        /// <summary>
        /// Each raid number has a challenge counter followed by a clear counter, in pairs from 1 to
        /// 6.
        /// </summary>
        public int raid_1_challenge;
        public int raid_1_clear;
        public int raid_2_challenge;
        public int raid_2_clear;
        public int raid_3_challenge;
        public int raid_3_clear;
        public int raid_4_challenge;
        public int raid_4_clear;
        public int raid_5_challenge;
        public int raid_5_clear;
        public int raid_6_challenge;
        public int raid_6_clear;
    }
}
