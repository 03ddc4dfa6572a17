/*
 * Shared enums for modes, UI, items, stats, states and effects. Most members take their values
 * from declaration order, so reordering them changes any number already saved or sent. HERO_TYPE
 * and GAME_DIFCULTY_TYPE pin their values explicitly, and STATUS_EFFECT_PROPERTY is a bit flag
 * set.
 */
using System;

// 게임 모드
public enum GAME_MODE
{
    STAGE,
    INFINITE,
    PVP,
    BOSS_RAID,
}

public enum GAME_SECTION
{
    LOBBY,
    IN_GAME,
}

// 게임 언어 (NONE = 아직 선택 안 함)
public enum TEXT_NATION
{
    NONE,
    KOREA,
    USA,
    CHINA,
    TAIWAN,
    THAILAND,
    SPAIN,
    JAPAN,
}

public enum SERVER_TYPE
{
    SERVER_AWS,
    SERVER_TEST_1,
    SERVER_TEST_2,
}

public enum PopupKind
{
    Narration,
    Pause,
    Result_sucess,
    Result_fail,
    Result_infinity,
    Result_boss,
    Dialogue_pvp,
    Lobby,
}

public enum ITEM_TYPE
{
    NONE,
    CROWN,
    SPIRIT,
    HEART,
    ELEMENTAL_FIRE,
    ELEMENTAL_WIND,
    ELEMENTAL_EARTH,
    ELEMENTAL_WATER,
    CONSUME_SPIRIT,
    CONSUME_EXP,
    CONSUME_GRINDER,
    CONSUME_REFINE_KIT,
    PET_1,
    PET_2,
    PET_3,
    PET_4,
}

// 서버와 int 로 주고받으므로 값 고정
public enum HERO_TYPE
{
    FIGHTER = 0,
    ASSASSIN = 1,
}

public enum MISSION_TYPE
{
    /// <summary>
    /// NONE marks an unfilled mission or achievement slot, and seeing it in the first slot triggers
    /// filling the fixed list.
    /// </summary>
    NONE,
    ELEMENTAL_GET,
    PVP_WIN,
    CONSUME_ITEM_USE,
}

/// <summary>
/// Calc's tables cover only HP through CRITICAL_DEFENCE_RATIO, so its hero formulas return 0 for
/// SPIRIT_RATE and the members after it.
/// </summary>
public enum STAT_TYPE
{
    HP,
    ATTACK,
    DEFENCE,
    CRITICAL_RATIO,
    CRITICAL_PROBABILITY,
    AVOID,
    ACCURACY,
    CRITICAL_DEFENCE_RATIO,
    SPIRIT_RATE,
    EXP_RATE,
    ATTACK_PROPERY_RATE,
    DEFENCE_PROPERTY_RATE,
}

public enum DIALOGUE_TYPE
{
    YES_NO,
    CONFIRM,
}

public enum CAMERA_EFFECT
{
    NONE,
    ZOOM,
}

public enum DIR
{
    NONE,
    LEFT,
    RIGHT,
    CENTER,
}

public enum EQUIP_PART_TYPE
{
    UP,
    DOWN,
    HAIR,
}

public enum OBJECT_TYPE
{
    NONE,
    HERO,
    MONSTER,
    PROJECTILE,
}

public enum HERO_STATE
{
    NONE,
    IDLE,
    MOVE,
    ATTACK,
    SKILL,
    DAMAGED,
    DIE,
}

public enum SKILL_BTN_TYPE
{
    SKILL_1,
    SKILL_2,
    SKILL_3,
    SKILL_4,
    SKILL_5,
}

public enum ITEM_INGAME_BTN_TYPE
{
    NONE,
    USE,
    CANCEL,
    BUY,
}

public enum TAB_TYPE
{
    CONSUME,
}

public enum SlotBoxKind
{
    bronze_box,
    silver_box,
    gold_box,
}

// current_difficulty_index 와 같은 값 (0/1/2)
public enum GAME_DIFCULTY_TYPE
{
    /// <summary>
    /// The explicit values match the saved difficulty index, so casting index 2 gives HERO.
    /// </summary>
    NORMAL = 0,
    DIFFICULT = 1,
    HERO = 2,
}

public enum MONSTER_STATE
{
    STAND,
    MOVE,
    ATTACK_1,
    ATTACK_2,
    ATTACK_CHAIN,
    DAMAGED,
    DAMAGED_BACK,
    HIT,
    STUN,
    DEAD,
}

public enum MONSTER_ANIMATION_TYPE
{
    IDLE_1,
    IDLE_2,
    WALK,
    HIT,
    STUN,
    ATTACK_1,
    ATTACK_2,
    ATTACK_3,
    SKILL_1,
    SKILL_2,
    SKILL_3,
    SKILL_4,
    DEAD,
}

/// <summary>
/// Each member is a single bit, so effects combine with bitwise OR. For example, STUN | SLOW is 4 +
/// 64 = 68, so tests need a mask check rather than equality.
/// </summary>
[Flags]
public enum STATUS_EFFECT_PROPERTY
{
    NONE = 0,
    KNOCK_BACK = 1 << 0,
    POISON = 1 << 1,
    STUN = 1 << 2,
    STIFF = 1 << 3,
    DISARM = 1 << 4,
    HOLD = 1 << 5,
    SLOW = 1 << 6,
    ATTACK_POWER_UP = 1 << 7,
    RANGE_DAMAGE = 1 << 8,
    HEAL = 1 << 9,
    SELF_INVINCIBILITY = 1 << 10,
}

public enum STATUS_EFFECT_TRIGGER
{
    NONE,
    HIT,
    SKILL_START,
}

public enum BONE_TYPE
{
    HEAD,
    PELVIS,
}

public enum INSTANCE_STATUS
{
    ACTIVE,
    INACTIVE,
}

public enum CREATURE_TYPE
{
    HERO,
    MONSTER,
}

public enum ATTDEF_TYPE
{
    NONE,
    ATTACK,
    DEFENCE,
}

public enum HeadUI_Type
{
    nickname,
    status,
    hp,
    damage,
}
