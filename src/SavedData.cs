/*
 * Holds the player's saved progress in four stat objects, one for the user, one for the game and
 * one for each of two heroes, and offers the methods that change them. Awake compares a stored
 * version number with the serialized one and rebuilds defaults through Reset when they differ or
 * none is stored. It then loads each object with one shared key, writes defaults and reloads if
 * any load fails, and chooses the text language for MainGame. Start resolves the current hero,
 * which AddExp, LevelUp and the boss counters act on. Some methods save at once, while others rely
 * on a later SaveAll or on the save in OnApplicationQuit.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
public class SavedData : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance whose Awake ran last. It is assigned before any loading, so
    /// the language check in Awake and reward_spirit can go through it.
    /// </summary>
    public static SavedData Inst;
    
    // 유저 정보
    public int _saved_data_version; // 데이터 버전(게임 업데이트로 보조 처리를 해야 할 경우)
    public UserStat _user_stat;

    // 게임 정보
    public GameStat _game_stat;

    // 캐릭터 정보
    public HeroStat _hero_stat_1; // 전사
    public HeroStat _hero_stat_2; // 도적

    // 현재 선택한 캐릭터 정보
    public HeroStat _cur_selected_hero;

    /// <summary>
    /// This same value is passed to every Load and Save call on the four stat objects in this
    /// class.
    /// </summary>
    private readonly string _common_key = "12345678901234567890123456789012";

    /// <summary>
    /// Order matters here: the version check may call Reset, which writes defaults through SaveAll,
    /// before anything is loaded. Each Load then reads either the stored data or those fresh
    /// defaults. Example: a stored version of 3 with the serialized field at 4 resets everything
    /// and stores 4, while equal numbers skip the reset.
    /// </summary>
    void Awake()
    {
        Inst = this;

        // No stored version means nothing was saved yet or the store was wiped (see Delete), so
        // defaults are built and then the current version is recorded.
        if (false == PlayerPrefs.HasKey("_saved_data_version"))
        {
            Reset();
            // The version is written after Reset, so the stored number always goes with data built
            // under this version.
            PlayerPrefs.SetInt("_saved_data_version", _saved_data_version);
        }
        else
        {
            int version = PlayerPrefs.GetInt("_saved_data_version");

            // 버전이 다르면 데이터 리셋
            if (version != _saved_data_version)
            {
                Reset();
                PlayerPrefs.SetInt("_saved_data_version", _saved_data_version);
            }
        }
        
        // The four Load results are combined into this flag. One failure marks the whole set for
        // the rewrite below, but loading still goes on for the others.
        bool load_result = true;
        if (false == _user_stat.Load(_common_key))
        {
            load_result = false;
        }

        // 최초 언어 설정
        if (Inst._user_stat.language == TEXT_NATION.NONE)
        {
            // 시스템 언어를 가져와 게임 언어를 설정한다.
            switch (Application.systemLanguage)
            {
                // These branches run only when the user has no stored language (NONE, the Reset
                // default). The result goes to MainGame.Inst.text_nation and is not written back
                // to _user_stat here. The check sits after _user_stat.Load so that a saved choice
                // is seen.
                case SystemLanguage.Korean:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.KOREA;
                    }
                    break;
                case SystemLanguage.ChineseTraditional:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.TAIWAN;
                    }
                    break;
                case SystemLanguage.ChineseSimplified:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.CHINA;
                    }
                    break;
                case SystemLanguage.Thai:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.THAILAND;
                    }
                    break;
                case SystemLanguage.Spanish:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.SPAIN;
                    }
                    break;
                case SystemLanguage.Japanese:
                    {
                        MainGame.Inst.text_nation = TEXT_NATION.JAPAN;
                    }
                    break;
                default:
                    {
                        // Fallback for languages without their own case: English and plain Chinese
                        // are mapped, and any other language becomes USA, so French gives USA.
                        switch (Application.systemLanguage)
                        {
                            case SystemLanguage.English:
                                {
                                    MainGame.Inst.text_nation = TEXT_NATION.USA;
                                }
                                break;
                            // 국가 추가
                            case SystemLanguage.Chinese:
                                {
                                    MainGame.Inst.text_nation = TEXT_NATION.CHINA;
                                }
                                break;
                            default:
                                {
                                    MainGame.Inst.text_nation = TEXT_NATION.USA;
                                }
                                break;
                        }
                    }
                    break;
            }
        }
        else
        {
            // A stored language wins over the system language.
            MainGame.Inst.text_nation = Inst._user_stat.language;
        }

        if (false == _game_stat.Load(_common_key))
        {
            load_result = false;
        }
        if (false == _hero_stat_1.Load(_common_key))
        {
            load_result = false;
        }
        if (false == _hero_stat_2.Load(_common_key))
        {
            load_result = false;
        }

        // If any of the four loads failed, SaveAll writes whatever the four fields hold in memory
        // and they are read back. These are the Reset defaults if Reset just ran, otherwise their
        // current values. The results of the reloads are not checked.
        if(false == load_result)
        {
            // 가장 최초의 불러오기 실패시 디폴트 데이터를 셋팅해 준다.
            SaveAll();

            // 디폴트 데이터를 셋팅해준 후 다시 불러온다.
            _user_stat.Load(_common_key);
            _game_stat.Load(_common_key);
            _hero_stat_1.Load(_common_key);
            _hero_stat_2.Load(_common_key);
        }
    }

    /// <summary>
    /// Runs after every Awake has finished and resolves _cur_selected_hero. AddExp, LevelUp and the
    /// boss methods use that field, and only GetCurSelectedHeroStat assigns it, so it has to be
    /// called again after selected_hero_type changes.
    /// </summary>
    void Start()
    {
        GetCurSelectedHeroStat();
    }

    /// <summary>
    /// Saves the same four objects as SaveAll, so changes from methods that don't save by
    /// themselves (ClearStage, boss counters, enchant counts, AddVersionUp) still persist on a
    /// normal quit.
    /// </summary>
    void OnApplicationQuit()
    {
        _user_stat.Save(_common_key);
        _game_stat.Save(_common_key);
        _hero_stat_1.Save(_common_key);
        _hero_stat_2.Save(_common_key);
    }

    /// <summary>
    /// Savers for one group each, used after targeted changes. SaveHeroStats always writes both
    /// heroes, whichever one is selected.
    /// </summary>
    private void SaveUserStat()
    {
        _user_stat.Save(_common_key);
    }
    private void SaveGameStat()
    {
        _game_stat.Save(_common_key);
    }
    private void SaveHeroStats()
    {
        _hero_stat_1.Save(_common_key);
        _hero_stat_2.Save(_common_key);
    }
    /// <summary>
    /// Writes the user, game and hero data in that order. Awake's recovery path, Reset and
    /// reward_spirit all use it.
    /// </summary>
    public void SaveAll()
    {
        SaveUserStat();
        SaveGameStat();
        SaveHeroStats();
    }
    // 구글 클라우드 세이브를 위해 버전을 업
    public void AddVersionUp()
    {
        // Changes only the in-memory counter. Reset sets it to -1, so the first call after a reset
        // gives 0, and the value persists on the next user stat save.
        _user_stat.version++;
    }

    /// <summary>
    /// FIGHTER maps to _hero_stat_1 and ASSASSIN to _hero_stat_2. Any other type leaves
    /// _cur_selected_hero as it was and returns that value unchanged.
    /// </summary>
    public HeroStat GetCurSelectedHeroStat()
    {
        if(_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
        {
            _cur_selected_hero = _hero_stat_1;
        }
        else if(_user_stat.selected_hero_type == HERO_TYPE.ASSASSIN)
        {
            _cur_selected_hero = _hero_stat_2;
        }

        return _cur_selected_hero;
    }

    /// <summary>
    /// Wipes every PlayerPrefs key, including _saved_data_version, so the next Awake takes the
    /// no-version path and calls Reset. The stat fields in memory are not touched.
    /// </summary>
    public void Delete()
    {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Sets default values for all four stat objects, writes them with SaveAll, and then asks the
    /// random box and star managers to clear their save files. Awake calls this before any Load, so
    /// these values are what a new or version-changed install starts from.
    /// </summary>
    public void Reset()
    {
        // user stat
        _user_stat.key = string.Empty;
        _user_stat.language = TEXT_NATION.NONE;
        _user_stat.is_first_lobby = false;
        _user_stat.is_google_login = false;
        // Starting balances are 100 spirit and 10 hearts, while user_index and version start at -1
        // and crown at 0.
        _user_stat.spirit_count = 100;
        _user_stat.user_index = -1;
        _user_stat.user_id = string.Empty;
        _user_stat.nick_name = string.Empty;
        _user_stat.guest_id = string.Empty;
        _user_stat.version = -1;
        _user_stat.crown = 0;
        _user_stat.heart = 10;
        _user_stat.fire_elemental = 0;
        _user_stat.wind_elemental = 0;
        _user_stat.earth_elemental = 0;
        _user_stat.water_elemental = 0;
        _user_stat.consume_spirit = 0;
        _user_stat.consume_exp = 0;
        _user_stat.consume_grinder = 0;
        _user_stat.consume_refine_kit = 0;
        _user_stat.pet_1_level = 1; //고양이 소울칼리버는 기본지급
        _user_stat.pet_2_level = 0;
        _user_stat.pet_3_level = 0;
        _user_stat.pet_4_level = 0;
        _user_stat.mail = string.Empty;
        _user_stat.ABC_count = 0;
        _user_stat.ABC_win = 0;
        _user_stat.cur_equipped_pet = ITEM_TYPE.PET_1; //장착펫 기본 고양이 소울칼리버
        _user_stat.is_auto_control = true;
        _user_stat.infinite_index = 0;

        // game stat
        _game_stat.current_map_index_n = 0;
        _game_stat.current_stage_index_n = 0;
        _game_stat.current_map_index_d = 0;
        _game_stat.current_stage_index_d = 0;
        _game_stat.current_map_index_h = 0;
        _game_stat.current_stage_index_h = 0;
        _game_stat.n_m1_stage = 0;
        _game_stat.n_m2_stage = 0;
        _game_stat.n_m3_stage = 0;
        _game_stat.n_m4_stage = 0;
        _game_stat.n_m5_stage = 0;
        _game_stat.n_m6_stage = 0;
        _game_stat.d_m1_stage = 0;
        _game_stat.d_m2_stage = 0;
        _game_stat.d_m3_stage = 0;
        _game_stat.d_m4_stage = 0;
        _game_stat.d_m5_stage = 0;
        _game_stat.d_m6_stage = 0;
        _game_stat.h_m1_stage = 0;
        _game_stat.h_m2_stage = 0;
        _game_stat.h_m3_stage = 0;
        _game_stat.h_m4_stage = 0;
        _game_stat.h_m5_stage = 0;
        _game_stat.h_m6_stage = 0;

        // 무한 모드 타이머
        _game_stat.infinity_time = 0;
        _game_stat.infinity_stage = 0;
        _game_stat.infinity_combo = 0;

        // 현재 난이도
        _game_stat.current_difficulty_index = 0;
        _game_stat.ui_difficulty_selected = 0;
        _game_stat.ui_map_selected = 0;
        // 접속일
        _game_stat.saved_day = 0;
        // saved_day and saved_day_of_week are the fields SaveDayOfWeek later fills with the date
        // and weekday name.
        _game_stat.saved_day_of_week = string.Empty;
        _game_stat.daily_reward_count = 0;

        // 일일 미션 리셋
        // mission 1
        _game_stat.mission_1_name = string.Empty;
        _game_stat.mission_1_type = MISSION_TYPE.NONE;
        // Each mission target starts at int.MaxValue with its count at 0, so a count can't equal
        // the target until a real total is assigned.
        _game_stat.mission_1_total_count = int.MaxValue;
        _game_stat.mission_1_cur_count = 0;
        _game_stat.is_mission_1_completed = false;
        // mission 2
        _game_stat.mission_2_name = string.Empty;
        _game_stat.mission_2_type = MISSION_TYPE.NONE;
        _game_stat.mission_2_total_count = int.MaxValue;
        _game_stat.mission_2_cur_count = 0;
        _game_stat.is_mission_2_completed = false;
        // mission 3
        _game_stat.mission_3_name = string.Empty;
        _game_stat.mission_3_type = MISSION_TYPE.NONE;
        _game_stat.mission_3_total_count = int.MaxValue;
        _game_stat.mission_3_cur_count = 0;
        _game_stat.is_mission_3_completed = false;
        // mission 4
        _game_stat.mission_4_name = string.Empty;
        _game_stat.mission_4_type = MISSION_TYPE.NONE;
        _game_stat.mission_4_total_count = int.MaxValue;
        _game_stat.mission_4_cur_count = 0;
        _game_stat.is_mission_4_completed = false;

        // 일회성 업적 리셋
        // achievement 1
        _game_stat.achievement_1_index = 1; //1번째 업적부터 시작
        // Achievements restart at index 1 with empty names, NONE types and int.MaxValue targets,
        // in the same pattern as the missions.
        _game_stat.achievement_1_name = string.Empty;
        _game_stat.achievement_1_type = MISSION_TYPE.NONE;
        _game_stat.achievement_1_total_count = int.MaxValue;
        _game_stat.achievement_1_cur_count = 0;
        _game_stat.achievement_1_numeric_count = 0;
        // achievement 2
        _game_stat.achievement_2_index = 1;
        _game_stat.achievement_2_name = string.Empty;
        _game_stat.achievement_2_type = MISSION_TYPE.NONE;
        _game_stat.achievement_2_total_count = int.MaxValue;
        _game_stat.achievement_2_cur_count = 0;
        _game_stat.achievement_2_numeric_count = 0;
        // achievement 3
        _game_stat.achievement_3_index = 1;
        _game_stat.achievement_3_name = string.Empty;
        _game_stat.achievement_3_type = MISSION_TYPE.NONE;
        _game_stat.achievement_3_total_count = int.MaxValue;
        _game_stat.achievement_3_cur_count = 0;
        _game_stat.achievement_3_numeric_count = 0;
        // achievement 4
        _game_stat.achievement_4_index = 1;
        _game_stat.achievement_4_name = string.Empty;
        _game_stat.achievement_4_type = MISSION_TYPE.NONE;
        _game_stat.achievement_4_total_count = int.MaxValue;
        _game_stat.achievement_4_cur_count = 0;
        _game_stat.achievement_4_numeric_count = 0;
        // achievement 5
        _game_stat.achievement_5_index = 1;
        _game_stat.achievement_5_name = string.Empty;
        _game_stat.achievement_5_type = MISSION_TYPE.NONE;
        _game_stat.achievement_5_total_count = int.MaxValue;
        _game_stat.achievement_5_cur_count = 0;
        _game_stat.achievement_5_numeric_count = 0;
        // achievement 6
        _game_stat.achievement_6_index = 1;
        _game_stat.achievement_6_name = string.Empty;
        _game_stat.achievement_6_type = MISSION_TYPE.NONE;
        _game_stat.achievement_6_total_count = int.MaxValue;
        _game_stat.achievement_6_cur_count = 0;
        _game_stat.achievement_6_numeric_count = 0;

        // hero stat
        _hero_stat_1.key = "pc_m_1_ab";
        _hero_stat_1.hero_type = HERO_TYPE.FIGHTER;
        _hero_stat_1.stat_enchant_count = 0;
        _hero_stat_1.level_index = 0;
        _hero_stat_1.exp = 0;
        _hero_stat_1.hp_stat_point = 0;
        _hero_stat_1.attack_stat_point = 0;
        _hero_stat_1.defence_stat_point = 0;
        _hero_stat_1.critical_ratio_stat_point = 0;
        _hero_stat_1.critical_probability_stat_point = 0;
        _hero_stat_1.avoid_stat_point = 0;
        _hero_stat_1.accuracy_stat_point = 0;
        _hero_stat_1.critical_defence_ratio_point = 0;
        _hero_stat_1.hero_skill_1 = "id_skill_f_1_1";
        _hero_stat_1.hero_skill_2 = "id_skill_f_2_1";
        _hero_stat_1.hero_skill_3 = "id_skill_f_3_1";
        _hero_stat_1.hero_skill_4 = "id_skill_f_4_1";
        _hero_stat_1.hero_skill_5 = "id_skill_f_5_1";
        _hero_stat_1.stage_boss_1_clear_count = 0;
        _hero_stat_1.stage_boss_2_clear_count = 0;
        _hero_stat_1.stage_boss_3_clear_count = 0;
        _hero_stat_1.stage_boss_4_clear_count = 0;
        _hero_stat_1.stage_boss_5_clear_count = 0;
        _hero_stat_1.stage_boss_6_clear_count = 0;
        _hero_stat_1.stage_boss_1_challenge_count = 0;
        _hero_stat_1.stage_boss_2_challenge_count = 0;
        _hero_stat_1.stage_boss_3_challenge_count = 0;
        _hero_stat_1.stage_boss_4_challenge_count = 0;
        _hero_stat_1.stage_boss_5_challenge_count = 0;
        _hero_stat_1.stage_boss_6_challenge_count = 0;
        // The hero's pet_level starts at 0, while the user's pet_1_level starts at 1.
        _hero_stat_1.pet_level = 0;

        _hero_stat_2.key = "pc_f_1_ab";
        _hero_stat_2.hero_type = HERO_TYPE.ASSASSIN;
        _hero_stat_2.stat_enchant_count = 0;
        _hero_stat_2.level_index = 0;
        _hero_stat_2.exp = 0;
        _hero_stat_2.hp_stat_point = 0;
        _hero_stat_2.attack_stat_point = 0;
        _hero_stat_2.defence_stat_point = 0;
        _hero_stat_2.critical_ratio_stat_point = 0;
        _hero_stat_2.critical_probability_stat_point = 0;
        _hero_stat_2.avoid_stat_point = 0;
        _hero_stat_2.accuracy_stat_point = 0;
        _hero_stat_2.critical_defence_ratio_point = 0;
        _hero_stat_2.hero_skill_1 = "id_skill_a_1_1";
        _hero_stat_2.hero_skill_2 = "id_skill_a_2_1";
        _hero_stat_2.hero_skill_3 = "id_skill_a_3_1";
        _hero_stat_2.hero_skill_4 = "id_skill_a_4_1";
        _hero_stat_2.hero_skill_5 = "id_skill_a_5_1";
        _hero_stat_2.stage_boss_1_clear_count = 0;
        _hero_stat_2.stage_boss_2_clear_count = 0;
        _hero_stat_2.stage_boss_3_clear_count = 0;
        _hero_stat_2.stage_boss_4_clear_count = 0;
        _hero_stat_2.stage_boss_5_clear_count = 0;
        _hero_stat_2.stage_boss_6_clear_count = 0;
        _hero_stat_2.stage_boss_1_challenge_count = 0;
        _hero_stat_2.stage_boss_2_challenge_count = 0;
        _hero_stat_2.stage_boss_3_challenge_count = 0;
        _hero_stat_2.stage_boss_4_challenge_count = 0;
        _hero_stat_2.stage_boss_5_challenge_count = 0;
        _hero_stat_2.stage_boss_6_challenge_count = 0;
        _hero_stat_2.pet_level = 0;

        // Stats are saved before the manager files are cleared, so the stat data is already back
        // at defaults even when either manager is missing and its step is skipped.
        SaveAll();

        // 랜덤박스 데이터도 리셋
        // 저장된 파일을 찾아보고 있다면 지운다. 파일을 지운 후 메모리상 에서 리셋, 저장 파일이 없다면 생성하며 메모리상 리셋
        if (RandomBoxSlotManager.Inst != null)
        {
            RandomBoxSlotManager.Inst.ClearSaveFile();
        }

        // 별점 데이터 리셋
        // 저장된 파일을 찾아보고 있다면 지운다. 파일을 지운 후 메모리상 에서 리셋, 저장 파일이 없다면 생성하며 메모리상 리셋
        if (StageStarSaveManager.Inst != null)
        {
            StageStarSaveManager.Inst.ClearSaveFile();
        }
    }
    /// <summary>
    /// Adds to the hero that matches selected_hero_type, and every type other than FIGHTER goes to
    /// _hero_stat_2. No lower bound is applied, and nothing is saved here.
    /// </summary>
    public void AddStatEnchantCount(int added_stat_enchant_count)
    {
        if (_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
        {            
            _hero_stat_1.stat_enchant_count += added_stat_enchant_count;

        }
        else
        {
            _hero_stat_2.stat_enchant_count += added_stat_enchant_count;
        }
    }
    /// <summary>
    /// Removes one enchant and clamps at zero, so 3 becomes 2 and 0 stays 0 (0-1 gives -1, then Max
    /// gives 0). Nothing is saved here.
    /// </summary>
    public void MinusStatEnchantCount()
    {
        if (_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
        {
            _hero_stat_1.stat_enchant_count--;
            _hero_stat_1.stat_enchant_count = Mathf.Max(_hero_stat_1.stat_enchant_count, 0);
        }
        else
        {
            _hero_stat_2.stat_enchant_count--;
            _hero_stat_2.stat_enchant_count = Mathf.Max(_hero_stat_2.stat_enchant_count, 0);
        }
    }
    
    /// <summary>
    /// Adds to the hero held in _cur_selected_hero, truncating toward zero (12.9 adds 12 and -0.5
    /// adds 0), then saves both hero slots.
    /// </summary>
    public void AddExp(float exp)
    {
        _cur_selected_hero.exp += (int)(exp);
        SaveHeroStats();
    }
    /// <summary>
    /// Routes a count to the matching counter and always ends with SaveUserStat, even for a type
    /// that matches no branch. Hearts are passed to HeartChargeManager instead of being stored
    /// here. Pets 2 to 4 are set to level 1 whatever the count is, and crowns and spirit raise no
    /// bag flag.
    /// </summary>
    public void AddItem(ITEM_TYPE item_type, int count)
    {
        if (item_type == ITEM_TYPE.CROWN)
        {
            _user_stat.crown += count;
        }
        else if (item_type == ITEM_TYPE.SPIRIT)
        {
            _user_stat.spirit_count += count;
        }
        else if(item_type == ITEM_TYPE.HEART)
        {
            HeartChargeManager.Inst.AddHeart(count);
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_FIRE)
        {
            _user_stat.fire_elemental += count;
            
            // The daily mission gets +1 per call, not +count, so 5 fire elementals given in one
            // call count as one.
            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            // The new-bag flag is raised whenever the total after the change is nonzero, not only
            // when it grew.
            if (_user_stat.fire_elemental != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_WIND)
        {
            _user_stat.wind_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.wind_elemental != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_EARTH)
        {
            _user_stat.earth_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.earth_elemental != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_WATER)
        {
            _user_stat.water_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.water_elemental != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.CONSUME_SPIRIT)
        {
            // Consumables raise the bag flag in the same way as elementals but add no mission
            // count.
            _user_stat.consume_spirit += count;

            if (_user_stat.consume_spirit != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.CONSUME_EXP)
        {
            _user_stat.consume_exp += count;

            if (_user_stat.consume_exp != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.CONSUME_GRINDER)
        {
            _user_stat.consume_grinder += count;

            if (_user_stat.consume_grinder != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if (item_type == ITEM_TYPE.CONSUME_REFINE_KIT)
        {
            _user_stat.consume_refine_kit += count;

            if (_user_stat.consume_refine_kit != 0)
            {
                NewCheckManager.Inst.IsNewBag = true;
            }
        }
        else if(item_type == ITEM_TYPE.PET_2)
        {
            _user_stat.pet_2_level = 1;
        }
        else if (item_type == ITEM_TYPE.PET_3)
        {
            _user_stat.pet_3_level = 1;
        }
        else if (item_type == ITEM_TYPE.PET_4)
        {
            _user_stat.pet_4_level = 1;
        }
        SaveUserStat(); 
    }
    public void ClearStage()
    {
        // 유저가 클리어한 stage_index가 마지막 stage_index가 일치한다면 업데이트
        // 예를들어, n_m1의 마지막 스테이지 클리어 시 n_m2의 첫 스테이지가 오픈
        // 그러나, 2스테이지에서 3스테이지로 넘어가기 전에 game over가 되면 n_m2가 업데이트되지 않음
        int difficulty_index = _game_stat.current_difficulty_index;

        // Progress advances only when the stage just played (STAGE_INDEX_IN_MAP) equals the
        // furthest stage for the active difficulty, so replaying an earlier stage changes nothing.
        // Example on NORMAL: with current_stage_index_n at 3 and stage 3 cleared it becomes 4, and
        // with map index 0, n_m1_stage becomes 4.
        switch(difficulty_index)
        {
            case (int)GAME_DIFCULTY_TYPE.NORMAL:
                {
                    if (StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_n)
                    {
                        _game_stat.current_stage_index_n++;

                        // At 100 or above the index still increments but no per-map field is
                        // updated. A map index outside 0 to 5 also leaves them unchanged, and
                        // nothing in ClearStage saves.
                        if (_game_stat.current_stage_index_n < 100)
                        {
                            switch (_game_stat.current_map_index_n)
                            {
                                case 0: _game_stat.n_m1_stage = _game_stat.current_stage_index_n; break;
                                case 1: _game_stat.n_m2_stage = _game_stat.current_stage_index_n; break;
                                case 2: _game_stat.n_m3_stage = _game_stat.current_stage_index_n; break;
                                case 3: _game_stat.n_m4_stage = _game_stat.current_stage_index_n; break;
                                case 4: _game_stat.n_m5_stage = _game_stat.current_stage_index_n; break;
                                case 5: _game_stat.n_m6_stage = _game_stat.current_stage_index_n; break;
                            }
                        }
                    }
                }
                break;
            // Same rule as NORMAL, applied to the _d fields.
            case (int)GAME_DIFCULTY_TYPE.DIFFICULT:
                {
                    if (StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_d)
                    {
                        _game_stat.current_stage_index_d++;

                        if (_game_stat.current_stage_index_d < 100)
                        {
                            switch (_game_stat.current_map_index_d)
                            {
                                case 0: _game_stat.d_m1_stage = _game_stat.current_stage_index_d; break;
                                case 1: _game_stat.d_m2_stage = _game_stat.current_stage_index_d; break;
                                case 2: _game_stat.d_m3_stage = _game_stat.current_stage_index_d; break;
                                case 3: _game_stat.d_m4_stage = _game_stat.current_stage_index_d; break;
                                case 4: _game_stat.d_m5_stage = _game_stat.current_stage_index_d; break;
                                case 5: _game_stat.d_m6_stage = _game_stat.current_stage_index_d; break;
                            }
                        }
                    }
                }
                break;
            // Same rule again for the _h fields. A difficulty index matching none of the three
            // cases changes nothing.
            case (int)GAME_DIFCULTY_TYPE.HERO:
                {
                    if (StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_h)
                    {
                        _game_stat.current_stage_index_h++;

                        if (_game_stat.current_stage_index_h < 100)
                        {
                            switch (_game_stat.current_map_index_h)
                            {
                                case 0: _game_stat.h_m1_stage = _game_stat.current_stage_index_h; break;
                                case 1: _game_stat.h_m2_stage = _game_stat.current_stage_index_h; break;
                                case 2: _game_stat.h_m3_stage = _game_stat.current_stage_index_h; break;
                                case 3: _game_stat.h_m4_stage = _game_stat.current_stage_index_h; break;
                                case 4: _game_stat.h_m5_stage = _game_stat.current_stage_index_h; break;
                                case 5: _game_stat.h_m6_stage = _game_stat.current_stage_index_h; break;
                            }
                        }
                    }
                }
                break;
        }
        
    }
    /// <summary>
    /// Shows a toast with the formatted reward text, adds the spirit through AddItem, which already
    /// saves the user stats, and then saves everything.
    /// </summary>
    void reward_spirit(int count)
    {
        ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_spirit"), count), true);
        Inst.AddItem(ITEM_TYPE.SPIRIT, count);
        Inst.SaveAll();
    }
    /// <summary>
    /// Increments level_index and reports the matching achievement as complete at indices 4, 9 and
    /// every fifth one up to 49, then at 59 to 99 every ten. Each of these also grants spirit, from
    /// 100 up to 10000. Example: going from 3 to 4 reports ACHIEVEMENT_ID_01 and grants 100 spirit,
    /// while 5 to 6 grants nothing.
    /// </summary>
    public void LevelUp()
    {
        _cur_selected_hero.level_index++;

        switch (_cur_selected_hero.level_index)
        {
            case 4:
                {
                    // The null callback means the outcome of the report is ignored.
                    Social.ReportProgress("ACHIEVEMENT_ID_01", 100.0, null);
                    reward_spirit(100);
                }                
                break;
            case 9:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_02", 100.0, null);
                    reward_spirit(200);
                }
                break;
            case 14:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_03", 100.0, null);
                    reward_spirit(300);
                }
                break;
            case 19:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_04", 100.0, null);
                    reward_spirit(400);
                }
                break;
            case 24:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_05", 100.0, null);
                    reward_spirit(500);
                }
                break;
            case 29:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_06", 100.0, null);
                    reward_spirit(600);
                }
                break;
            case 34:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_07", 100.0, null);
                    reward_spirit(700);
                }
                break;
            case 39:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_08", 100.0, null);
                    reward_spirit(800);
                }
                break;
            case 44:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_09", 100.0, null);
                    reward_spirit(900);
                }
                break;
            case 49:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0, null);
                    reward_spirit(1000);
                }
                break;
            case 59:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0, null);
                    reward_spirit(1500);
                }
                break;
            case 69:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0, null);
                    reward_spirit(2000);
                }
                break;
            case 79:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0, null);
                    reward_spirit(3000);
                }
                break;
            case 89:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0, null);
                    reward_spirit(5000);
                }
                break;
            case 99:
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0, null);
                    reward_spirit(10000);
                }
                break;
        }
       
        // exp is reset after any reward and its SaveAll, so hero data is saved once more here
        // after the reset.
        _cur_selected_hero.exp = 0;
        SaveHeroStats();
    }

    /// <summary>
    /// Increments the clear counter for BOSS_STAGE_NUM 1 to 6 on the current hero. Any other value
    /// changes nothing, and nothing is saved here.
    /// </summary>
    public void BossStageClear()
    {
        if(StaticClass_InGame.BOSS_STAGE_NUM == 1)
        {
            _cur_selected_hero.stage_boss_1_clear_count++;
        }
        if(StaticClass_InGame.BOSS_STAGE_NUM == 2)
        {

            _cur_selected_hero.stage_boss_2_clear_count++;
        }
        if(StaticClass_InGame.BOSS_STAGE_NUM == 3)
        {

            _cur_selected_hero.stage_boss_3_clear_count++;
        }
        if(StaticClass_InGame.BOSS_STAGE_NUM == 4)
        {

            _cur_selected_hero.stage_boss_4_clear_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
        {

            _cur_selected_hero.stage_boss_5_clear_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
        {

            _cur_selected_hero.stage_boss_6_clear_count++;
        }
    }
    /// <summary>
    /// Reads the counter that matches BOSS_STAGE_NUM. Anything outside 1 to 6 returns 0, the same
    /// as a boss never cleared.
    /// </summary>
    public int GetBossClearCount()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
        {
            return _cur_selected_hero.stage_boss_1_clear_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
        {

            return _cur_selected_hero.stage_boss_2_clear_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
        {

            return _cur_selected_hero.stage_boss_3_clear_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
        {

            return _cur_selected_hero.stage_boss_4_clear_count;
        }
        if(StaticClass_InGame.BOSS_STAGE_NUM == 5)
        {
            return _cur_selected_hero.stage_boss_5_clear_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
        {
            return _cur_selected_hero.stage_boss_6_clear_count;
        }
        return 0;
    }
    /// <summary>
    /// Challenge counterpart of BossStageClear, with the same range of 1 to 6 and no save.
    /// </summary>
    public void BossStageChallenge()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
        {
            _cur_selected_hero.stage_boss_1_challenge_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
        {

            _cur_selected_hero.stage_boss_2_challenge_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
        {

            _cur_selected_hero.stage_boss_3_challenge_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
        {

            _cur_selected_hero.stage_boss_4_challenge_count++;
        }
        if(StaticClass_InGame.BOSS_STAGE_NUM == 5)
        {

            _cur_selected_hero.stage_boss_5_challenge_count++;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
        {

            _cur_selected_hero.stage_boss_6_challenge_count++;
        }
    }
    /// <summary>
    /// Returns 0 for a BOSS_STAGE_NUM outside 1 to 6.
    /// </summary>
    public int GetBossChallengeCount()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
        {
            return _cur_selected_hero.stage_boss_1_challenge_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
        {

            return _cur_selected_hero.stage_boss_2_challenge_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
        {

            return _cur_selected_hero.stage_boss_3_challenge_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
        {

            return _cur_selected_hero.stage_boss_4_challenge_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
        {

            return _cur_selected_hero.stage_boss_5_challenge_count;
        }
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
        {
            return _cur_selected_hero.stage_boss_6_challenge_count;
        }
        return 0;
    }

    /// <summary>
    /// Covers only the eight bag items. Crowns, spirit, hearts, pets and any other type return 0
    /// here.
    /// </summary>
    public int GetInvenItemCount(ITEM_TYPE item_type)
    {
        if(item_type == ITEM_TYPE.ELEMENTAL_FIRE)
        {
            return _user_stat.fire_elemental;
        }
        else if(item_type == ITEM_TYPE.ELEMENTAL_WIND)
        {
            return _user_stat.wind_elemental;
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_EARTH)
        {
            return _user_stat.earth_elemental;
        }
        else if (item_type == ITEM_TYPE.ELEMENTAL_WATER)
        {
            return _user_stat.water_elemental;
        }
        else if(item_type == ITEM_TYPE.CONSUME_SPIRIT)
        {
            return _user_stat.consume_spirit;
        }
        else if (item_type == ITEM_TYPE.CONSUME_EXP)
        {
            return _user_stat.consume_exp;
        }
        else if (item_type == ITEM_TYPE.CONSUME_GRINDER)
        {
            return _user_stat.consume_grinder;
        }
        else if(item_type == ITEM_TYPE.CONSUME_REFINE_KIT)
        {
            return _user_stat.consume_refine_kit;
        }

        return 0;
    }

    // day of week를 저장
    // day : 시스템 시간의 날짜, week : 시스템 시간의 요일
    public void SaveDayOfWeek(int day, int week, System.DayOfWeek now_day_of_week)
    {
        // Kept in memory only until a game stat save, and the weekday is stored as its enum name,
        // so DayOfWeek.Monday becomes Monday.
        _game_stat.saved_day = day;
        _game_stat.saved_week = week;
        _game_stat.saved_day_of_week = now_day_of_week.ToString();
    }
}
