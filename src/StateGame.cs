/*
 * In-game state. Enter resets the per-round statics, loads the HUD and the heroes, and then either
 * opens a stage narration popup or starts monster spawning. Process adds up play time only while
 * no narration is running and the game is not over. The death callbacks for monsters, the hero and
 * the boss end the round through endGame. endGame sets IS_GAME_OVER at once, so any later callback
 * returns early. After two seconds it loads the result popup asynchronously and hands it to a
 * callback that registers it with addPopup. Every object created here is passed to
 * MainGame.AddIngameObjectToDelete, and Exit stops coroutines and restores timeScale.
 */
using UnityEngine;
using DevelopeCommon;

// 인게임: HUD, 영웅(PvP 에서는 상대 영웅도), 대사, 결과 팝업
public class StateGame : State
{
    Menu_Game _menu_game;
    float _play_time; // 이번 스테이지의 플레이 시간(초)
    /// <summary>
    /// While true, Process stops counting play time. Only SetNarration changes it after Enter.
    /// </summary>
    bool _is_narration;

    public override string GetStateStr()
    {
        return CONSTANT.STATE_GAME;
    }

    public override void Enter()
    {
        MainGame main_game = MainGame.Inst;
        GAME_MODE game_mode = main_game.Game_Mode;

        // These values are statics that outlive a round, so each one must be cleared before the
        // new round starts.
        main_game.Reset_InGame_Start();
        StaticClass_InGame.IS_GAME_OVER = false;
        Menu_Game_NumericCombo.combo_count = 0;
        Menu_Game_NumericCombo.max_combo_count = 0;
        _play_time = 0f;
        _is_narration = false;

        // The HUD goes under UI layer 1 and on the delete list. LinkStateToMenu gives the menu
        // this state for callbacks.
        GameObject hud = AssetBundleInstance.Load("ab_inst_ui", "ui_game", main_game._ui_root_layer_1.transform);
        main_game.AddIngameObjectToDelete(hud);
        _menu_game = hud.AddComponent<Menu_Game>();
        _menu_game.LinkStateToMenu(this);

        // The player's hero is created in every mode. In PvP only, a second hero is built from
        // PVP_FIGHTER_INFO, placed 6 units along x, and stored as both HeroPVP and
        // OpponentHeroMain.
        main_game.HeroMain = createHero(SavedData.Inst._user_stat.selected_hero_type, false);
        if (game_mode == GAME_MODE.PVP)
        {
            Hero opponent = createHero((HERO_TYPE)StaticClass_InGame.PVP_FIGHTER_INFO.hero_type, true);
            opponent.transform.localPosition = new Vector3(6f, 0f, 0f);
            main_game.HeroPVP = opponent;
            main_game.OpponentHeroMain = opponent;
        }

        _menu_game.SetSkillBtns();

        // Narration is tried only in STAGE mode. When NarrationManager.Begin returns true, this
        // method starts no spawning.
        if (game_mode == GAME_MODE.STAGE && NarrationManager.Inst.Begin(StaticClass_InGame.STAGE_NORMAL))
        {
            SetNarration(true);
            // ChangeState 가 Enter 뒤에 팝업 스택을 비우므로 한 프레임 뒤에 넣는다
            StartCoroutine(AssetBundleInstance.Inst.InstantiateGameObjectAsync("ab_inst_ui", "ui_game_narration", (go, bundle, asset) =>
            {
                addPopup(go, PopupKind.Narration);
                go.AddComponent<Menu_Game_Narration>();
            }));
        }
        else if (game_mode != GAME_MODE.PVP)
        {
            MonsterSpawnManager.Inst.Play_Stage(getStageId());
        }
    }

