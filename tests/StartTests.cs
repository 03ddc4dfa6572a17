/*
 * Checks start-up: Play.Start brings the scene into the main menu, optionally with a data
 * directory, so a later start can read the save made before. Saved data is checked in the raw
 * playerprefs.json file and again after restarting. A stored version set to 0 makes the next start
 * come up with defaults. The last test drives DelayFunCallScale callbacks with Play.Wait and
 * Time.timeScale.
 */
using System.IO;
using DevelopeCommon;
using UnityEngine;
using Xunit;

// The start: the scene, the login state, the lobby, saved data and the common helpers they rest on.
public class StartTests
{
    [Fact]
    public void The_game_starts_into_the_lobby_with_its_resources_and_modes()
    {
        MainGame main = Play.Start();
        Assert.True(main.IsSameState(main._state_main_menu));
        // A fresh save shows 10 hearts, 100 spirit and 0 crowns.
        Assert.Equal("10", Play.Label("lb_heart").text);
        Assert.Equal("100", Play.Label("lb_spirit").text);
        Assert.Equal("0", Play.Label("lb_crown").text);
        string screen = Play.Screen();
        foreach (string button in new[] { "btn_stage_start", "btn_event", "btn_pvp", "btn_infinity", "btn_boss_raid" })
        {
            Assert.Contains(button, screen);
        }
        Assert.Equal("You Win!", HelperClass.GetText(ENUM_TEXT.id_text_game_win));
        // Commands it cannot parse, an unknown key or a non-numeric wait, are answered with text
        // starting with commands:.
        Assert.StartsWith("commands:", GameHost.Command("key Foo"));
        Assert.StartsWith("commands:", GameHost.Command("wait x"));
    }

    [Fact]
    public void Saved_data_is_encrypted_and_survives_a_restart()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game_test_restart_" + System.Guid.NewGuid().ToString("N"));
        Play.Start(dir);
        SavedData.Inst.AddItem(ITEM_TYPE.CROWN, 7);
        SavedData.Inst._cur_selected_hero.level_index = 2;
        SavedData.Inst.SaveAll();
        // The file must not contain the word crown, so the save is not stored as readable text.
        Assert.DoesNotContain("crown", File.ReadAllText(Path.Combine(dir, "playerprefs.json")));

        // A restart on the same directory reads back the crowns and the selected hero's level into
        // _hero_stat_1, while hero 2 stays at 0.
        Play.Start(dir);
        Assert.Equal(7, SavedData.Inst._user_stat.crown);
        Assert.Equal(2, SavedData.Inst._hero_stat_1.level_index);
        Assert.Equal(0, SavedData.Inst._hero_stat_2.level_index);
        Assert.Equal("7", Play.Label("lb_crown").text);

        // With _saved_data_version at 0, the next start drops the save and loads defaults.
        PlayerPrefs.SetInt("_saved_data_version", 0);
        Play.Start(dir);
        Assert.Equal(0, SavedData.Inst._user_stat.crown);
        Assert.Equal(0, SavedData.Inst._hero_stat_1.level_index);

        Assert.False(new UserStat().Load("00000000000000000000000000000000"));
        // With GAME_DATA_DIR pointed at a new path and the engine reset, GameStat.Load finds no
        // data and returns false.
        System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir + "_empty");
        Engine.Reset();
        Assert.False(new GameStat().Load("12345678901234567890123456789012"));
    }

    [Fact]
    public void Delayed_calls_run_once_on_scaled_time_and_ClearAll_cancels_them()
    {
        Play.Start();
        int first = 0, second = 0, cleared = 0;
        // Both overloads get a 0.5 s delay. At timeScale 0 a full second passes without a call, so
        // the delay runs on scaled time.
        DelayFunCallScale.Inst.CallBack(0.5f, new DelayParam(), p => first++);
        DelayFunCallScale.Inst.CallBack(p => second++, 0.5f);
        Time.timeScale = 0f;
        Play.Wait(1f);
        Assert.Equal(0, first + second);
        Time.timeScale = 1f;
        // At scale 1, neither call has run after 0.4 s and each has run once after 0.6 s. Another
        // second adds nothing, so first + second - 1 is 1.
        Play.Wait(0.4f);
        Assert.Equal(0, first + second);
        Play.Wait(0.2f);
        Assert.Equal(1, first);
        Assert.Equal(1, second);
        Play.Wait(1f);
        Assert.Equal(1, first + second - 1);

        DelayFunCallScale.Inst.CallBack(0.1f, default(DelayParam), p => cleared++);
        // ClearAll drops the pending 0.1 s call before it fires, so cleared stays 0 after 0.5 s.
        DelayFunCallScale.Inst.ClearAll();
        Play.Wait(0.5f);
        Assert.Equal(0, cleared);
    }
}
