/*
 * Runs the PvP flow end to end against a game server that each test instance starts for itself.
 * The server's port reaches the client through two environment variables, which Dispose clears
 * again after stopping the server. Tests drive the client with Play clicks and read screen text,
 * and until polls until a condition holds. twoPlayers starts the client twice, so player1 and
 * player2 both exist and the second one plays. The facts then check the popup, a won match, a lost
 * match, and the error when no match can be entered.
 */
using System;
using net_common;
using UnityEngine;
using Xunit;

// PvP: the lobby's popup from the server's records, a match against another player's heroes, the result sent back.
public class PvPTests : IDisposable
{
    /// <summary>
    /// The port is read back from _server.Port, not taken from the 0 passed to Start.
    /// </summary>
    readonly GameServerHost _server = GameServerHost.Start(0);

    public PvPTests()
    {
        // xUnit builds a new instance for each fact, so this constructor sets the variables before
        // that test's Play.Start, and the client sees this instance's server. The PvP address is
        // the loopback host with the same port.
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", _server.Port.ToString());
        Environment.SetEnvironmentVariable("PVP_SERVER_ADDR", "127.0.0.1:" + _server.Port);
    }

    public void Dispose()
    {
        _server.Stop();
        // Setting a variable to null removes it from the process environment.
        Environment.SetEnvironmentVariable("PVP_SERVER_ADDR", null);
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
    }

    /// <summary>
    /// Checks condition up to 200 times. Each round advances game time by 0.1 s and sleeps 10 ms of
    /// real time. The last check asserts with the current screen text as its message, so a timeout
    /// shows what was on screen.
    /// </summary>
    static void until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); ++i)
        {
            Play.Wait(0.1f);
            System.Threading.Thread.Sleep(10);
        }
        Assert.True(condition(), Play.Screen());
    }

    static void openPvP()
    {
        Play.Click("btn_pvp");
        // Returns only once the ' Win / ' record text is on screen, so callers can read the popup
        // at once.
        until(() => Play.Screen().Contains(" Win / "));
    }

    // Two players log in; the second one opens the PvP popup.
    static void twoPlayers()
    {
        Play.Start();
        // A non-negative user_index marks a finished login. Starting again then logs in the second
        // player.
        until(() => StaticClass.IS_GAME_SERVER_CONNECTED && SavedData.Inst._user_stat.user_index >= 0);
        Play.Start();
        until(() => StaticClass.IS_GAME_SERVER_CONNECTED && SavedData.Inst._user_stat.user_index >= 0);
        openPvP();
    }

    [Fact]
    public void The_popup_ranks_both_players_and_shows_the_entries_left()
    {
        twoPlayers();
        string screen = Play.Screen();
        Assert.Contains("player1", screen);
        Assert.Contains("player2", screen);
        // Entries start at 10 of 10, and starting a match takes one, as the next test checks with
        // a count of 9.
        Assert.Contains("10/10", screen);
        Assert.Contains("0 Win / 0 Lose", screen);
    }

    [Fact]
    public void A_match_is_fought_against_the_other_players_hero_and_a_win_is_counted()
    {
        twoPlayers();
        SavedData.Inst._user_stat.pet_1_level = 51; // the opponent's cat stays at level 1
        Play.Click("btn_pvp_start");
        // HeroPVP is set once the opponent is loaded. The HUD then names player1 as the job, so
        // the first player's hero is the enemy.
        until(() => MainGame.Inst.HeroPVP != null);
        Assert.Contains("Job: player1", Play.Screen());
        Assert.Equal(9, PvPCountManager.Inst.GetCount());

        Hero enemy = MainGame.Inst.HeroPVP;
        ST_Hero_Info info = StaticClass_InGame.PVP_FIGHTER_INFO;
        // The expected attack is the base stat plus the equipment stat for the enemy's hero type
        // and PVP_FIGHTER_INFO. It is scaled by 1.05 and compared to three decimal places.
        float attack = Calc.GetPVPHeroStatValue(STAT_TYPE.ATTACK, enemy.Hero_type, info) + Calc.GetPVPHeroEquipStatValue(STAT_TYPE.ATTACK, enemy.Hero_type, info);
        Assert.Equal(attack * 1.05f, enemy.GetFloatStat(STAT_TYPE.ATTACK), 3);
        while (enemy._cur_hp > 0) enemy.OnDamaged(MainGame.Inst.HeroMain);
        // Hits from the main hero drain the enemy to 0 HP, which brings up the result popup with
        // btn_ok. Its label reads 0 over the enemy's full _hp.
        until(() => Play.Screen().Contains("btn_ok"));
        Assert.Contains("Label: 0/" + enemy._hp, Play.Screen());
        Play.Click("btn_ok");
        until(() => MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
        // After the return to the main menu the test waits a second, then polls for the updated
        // record, since the result goes back through the server.
        Play.Wait(1f);
        openPvP();
        until(() => Play.Screen().Contains("1 Win / 0 Lose"));
        Assert.Contains("20", Play.Label("Point").text);
        Assert.Equal(1, SavedData.Inst._game_stat.mission_3_cur_count);
    }

    [Fact]
    public void A_lost_match_counts_a_loss_and_ranks_the_winner_first()
    {
        twoPlayers();
        Play.Click("btn_pvp_start");
        until(() => MainGame.Inst.HeroPVP != null);
        Hero me = MainGame.Inst.HeroMain;
        while (me._cur_hp > 0) me.OnDamaged(MainGame.Inst.HeroPVP);
        until(() => Play.Screen().Contains("btn_ok"));
        GameHost.Key(KeyCode.Escape); // the back key reports the loss as btn_ok does
        until(() => MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
        Play.Wait(1f);
        openPvP();
        until(() => Play.Screen().Contains("0 Win / 1 Lose"));
        // The loss leaves points at 0, and player1, the winner, is listed above player2.
        Assert.Equal("0", Play.Label("Point").text);
        string screen = Play.Screen();
        Assert.True(screen.IndexOf("lb_id: player1") < screen.IndexOf("lb_id: player2"), screen);
    }

    [Fact]
    public void Entering_with_no_other_player_or_no_server_shows_the_error()
    {
        // Only one player exists here, so entering finds no opponent, the error shows, and the
        // state stays at the main menu.
        Play.Start();
        until(() => StaticClass.IS_GAME_SERVER_CONNECTED);
        openPvP();
        Play.Click("btn_pvp_start");
        until(() => Play.Screen().Contains(HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error)));
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));

        // With the server stopped and 3 s of game time passed, a click on btn_pvp must bring up
        // the same error.
        _server.Stop();
        Play.Wait(3f);
        Play.Click("btn_pvp");
        until(() => Play.Screen().Contains(HelperClass.GetText(ENUM_TEXT.id_text_pvp_enter_error)));
    }
}
