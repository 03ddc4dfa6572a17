/*
 * Computes hero stats from level and spent points, using per-stat tables indexed by position in
 * STATS. It adds weapon and armor bonuses, scales PvP heroes by type, and rolls hit, damage and
 * critical for an attack. A stat missing from STATS gives 0 for base and equipment values and a
 * multiplier of 1.
 */
using UnityEngine;
using net_common;

// 스탯 공식
public static class Calc
{
    // 순서: HP, ATTACK, DEFENCE, CRITICAL_RATIO, CRITICAL_PROBABILITY, AVOID, ACCURACY, CRITICAL_DEFENCE_RATIO
    static readonly STAT_TYPE[] STATS = { STAT_TYPE.HP, STAT_TYPE.ATTACK, STAT_TYPE.DEFENCE, STAT_TYPE.CRITICAL_RATIO,
        STAT_TYPE.CRITICAL_PROBABILITY, STAT_TYPE.AVOID, STAT_TYPE.ACCURACY, STAT_TYPE.CRITICAL_DEFENCE_RATIO };
    /// <summary>
    /// Every table must stay in STATS order, because entry i of each array belongs to STATS[i].
    /// </summary>
    static readonly float[] BASE = { 1000f, 100f, 20f, 1.5f, 0.1f, 0.05f, 0.9f, 0f };
    static readonly float[] PER_LEVEL = { 50f, 5f, 1f, 0f, 0f, 0f, 0f, 0f };
    static readonly float[] PER_POINT = { 20f, 2f, 1f, 0.02f, 0.005f, 0.003f, 0.005f, 0.01f };
    static readonly float[] PER_WEAPON_POINT = { 0f, 3f, 0f, 0.01f, 0.002f, 0f, 0f, 0f };
    static readonly float[] PER_ARMOR_POINT = { 30f, 0f, 1.5f, 0f, 0f, 0f, 0f, 0f };
    // PvP 영웅 타입 보정 (배율)
    static readonly float[] FIGHTER_RATE = { 1.1f, 1f, 1.1f, 1f, 1f, 1f, 1f, 1f };
    static readonly float[] ASSASSIN_RATE = { 1f, 1.1f, 1f, 1.1f, 1.2f, 1.2f, 1f, 1f };

    public static float GetHeroStatValue(STAT_TYPE stat_type, HeroStat hero_stat)
    {
        // The eight point arguments are passed in STATS order so that points[i] matches table
        // index i. For example, ATTACK at level 3 with 4 points gives 100 + 5*3 + 2*4 = 123.
        return StatValue(stat_type, hero_stat.level_index, hero_stat.hp_stat_point, hero_stat.attack_stat_point, hero_stat.defence_stat_point,
            hero_stat.critical_ratio_stat_point, hero_stat.critical_probability_stat_point, hero_stat.avoid_stat_point,
            hero_stat.accuracy_stat_point, hero_stat.critical_defence_ratio_point);
    }

    public static float GetHeroEquipStatValue(STAT_TYPE stat_type, HeroStat hero_stat)
    {
        return EquipValue(stat_type, hero_stat.weapon_stat_point, hero_stat.armor_stat_point);
    }

    public static float GetPVPHeroStatValue(STAT_TYPE stat_type, HERO_TYPE hero_type, ST_Hero_Info hero_info)
    {
        return TypeRate(stat_type, hero_type) * StatValue(stat_type, hero_info.level_index, hero_info.hp_stat_point, hero_info.attack_stat_point,
            hero_info.defence_stat_point, hero_info.critical_ratio_stat_point, hero_info.critical_probability_stat_point,
            hero_info.avoid_stat_point, hero_info.accuracy_stat_point, hero_info.critical_defence_ratio_point);
    }

    public static float GetPVPHeroEquipStatValue(STAT_TYPE stat_type, HERO_TYPE hero_type, ST_Hero_Info hero_info)
    {
        return TypeRate(stat_type, hero_type) * EquipValue(stat_type, hero_info.weapon_stat_point, hero_info.armor_stat_point);
    }

    // 명중 실패: Random.value > 공격자 ACCURACY - 방어자 AVOID
    public static float GetDamage(IStatCommon attacker, IStatCommon defender, out bool is_critical, out bool is_miss)
    {
        is_critical = false;
        // Example: accuracy 0.9 minus avoid 0.05 gives 0.85, so any roll above 0.85 misses, about
        // 15% of attacks.
        is_miss = Random.value > attacker.GetFloatStat(STAT_TYPE.ACCURACY) - defender.GetFloatStat(STAT_TYPE.AVOID);
        if (is_miss)
        {
            return 0f;
        }
        // Scaled attack minus scaled defence, floored at 1. For example, 123 attack against 20
        // defence with both rates at 0 (treated as 1) gives 103, while 10 attack against 50
        // defence gives 1.
        float damage = Mathf.Max(1f, attacker.GetFloatStat(STAT_TYPE.ATTACK) * Rate(attacker, STAT_TYPE.ATTACK_PROPERY_RATE)
            - defender.GetFloatStat(STAT_TYPE.DEFENCE) * Rate(defender, STAT_TYPE.DEFENCE_PROPERTY_RATE));
        if (Random.value < attacker.GetFloatStat(STAT_TYPE.CRITICAL_PROBABILITY))
        {
            is_critical = true;
            // The multiplier is the critical ratio minus the defender's critical defence, never
            // below 1. For example, 1.5 - 0.2 = 1.3 turns 103 into 133.9.
            damage *= Mathf.Max(1f, attacker.GetFloatStat(STAT_TYPE.CRITICAL_RATIO) - defender.GetFloatStat(STAT_TYPE.CRITICAL_DEFENCE_RATIO));
        }
        // Rounds to a whole number, so 133.9 returns 134, though the type stays float.
        return Mathf.RoundToInt(damage);
    }

    static float Rate(IStatCommon stat_common, STAT_TYPE stat_type)
    {
        float rate = stat_common.GetFloatStat(stat_type);
        // An unset rate of 0 means no modifier, rather than zeroing the scaled value.
        return rate == 0f ? 1f : rate;
    }

    static float StatValue(STAT_TYPE stat_type, int level_index, params int[] points)
    {
        int i = System.Array.IndexOf(STATS, stat_type);
        // A stat missing from STATS returns 0 before points is read. Otherwise the caller must
        // supply all eight points in STATS order.
        return i < 0 ? 0f : BASE[i] + PER_LEVEL[i] * level_index + PER_POINT[i] * points[i];
    }

    static float EquipValue(STAT_TYPE stat_type, int weapon_stat_point, int armor_stat_point)
    {
        int i = System.Array.IndexOf(STATS, stat_type);
        return i < 0 ? 0f : PER_WEAPON_POINT[i] * weapon_stat_point + PER_ARMOR_POINT[i] * armor_stat_point;
    }

    static float TypeRate(STAT_TYPE stat_type, HERO_TYPE hero_type)
    {
        int i = System.Array.IndexOf(STATS, stat_type);
        // Any hero type other than FIGHTER uses the assassin multipliers.
        return i < 0 ? 1f : (hero_type == HERO_TYPE.FIGHTER ? FIGHTER_RATE : ASSASSIN_RATE)[i];
    }
}
