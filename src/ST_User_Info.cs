/*
 * Serializable account record passed to and from the game server. It holds currencies, elemental
 * stock, consumables, pet levels, the selected pet, stage clear progress and infinite-mode bests
 * as plain public fields.
 */
using System;

namespace net_common
{
    // 게임 서버와 주고받는 계정 정보
    [Serializable]
    public class ST_User_Info
    {
        public int user_index;
        /// <summary>
        /// String fields start empty, so a freshly made record has no null strings.
        /// </summary>
        public string user_id = string.Empty;
        public string nick_name = string.Empty;
        public string guest_id = string.Empty;
        public string gcm_id = string.Empty;
        public int version;
        public int spirit;
        public int crown;
        public int heart;
        public int fire_elemental;
        public int wind_elemental;
        public int earth_elemental;
        public int consume_spirit;
        public int consume_exp;
        public int consume_grinder;
        public int consume_refine_kit;
        public int pet_1_level;
        public int pet_2_level;
        public int pet_3_level;
        public int pet_4_level;
        public int cur_pet_index; // 0..3 = PET_1..PET_4
        public string mail = string.Empty;
        public int ABC_count;
        public int ABC_win;
        public int clear_stage_n;
        public int clear_map_n;
        public int clear_stage_d;
        public int clear_map_d;
        public int clear_stage_h;
        public int clear_map_h;
        public float infinity_time;
        public int infinity_combo;
        public int infinity_stage;
    }
}