    Hero createHero(HERO_TYPE hero_type, bool is_opponent)
    {
        // FIGHTER uses the pc_m_1_ab model and every other hero type uses pc_f_1_ab. The model is
        // loaded without a parent.
        GameObject go = AssetBundleInstance.Load("ab_inst_pc", hero_type == HERO_TYPE.FIGHTER ? "pc_m_1_ab" : "pc_f_1_ab", null);
        MainGame.Inst.AddIngameObjectToDelete(go);

        // The existing components on the prefab are reused, and added only when missing.
        Character_Parts parts = go.GetComponent<Character_Parts>() ?? go.AddComponent<Character_Parts>();
        Hero hero = go.GetComponent<Hero>() ?? go.AddComponent<Hero>();
        // The opponent's appearance and stats come from the PvP record; the player's come from the
        // saved stat of the selected hero. Init runs after the stats are set.
        if (is_opponent)
        {
            HelperClass.ChangeEnemyHeroAppearence(hero_type, parts);
            HelperClass.SetPVPHeroStat(StaticClass_InGame.PVP_FIGHTER_INFO, hero_type, hero);
        }
        else
        {
            HelperClass.ChangeMyHeroAppearence(hero_type, parts);
            HelperClass.SetHeroStat(SavedData.Inst.GetCurSelectedHeroStat(), hero);
        }
        hero.Init(hero_type, is_opponent);
        return hero;
    }

    string getStageId()
    {
        // INFINITE wraps its index every 100 stages, so an index of 137 gives "stage_37".
        // BOSS_RAID gives "s_boss_N". Any other mode uses STAGE_NORMAL, which the lobby sets.
        switch (MainGame.Inst.Game_Mode)
        {
            case GAME_MODE.INFINITE:
                return string.Format("stage_{0}", SavedData.Inst._user_stat.infinite_index % 100);
            case GAME_MODE.BOSS_RAID:
                return string.Format("s_boss_{0}", StaticClass_InGame.BOSS_STAGE_NUM);
        }
        return StaticClass_InGame.STAGE_NORMAL;
    }

    public override void Exit()
    {
        // Stopping coroutines first keeps a pending result-popup load from finishing after the
        // round has been torn down.
        StopAllCoroutines();
        _menu_game.gameObject.SetActive(false); // 삭제는 프레임 끝이므로 이번 프레임의 Update 를 막는다
        MainGame.Inst.Reset_InGame_Exit();
        // Menu_Game 의 시간 초과 실패 팝업은 삭제 목록에 없다
        foreach (Menu_Game_Result_Fail fail in MainGame.Inst._ui_root_layer_1.GetComponentsInChildren<Menu_Game_Result_Fail>(true))
        {
            Destroy(fail.gameObject);
        }
        _menu_game = null;
        // Time scale is put back to normal no matter what was set during play.
        Time.timeScale = 1f;
    }

    public override void Process()
    {
        // Clear time therefore excludes narration and the two-second delay after the game ends.
        if (_menu_game == null || _is_narration || StaticClass_InGame.IS_GAME_OVER)
        {
            return;
        }

        _play_time += Time.deltaTime;
        if (MainGame.Inst.Game_Mode == GAME_MODE.INFINITE)
        {
            // This static total spans every stage of an infinite run; the lobby's infinity button
            // resets it.
            Menu_MainMenu_Infinity.play_time += Time.deltaTime;
        }
    }

    public Menu_Game GetMenuGame()
    {
        return _menu_game;
    }

    /// <summary>
    /// This method needs _menu_game to be set, so it can only be called after Enter has created the
    /// HUD.
    /// </summary>
    public void SetNarration(bool narration)
    {
        _is_narration = narration;
        _menu_game.SetNarration(narration);

        // 버튼으로 대사를 끝냈으면 스택에 남은 대사 팝업을 뺀다
        if (narration == false && MainGame.Inst.GetStackCount() > 0 && MainGame.Inst._popup_stack.Peek().kind == PopupKind.Narration)
        {
            MainGame.Inst.RemovePopup();
        }
    }

