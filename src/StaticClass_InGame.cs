using System.Collections.Generic;
using net_common;

// 현재 플레이 중인 게임의 값
public static class StaticClass_InGame
{
    // 스테이지 위치 (결과 팝업과 로비가 게임 종료 후에도 사용하므로 Reset_Exit 에서 지우지 않는다)
    public static string STAGE_NORMAL = "stage_1";
    public static int STAGE_INDEX = 0;
    public static int STAGE_INDEX_PLAY = 1;
    public static int STAGE_INDEX_IN_MAP = 0;
    public static int MAP_INDEX = 0;
    public static int DIFFICULTY_INDEX = 0;
    /// <summary>
    /// Set to 1 by the lobby when a boss raid starts.
    /// </summary>
    public static int BOSS_STAGE_NUM = 1;

    // 이번 판에 사용하는 소모 아이템 id (다음 스테이지로 이어짐)
    public static List<string> CONSUME_ITEM_LIST = new List<string>();

    public static int SPIRIT_COUNT = 0;
    public static int START_SPIRIT_COUNT = 0;

    public static bool IS_GAME_OVER = false;
    public static bool IS_APPLICATION_QUIT = false;

    // PvP
    public static float PVP_END_TIME = 0f;
    public static ST_Hero_Info PVP_FIGHTER_INFO = new ST_Hero_Info();
    public static ST_Hero_Info PVP_ASSASSIN_INFO = new ST_Hero_Info();
    public static int PVP_PET_INDEX = 0;
    public static int PVP_PET_LEVEL = 0;
    public static int PVP_ENEMY_HERO_LEVEL = 0;
    public static string PVP_ENEMY_USER_ID = string.Empty;

    // 게임에서 나갈 때 이번 판의 값만 지운다
    public static void Reset_Exit()
    {
        IS_GAME_OVER = false;
        PVP_END_TIME = 0f;
        SPIRIT_COUNT = 0;
        START_SPIRIT_COUNT = 0;
    }
}
