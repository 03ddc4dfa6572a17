/*
 * Tracks four saved daily missions. A call fills empty slots with a fixed list, advances each
 * matching unfinished slot up to its target, marks it completed when it reaches the target, and
 * saves. Inst is assigned in the constructor, so the most recently constructed instance is the one
 * published.
 */
using UnityEngine;

// 일일 미션 4개 (GameStat.mission_1..4). MainGame 필드 초기화에서 생성된다
public class DailyMission
{
    public static DailyMission Inst { get; private set; }

    public DailyMission()
    {
        Inst = this;
    }

    public void AddMissionCount(MISSION_TYPE mission_type, int count)
    {
        GameStat g = SavedData.Inst._game_stat;

        // SavedData.Reset 은 슬롯을 비워두므로 처음 쓸 때 고정 목록으로 채운다
        if (g.mission_1_type == MISSION_TYPE.NONE)
        {
            g.mission_1_type = MISSION_TYPE.CONSUME_ITEM_USE;   g.mission_1_total_count = 3;
            g.mission_2_type = MISSION_TYPE.ELEMENTAL_GET;      g.mission_2_total_count = 5;
            g.mission_3_type = MISSION_TYPE.PVP_WIN;            g.mission_3_total_count = 1;
            g.mission_4_type = MISSION_TYPE.PVP_WIN;            g.mission_4_total_count = 3;
        }

        Add(g.mission_1_type, ref g.mission_1_cur_count, g.mission_1_total_count, ref g.is_mission_1_completed, mission_type, count);
        Add(g.mission_2_type, ref g.mission_2_cur_count, g.mission_2_total_count, ref g.is_mission_2_completed, mission_type, count);
        Add(g.mission_3_type, ref g.mission_3_cur_count, g.mission_3_total_count, ref g.is_mission_3_completed, mission_type, count);
        Add(g.mission_4_type, ref g.mission_4_cur_count, g.mission_4_total_count, ref g.is_mission_4_completed, mission_type, count);
        SavedData.Inst.SaveAll();
    }

    static void Add(MISSION_TYPE type, ref int cur_count, int total_count, ref bool is_completed, MISSION_TYPE mission_type, int count)
    {
        // A completed mission ignores further counts, so its cur_count stays at its total.
        if (type != mission_type || is_completed)
        {
            return;
        }
        cur_count = Mathf.Min(cur_count + count, total_count);
        // Example with a target of 3: counts of 2 and then 2 give 2, then min(4, 3) = 3, which
        // marks the mission completed. A total of 0 completes on the first matching call.
        is_completed = cur_count >= total_count;
    }
}