    // 마지막 몬스터가 죽었다
    public void OnAllMonsterDead()
    {
        // Every end-of-round handler checks this flag first, so a round can end only once.
        if (StaticClass_InGame.IS_GAME_OVER)
        {
            return;
        }

        if (MainGame.Inst.Game_Mode == GAME_MODE.INFINITE)
        {
            // In INFINITE mode, clearing a stage increments the index, saves, and spawns the next
            // stage immediately with no result popup. BOSS_RAID and PvP do nothing here; a boss
            // raid ends through OnBossDead.
            SavedData.Inst._user_stat.infinite_index++;
            SavedData.Inst.SaveAll();
            MonsterSpawnManager.Inst.Play_Stage(getStageId());
        }
        else if (MainGame.Inst.Game_Mode == GAME_MODE.STAGE)
        {
            endGame(true, "ui_game_result_sucess", onResultSucess);
        }
    }

    public void OnHeroDead()
    {
        if (StaticClass_InGame.IS_GAME_OVER)
        {
            return;
        }

        if (MainGame.Inst.Game_Mode == GAME_MODE.INFINITE)
        {
            // The spirit reward is what this run gained. For example, if SPIRIT_COUNT is 150 and
            // START_SPIRIT_COUNT is 100, 50 spirit is added.
            endGame(false, "ui_game_result_infinity", (go, bundle, asset) =>
            {
                addPopup(go, PopupKind.Result_infinity);
                SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, StaticClass_InGame.SPIRIT_COUNT - StaticClass_InGame.START_SPIRIT_COUNT);
                go.AddComponent<Menu_Game_Result_Infinity>().Show(true, 0f);
                SavedData.Inst.SaveAll();
            });
        }
        else
        {
            // In every mode except INFINITE, hero death shows the fail popup.
            ShowFail();
        }
    }

    // Menu_Game 의 시간 초과와 같은 패배 처리
    public void ShowFail()
    {
        endGame(false, "ui_game_result_fail", (go, bundle, asset) =>
        {
            addPopup(go, PopupKind.Result_fail);
            Menu_Game_Result_Fail menu = go.AddComponent<Menu_Game_Result_Fail>();
            menu.Show(true, 0f);
            // The free button appears only when hearts are 4 or fewer.
            menu.free_btn.SetActive(SavedData.Inst._user_stat.heart <= 4);
        });
    }

    public void OnBossDead()
    {
        if (StaticClass_InGame.IS_GAME_OVER)
        {
            return;
        }

        // Boss rewards are granted and saved right away, before endGame's two-second delay.
        SavedData.Inst.BossStageClear();
        Scriptable_Stage_Boss sc_stage_boss = MainGame.Inst.GetScriptableObject("stage_boss") as Scriptable_Stage_Boss;
        Scriptable_Boss sc_boss = MainGame.Inst.GetScriptableObject("boss") as Scriptable_Boss;
        // The chain of lookups goes from the stage_boss row for the current stage id, through its
        // boss_res, to the boss row that holds both element rewards.
        Scriptable_Boss_Element boss = sc_boss.GetElement(sc_stage_boss.GetElement(getStageId()).boss_res);
        SavedData.Inst.AddItem(boss.element_reward_type_1, boss.element_reward_count_1);
        SavedData.Inst.AddItem(boss.element_reward_type_2, boss.element_reward_count_2);
        SavedData.Inst.SaveAll();

        endGame(true, "ui_boss_result_sucess", (go, bundle, asset) =>
        {
            addPopup(go, PopupKind.Result_boss);
            Menu_Boss_Result_Sucess menu = go.AddComponent<Menu_Boss_Result_Sucess>();
            menu.Show(true, 0f);
            menu.clearTime.text = getTimeText();
            menu.maxCombo.text = getMaxCombo().ToString();
            menu.elemental1.spriteName = "icon_" + boss.element_reward_type_1.ToString().ToLower();
            menu.count1.text = "x " + boss.element_reward_count_1;
            menu.elemental2.spriteName = "icon_" + boss.element_reward_type_2.ToString().ToLower();
            menu.count2.text = "x " + boss.element_reward_count_2;
        });
    }

    // 승패 글자, 게임 종료, 2초 뒤 결과 팝업
    void endGame(bool is_win, string asset_name, System.Action<GameObject, string, string> on_popup)
    {
        // This is set before the delay, so deaths during those two seconds do not trigger a second
        // result.
        StaticClass_InGame.IS_GAME_OVER = true;
        _menu_game.SetWinOrLoseText(is_win);

        // After 2.0 seconds the callback settles the used elements, hides the combo display, and
        // starts the asynchronous popup load that calls on_popup.
        DelayFunCallScale.Inst.CallBack(2.0f, new DelayParam(), (param) =>
        {
            _menu_game.MinusUsedElemental();
            PlaymakerManager.Inst.ShowNumericCombo(false);
            StartCoroutine(AssetBundleInstance.Inst.InstantiateGameObjectAsync("ab_inst_ui", asset_name, on_popup));
        });
    }

    void addPopup(GameObject go, PopupKind kind)
    {
        // The popup goes under UI layer 1, onto the delete list, and onto MainGame's popup stack.
        go.transform.SetParent(MainGame.Inst._ui_root_layer_1.transform);
        MainGame.Inst.AddIngameObjectToDelete(go);
        MainGame.Inst.AddPopup(kind, go);
    }

    void onResultSucess(GameObject go, string bundle, string asset)
    {
        // The gains are read before the save calls below change anything.
        int spirit = MonsterSpawnManager.Inst.Spirit_Gained;
        int exp = MonsterSpawnManager.Inst.Exp_Gained;

        SavedData.Inst.ClearStage();
        SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, spirit);
        SavedData.Inst.AddExp(exp);
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        Scriptable_Level_Element level = (MainGame.Inst.GetScriptableObject("level") as Scriptable_Level).GetElement(hero.level_index);
        // This allows at most one level-up per clear. A null row, meaning no table entry exists
        // for the current level, skips the level-up.
        if (level != null && hero.exp >= level.need_exp)
        {
            SavedData.Inst.LevelUp();
        }
        SavedData.Inst.SaveAll();
        HelperClass.Refresh_Get_Item(ITEM_TYPE.SPIRIT);

        addPopup(go, PopupKind.Result_sucess);
        Menu_Game_Result_Sucess menu = go.AddComponent<Menu_Game_Result_Sucess>(); // DoAwake 가 MenuExp 를 갱신한다
        menu.Show(true, 0f);
        menu.clearTime.text = getTimeText();
        menu.maxCombo.text = getMaxCombo().ToString();
        menu.lb_getSpirit.text = spirit.ToString();
        menu.getExp.text = exp.ToString();
        menu.free_btn.SetActive(SavedData.Inst._user_stat.heart <= 4);
        Scriptable_Stage sc_stage = MainGame.Inst.GetScriptableObject("stage") as Scriptable_Stage;
        // STAGE_INDEX is zero-based while stage ids start at 1, so +2 names the next stage. For
        // example, index 4 is stage_5 and checks for stage_6.
        menu.Stage_Check(sc_stage.GetElement(string.Format("stage_{0}", StaticClass_InGame.STAGE_INDEX + 2)) != null);
        menu.SetStar(_play_time);
    }

    string getTimeText()
    {
        // For example, 125.7 seconds gives "2 : 05".
        return string.Format("{0} : {1:00}", (int)(_play_time / 60), (int)(_play_time % 60));
    }

    int getMaxCombo()
    {
        // This covers a streak still running at the end that has not yet been folded into
        // max_combo_count.
        return Mathf.Max(Menu_Game_NumericCombo.max_combo_count, Menu_Game_NumericCombo.combo_count);
    }
}
