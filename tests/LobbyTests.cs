/*
 * Drives the lobby through its buttons and the back key, then checks labels, saved counters and
 * the popup stack. Each test calls Play.Start first, on a fresh save folder. The only exception is
 * where a test reuses a folder to check what a restart keeps.
 */
using System;
using UnityEngine;
using Xunit;

// Lobby popups, rewarded ads, toasts and dialogs, the back key, missions and achievements.
public class LobbyTests
{
    /// <summary>
    /// Indexed by DayOfWeek, where Sunday is 0, so Sunday reads daily07 and Monday reads daily01.
    /// </summary>
    static readonly ENUM_TEXT[] s_daily =
    {
        ENUM_TEXT.id_text_daily07_desc, ENUM_TEXT.id_text_daily01_desc, ENUM_TEXT.id_text_daily02_desc, ENUM_TEXT.id_text_daily03_desc,
        ENUM_TEXT.id_text_daily04_desc, ENUM_TEXT.id_text_daily05_desc, ENUM_TEXT.id_text_daily06_desc,
    };

    [Fact]
    public void The_event_popup_shows_the_text_of_today_and_of_each_day()
    {
        Play.Start();
        Play.Click("btn_event");
        Assert.Equal(HelperClass.GetText(s_daily[(int)DateTime.Now.DayOfWeek]), Play.Label("event_desc").text);
        for (int day = 1; day <= 7; ++day)
        {
            Play.Click("btn_" + day + "_day");
            // Buttons 1 to 6 map to Monday to Saturday; for day 7, 7 % 7 = 0 wraps to Sunday's
            // text.
            Assert.Equal(HelperClass.GetText(s_daily[day % 7]), Play.Label("event_desc").text);
        }
        Play.Click("btn_close");
        Play.Wait(0.5f);
        Assert.DoesNotContain("event_desc", Play.Screen());
    }

    [Fact]
    public void A_watched_ad_grants_12_hearts_once_through_the_reward_queue()
    {
        Play.Start();
        // 4 hearts plus the ad's 12 give the 16 checked below.
        SavedData.Inst._user_stat.heart = 4;
        Play.Click("btn_stage_start");
        Play.Click("btn_heart_free");
        Assert.Equal(16, SavedData.Inst._user_stat.heart);
        Assert.Equal("16", Play.Label("lb_heart").text);
        Assert.Contains("12", Play.Label("lb_toast").text);
        // The reward leaves the queue at once. The same 16 a second later shows it was not applied
        // twice.
        Assert.Empty(MainGame.reward_queue);
        Play.Wait(1f);
        Assert.Equal(16, SavedData.Inst._user_stat.heart);
        Assert.DoesNotContain("btn_heart_free", Play.Screen());
    }

    [Fact]
    public void A_buy_button_of_the_start_popup_opens_the_shop_on_its_consume_tab()
    {
        Play.Start();
        Play.Click("btn_stage_start");
        Play.Click("btn_buy_1");
        Assert.Contains("btn_tab_consume", Play.Screen());
        // The shop opens on the consume tab, where btn_free_2 is not shown.
        Assert.DoesNotContain("btn_free_2", Play.Screen());
        GameHost.Key(KeyCode.Escape);
        Assert.DoesNotContain("btn_tab_consume", Play.Screen());
        Assert.Contains("btn_normal_stage_start", Play.Screen());
    }

    [Fact]
    public void The_abc_popup_adds_a_challenge_for_a_watched_ad_and_keeps_it_after_a_restart()
    {
        // A named folder lets the second Play.Start reload the same save.
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game_test_abc_" + Guid.NewGuid().ToString("N"));
        Play.Start(dir);
        Play.Click("btn_abc");
        Assert.Equal("0", Play.Label("lb_challenge_count").text);
        Play.Click("btn_challenge_free");
        Assert.Equal("1", Play.Label("lb_challenge_count").text);
        Assert.Equal(string.Format(HelperClass.GetText("id_text_reward_challenge"), 1), Play.Label("lb_toast").text);
        Play.Start(dir);
        Play.Click("btn_abc");
        Assert.Equal("1", Play.Label("lb_challenge_count").text);
    }

    [Fact]
    public void The_back_key_closes_the_open_popup_then_asks_before_quitting()
    {
        Play.Start();
        Play.Click("btn_event");
        GameHost.Key(KeyCode.Escape);
        Assert.DoesNotContain("event_desc", Play.Screen());
        // Closing by back key also pops the popup stack, so the next Escape reaches the quit
        // dialog.
        Assert.Equal(0, MainGame.Inst.GetStackCount());

        GameHost.Key(KeyCode.Escape);
        Play.Click("btn_no");
        // btn_no closes the dialog and keeps the game running; Engine.IsQuit turns true only after
        // btn_yes.
        Assert.False(Engine.IsQuit);
        Assert.DoesNotContain("btn_yes", Play.Screen());
        GameHost.Key(KeyCode.Escape);
        Play.Click("btn_yes");
        Assert.True(Engine.IsQuit);
    }

    [Fact]
    public void A_consumable_used_at_the_start_counts_for_the_mission_and_the_achievement()
    {
        Play.Start();
        SavedData.Inst.AddItem(ITEM_TYPE.CONSUME_EXP, 2);
        SavedData.Inst.AddItem(ITEM_TYPE.CONSUME_GRINDER, 1);
        SavedData.Inst._user_stat.heart = 4;
        Play.Click("btn_stage_start");
        Play.Click("btn_use_0");
        Play.Click("btn_use_1");
        // Selecting slot 1 and then cancelling it leaves only the experience item queued, as
        // CONSUME_ITEM_LIST shows.
        Play.Click("btn_cancel_1");
        Play.Click("btn_heart_free"); // the reward refreshes the popup
        Play.Click("btn_normal_stage_start");
        Play.Wait(1f);
        // consume_exp drops from 2 to 1 because one was used, while the cancelled grinder stays at
        // 1.
        Assert.Equal(1, SavedData.Inst._user_stat.consume_exp);
        Assert.Equal(1, SavedData.Inst._user_stat.consume_grinder);
        Assert.Equal(new[] { "item_consume_exp" }, StaticClass_InGame.CONSUME_ITEM_LIST);
        Assert.Equal(1, SavedData.Inst._game_stat.mission_1_cur_count);
        Assert.Equal(1, SavedData.Inst._game_stat.achievement_1_cur_count);
    }

    [Fact]
    public void A_mission_stops_at_its_total()
    {
        Play.Start();
        // However many of the ten additions exceed mission_2_total_count, the count must stop at
        // that total. Mission 1 stays at 0, since only ELEMENTAL_GET was added.
        for (int i = 0; i < 10; ++i) DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);
        Assert.Equal(SavedData.Inst._game_stat.mission_2_total_count, SavedData.Inst._game_stat.mission_2_cur_count);
        Assert.True(SavedData.Inst._game_stat.is_mission_2_completed);
        Assert.Equal(0, SavedData.Inst._game_stat.mission_1_cur_count);
    }
}
