/*
 * Tracks six saved achievement counters. Each AddAchievementCount call first fills any empty slots
 * with a fixed list of mission types and targets. It then adds the count to every slot whose type
 * matches, caps each slot at its target and saves all data. Awake publishes the instance through
 * Inst, so callers depend on this component having woken first.
 */
using UnityEngine;

// 업적 6개 (GameStat.achievement_1..6): 종류가 같으면 total 까지 센다
public class AchievementManager : MonoBehaviour
{
    public static AchievementManager Inst { get; private set; }

    void Awake()
    {
        Inst = this;
    }

    public void AddAchievementCount(MISSION_TYPE mission_type, int count)
    {
        GameStat g = SavedData.Inst._game_stat;

        // SavedData.Reset 은 슬롯을 비워두므로 처음 쓸 때 고정 목록으로 채운다
        if (g.achievement_1_type == MISSION_TYPE.NONE)
        {
            // Only slot 1's NONE check decides whether to fill. The slots pair a small and a large
            // target per type, so one CONSUME_ITEM_USE call advances slots 1 and 2 together.
            g.achievement_1_type = MISSION_TYPE.CONSUME_ITEM_USE;   g.achievement_1_total_count = 10;
            g.achievement_2_type = MISSION_TYPE.CONSUME_ITEM_USE;   g.achievement_2_total_count = 100;
            g.achievement_3_type = MISSION_TYPE.ELEMENTAL_GET;      g.achievement_3_total_count = 20;
            g.achievement_4_type = MISSION_TYPE.ELEMENTAL_GET;      g.achievement_4_total_count = 200;
            g.achievement_5_type = MISSION_TYPE.PVP_WIN;            g.achievement_5_total_count = 5;
            g.achievement_6_type = MISSION_TYPE.PVP_WIN;            g.achievement_6_total_count = 50;
        }

        Add(g.achievement_1_type, ref g.achievement_1_cur_count, g.achievement_1_total_count, mission_type, count);
        Add(g.achievement_2_type, ref g.achievement_2_cur_count, g.achievement_2_total_count, mission_type, count);
        Add(g.achievement_3_type, ref g.achievement_3_cur_count, g.achievement_3_total_count, mission_type, count);
        Add(g.achievement_4_type, ref g.achievement_4_cur_count, g.achievement_4_total_count, mission_type, count);
        Add(g.achievement_5_type, ref g.achievement_5_cur_count, g.achievement_5_total_count, mission_type, count);
        Add(g.achievement_6_type, ref g.achievement_6_cur_count, g.achievement_6_total_count, mission_type, count);
        SavedData.Inst.SaveAll();
    }

    static void Add(MISSION_TYPE type, ref int cur_count, int total_count, MISSION_TYPE mission_type, int count)
    {
        if (type == mission_type)
        {
            // The count is capped at total_count. With 95 of 100 and a count of 10, the result is
            // 100, and later calls leave it there.
            cur_count = Mathf.Min(cur_count + count, total_count);
        }
    }
}
