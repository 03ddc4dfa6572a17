/*
 * Plays stage mode through the Play and Stage helpers: it clicks buttons by name and asserts on
 * screen text, labels, saved data and static in-game state. Most tests start the game, enter a
 * stage, wait for a result popup by its button and return to the main menu. Some set SavedData or
 * StaticClass_InGame fields directly, to reach states that would take long to reach by play. The
 * checks cover heart costs, the HUD, pause through Time.timeScale, star rules, stage and map
 * progress, and the back key on each popup kind.
 */
using UnityEngine;
using Xunit;

// Stage mode: the start popup, narration, the HUD, pause, and the fail and success results.
public class StageTests
{
    [Fact]
    public void A_stage_starts_for_a_heart_with_its_hud_and_pauses_and_resumes()
    {
        Play.Start();
        // One grinder gives the start popup a consume item to toggle. After use, cancel, use, the
        // item ends selected and shows in HUD slot 0.
        SavedData.Inst.AddItem(ITEM_TYPE.CONSUME_GRINDER, 1);
        Play.Click("btn_stage_start");
        // The start popup's Label shows 1 for a fresh save's stage.
        Assert.Equal("1", Play.Label("Label").text);
        Play.Click("btn_use_1");
        Play.Click("btn_cancel_1");
        Play.Click("btn_use_1");
        Play.Click("btn_normal_stage_start");
        Play.Wait(0.5f);
        // Entering costs one heart, so 10 at the lobby becomes 9.
        Assert.Equal(9, SavedData.Inst._user_stat.heart);
        Assert.Contains("narration_label", Play.Screen());
        // The narration is clicked through by its back objects in turn: villein, character,
        // villein.
        Play.Click("villein_back");
        Play.Click("character_back");
        Play.Click("villein_back");
        Play.Wait(1f);
        string hud = Play.Screen();
        Assert.Contains("Lv: Lv.1", hud);
        Assert.Contains("Job: Fighter", hud);
        // A new stage's timer reads 2 : 5 and the value 1000/1000 shows. Skill 3 is locked at
        // level 1 and skill 1 is not.
        Assert.Contains("label_timer: 2 : 5", hud);
        Assert.Contains("1000/1000", hud);
        Assert.True(Play.Find("btn_skill_03").transform.Find("back/lock").gameObject.activeSelf);
        Assert.False(Play.Find("btn_skill_01").transform.Find("back/lock").gameObject.activeSelf);
        Assert.Equal("icon_consume_grinder", Play.Find("consume_item_0").transform.Find("icon").GetComponent<UISprite>().spriteName);
        // The hero's ATTACK_PROPERY_RATE is expected at 1.2 in this stage, compared to three
        // decimals.
        Assert.Equal(1.2f, MainGame.Inst.HeroMain.GetFloatStat(STAT_TYPE.ATTACK_PROPERY_RATE), 3);

        Play.Click("btn_lobby");
        // btn_lobby opens the pause popup and sets timeScale to 0. Two seconds of Play.Wait then
        // leave the timer text as it was, and after btn_to_continue the scale is 1 and the timer
        // moves.
        Assert.Equal(0f, Time.timeScale);
        string timer = Play.Label("label_timer").text;
        Play.Wait(2f);
        Assert.Equal(timer, Play.Label("label_timer").text);
        Play.Click("btn_to_continue");
        Play.Wait(2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(timer, Play.Label("label_timer").text);
        // The back key reopens the pause popup, and btn_to_lobby leaves the stage. timeScale must
        // be 1 again in the menu.
        GameHost.Key(KeyCode.Escape);
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Time_running_out_fails_the_stage_and_replay_costs_a_heart()
    {
        Play.Start();
        Stage.Start(false);
        // HP of 1e9 keeps the hero alive, so the fail result can only come from the timer.
        MainGame.Inst.HeroMain.SetFloatStat(STAT_TYPE.HP, 1e9f, true);
        Stage.Until(() => Stage.Shows("btn_to_replay"));
        Assert.Equal(HelperClass.GetText(ENUM_TEXT.id_text_game_lose), Play.Label("label_main").text);
        Play.Click("btn_to_replay");
        Stage.SkipNarration();
        Play.Wait(0.5f);
        // The replay charges a second heart, leaving 8 of 10, and resets the timer to 2 : 5.
        Assert.Equal(8, SavedData.Inst._user_stat.heart);
        Assert.Contains("label_timer: 2 : 5", Play.Screen());
        Play.Click("btn_lobby");
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
    }

    [Fact]
    public void A_cleared_stage_shows_stars_saves_progress_and_leads_to_the_next_stage()
    {
        Play.Start();
        Stage.Start();
        Stage.Until(() => Stage.Shows("btn_to_next_stage"));
        Assert.Equal(HelperClass.GetText(ENUM_TEXT.id_text_game_win), Play.Label("label_main").text);
        Assert.True(Play.Find("sprite_start1").activeSelf);
        // At least the first star shows, progress moves to index 1, and the selected hero has
        // gained experience.
        Assert.Equal(1, SavedData.Inst._game_stat.current_stage_index_n);
        Assert.True(SavedData.Inst._cur_selected_hero.exp > 0);
        Play.Click("btn_to_next_stage");
        Play.Wait(1f);
        // Each stage entered costs a heart: 10 minus 1 for stage 1 and 1 for stage 2 leaves 8, and
        // the stage name is now stage_2.
        Assert.Equal(8, SavedData.Inst._user_stat.heart);
        Assert.Equal("stage_2", StaticClass_InGame.STAGE_NORMAL);
        Assert.Contains("label_timer", Play.Screen());
        Play.Click("btn_lobby");
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Play.Click("btn_stage_start");
        // Saved index 1 shows as stage 2 in the start popup.
        Assert.Equal("2", Play.Label("Label").text);

        // With no hearts left the start is refused. The game stays in the main menu and a toast
        // shows the heart-lack text.
        SavedData.Inst._user_stat.heart = 0;
        Play.Click("btn_normal_stage_start");
        Play.Wait(1f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
        Assert.Equal(HelperClass.GetText(ENUM_TEXT.id_text_msg_heat_lack), Play.Label("lb_toast").text);
    }

    [Fact]
    public void Progress_past_the_last_row_starts_the_last_rows_stage()
    {
        Play.Start();
        // Index 3 is past the last row, so the popup shows 3 rather than 4 and the stage played is
        // stage_3.
        SavedData.Inst._game_stat.current_stage_index_n = 3;
        Play.Click("btn_stage_start");
        Assert.Equal("3", Play.Label("Label").text);
        Play.Click("btn_normal_stage_start");
        Stage.SkipNarration();
        Play.Wait(1f);
        Assert.Equal("stage_3", StaticClass_InGame.STAGE_NORMAL);
        Assert.Contains("label_timer: 2 : 5", Play.Screen());
    }

    [Fact]
    public void Stars_follow_the_clear_time_and_the_combo()
    {
        Play.Start();
        Stage.Start();
        Stage.Until(() => Stage.Shows("btn_to_next_stage"));
        // The result component sits on the button's parent. SetStar is then called directly with
        // clear times in seconds, after the maxCombo text is set.
        Menu_Game_Result_Sucess result = Play.Find("btn_to_next_stage").transform.parent.GetComponent<Menu_Game_Result_Sucess>();
        result.maxCombo.text = "0";
        // With combo 0, 30 s gives no second star and 120 s does, but without a third. With combo
        // 100, 60 s gives the third star and shows gold.
        result.SetStar(30f);
        Assert.False(Play.Find("sprite_start2").activeSelf);
        result.SetStar(120f);
        Assert.True(Play.Find("sprite_start2").activeSelf);
        Assert.False(Play.Find("sprite_start3").activeSelf);
        result.maxCombo.text = "100";
        result.SetStar(60f);
        Assert.True(Play.Find("sprite_start3").activeSelf);
        Assert.True(Play.Find("gold").activeSelf);
    }

    [Fact]
    public void Clearing_the_last_stage_of_a_map_opens_the_next_map()
    {
        Play.Start();
        GameStat stat = SavedData.Inst._game_stat;
        // All three difficulties start at index 98. For each, clearing in-map stage 98 and then 99
        // is expected to leave the current index at 100 and the matching _m1_stage field at 99.
        stat.current_stage_index_n = stat.current_stage_index_d = stat.current_stage_index_h = 98;
        foreach (int difficulty in new[] { 0, 1, 2 })
        {
            stat.current_difficulty_index = difficulty;
            StaticClass_InGame.STAGE_INDEX_IN_MAP = 98;
            SavedData.Inst.ClearStage();
            StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
            SavedData.Inst.ClearStage();
        }
        Assert.Equal(new[] { 100, 100, 100, 99, 99, 99 }, new[] { stat.current_stage_index_n, stat.current_stage_index_d, stat.current_stage_index_h, stat.n_m1_stage, stat.d_m1_stage, stat.h_m1_stage });

        stat.current_difficulty_index = 0;
        stat.current_stage_index_n = 0;
        Stage.Start();
        Stage.Until(() => Stage.Shows("btn_to_lobby"));
        // These values are set while the result popup is up, so btn_to_lobby works on difficulty
        // 1, map 2 and in-map stage 99. It opens map 3 there and resets that difficulty's stage
        // index to 0.
        SavedData.Inst._game_stat.current_difficulty_index = 1;
        SavedData.Inst._game_stat.current_map_index_d = 2;
        StaticClass_InGame.MAP_INDEX = 2;
        StaticClass_InGame.STAGE_INDEX = 1299;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
        Play.Click("btn_to_lobby");
        Assert.Equal(3, SavedData.Inst._game_stat.current_map_index_d);
        Assert.Equal(0, SavedData.Inst._game_stat.current_stage_index_d);

        Play.Wait(1.5f);
        SavedData.Inst._game_stat.current_difficulty_index = 0;
        Stage.Start();
        Stage.Until(() => Stage.Shows("btn_to_next_stage"));
        // Pressing next with in-map stage 99 and these indices is expected to lead to stage_1 at
        // difficulty index 1, not to a further stage of difficulty 0.
        StaticClass_InGame.STAGE_INDEX = 599;
        StaticClass_InGame.STAGE_INDEX_PLAY = 100;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
        Play.Click("btn_to_next_stage");
        Assert.Equal("stage_1", StaticClass_InGame.STAGE_NORMAL);
        Assert.Equal(1, StaticClass_InGame.DIFFICULTY_INDEX);
    }

    [Fact]
    public void The_back_key_handles_each_in_game_popup_kind()
    {
        Play.Start();
        Play.Click("btn_stage_start");
        Play.Click("btn_normal_stage_start");
        Play.Wait(0.5f);
        string line = Play.Label("narration_label").text;
        GameHost.Key(KeyCode.Escape);
        Play.Wait(1f);
        Assert.Contains("narration_label", Play.Screen());
        // One Escape during the narration leaves it on screen and on top of _popup_stack, and two
        // more close it.
        Assert.Equal(PopupKind.Narration, MainGame.Inst._popup_stack.Peek().kind);
        GameHost.Key(KeyCode.Escape);
        GameHost.Key(KeyCode.Escape);
        Play.Wait(0.5f);
        Assert.DoesNotContain("narration_label", Play.Screen());

        // In play, Escape opens the pause popup with timeScale 0, and a second Escape closes it
        // and restores 1.
        GameHost.Key(KeyCode.Escape);
        Play.Wait(0.3f);
        Assert.Equal(0f, Time.timeScale);
        GameHost.Key(KeyCode.Escape);
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("btn_to_continue", Play.Screen());

        Stage.Until(() => Stage.Shows("btn_to_next_stage"));
        int stage_index = StaticClass_InGame.STAGE_INDEX;
        // Escape on the success popup moves STAGE_INDEX on by one and returns to the main menu.
        GameHost.Key(KeyCode.Escape);
        Play.Wait(1.5f);
        Assert.Equal(stage_index + 1, StaticClass_InGame.STAGE_INDEX);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));

        Stage.Start(false);
        // The hero dealing 1e6 damage to itself ends the stage as a loss. Escape on the fail popup
        // also leads back to the main menu.
        MainGame.Inst.HeroMain.OnDamaged(MainGame.Inst.HeroMain, 1e6f);
        Stage.Until(() => Stage.Shows("btn_to_replay"));
        GameHost.Key(KeyCode.Escape);
        Play.Wait(1.5f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
    }
}
