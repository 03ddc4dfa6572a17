/*
 * Serializable PvP lobby data: the player's own record, a weekly rank entry, and arrays of ranking
 * rows and rewards. The arrays start empty rather than null.
 */
using System;

namespace net_common
{
    // PvP 로비 정보 : 내 기록, 주간 랭킹, 보상
    [Serializable]
    public class ST_PvP_Info
    {
        [Serializable]
        public class ST_PvP_Rank
        {
            public int ranking;
            public int pvp_point;
            public string user_id = string.Empty;
            public int max_level;
        }

        [Serializable]
        public class ST_PvP_Reward
        {
            public int id;
            public int reward_count;
            public int reward_type;
            public int value;
            public int value_type;
        }

        public int user_index;
        public int pvp_point;
        public int win;
        public int lose;
        public ST_PvP_Rank week_my_rank = new ST_PvP_Rank();
        public ST_PvP_Rank[] ranklist = new ST_PvP_Rank[0];
        public ST_PvP_Reward[] rewardlist = new ST_PvP_Reward[0];

        // 앞에서부터 채워진 랭킹 줄 수 (null 이나 ranking 0 에서 끝)
        public int RankCount
        {
            get
            {
                int count = 0;
                // Counts leading usable rows: for rankings 1, 2, 0, 4 it returns 2, and a null
                // array gives 0.
                while (ranklist != null && count < ranklist.Length && ranklist[count] != null && ranklist[count].ranking > 0)
                {
                    count++;
                }
                return count;
            }
        }
    }
}
