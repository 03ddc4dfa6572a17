/*
 * Runs the infinity and boss-raid modes, entered from the lobby or by setting the mode directly,
 * and forces deaths with huge damage. It then checks the result popups, the rewards, and what a
 * restart on the same save folder reads back. Static fields such as BOSS_STAGE_NUM and
 * infinite_index are set before entry to choose a stage. Stage.Until advances game time in
 * half-second steps while each condition is polled.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Infinity mode and boss raid: the lobby entries, the runs to their results, and their rules.
public class ModeTests
{
    /// <summary>
    /// Hits again every half second until the state is DIE, so one hit that does not land does not
    /// fail the test; the monster overload works the same way, with the hero as attacker.
    /// </summary>
    static void Kill(Hero h) { Stage.Until(() => { h.OnDamaged(h, 1e9f); return h.GetHeroState() == HERO_STATE.DIE; }, 5f); }
    static void Kill(MonsterBase m) { Stage.Until(() => { m.OnDamaged(MainGame.Inst.HeroMain, 1e9f); return m.IsDead(); }, 5f); }
    static T Get<T>(string parent, string child) { return Play.Find(parent).transform.Find(child).GetComponent<T>(); }
    static string Text(string parent, string child) { return Get<UILabel>(parent, child).text; }
    static PopupKind Top() { return MainGame.Inst._popup_stack.Peek().kind; }
    static List<MonsterBase> Active() { return MonsterManager.Inst.GetActiveMonsters(); }
    static int Index { get { return SavedData.Inst._user_stat.infinite_index; } set { SavedData.Inst._user_stat.infinite_index = value; } }
    /// <summary>
    /// A random folder name, reused by a test's second Play.Start to reload the save.
    /// </summary>
    static string Dir() { return Path.Combine(Path.GetTempPath(), "game_test_" + Path.GetRandomFileName()); }

    [Fact]
    public void The_infinity_entry_runs_stages_until_the_hero_dies_and_saves_its_result()
    {
        string dir = Dir();
        Play.Start(dir);
        int spirit = SavedData.Inst._user_stat.spirit_count;
        // The infinity entry must clear this entry, so its icon slot stays disabled below.
        StaticClass_InGame.CONSUME_ITEM_LIST.Add("item_consume_grinder"); // left from an earlier stage
        Play.Click("btn_infinity");
        Play.Wait(1f);
        // After one second the timer reads "0 : 01", so infinity mode counts up from zero.
        Assert.Equal(("0 : 01", MainGame.Inst.GetSound("SOUND_BM_INFINITY")), (Play.Label("label_timer").text, AudioController.Current_Music));
        Assert.False(Get<UISprite>("consume_item_0", "icon").enabled);
        Play.Click("btn_lobby_auto");
        Stage.Until(() => Index >= 1);
        Kill(MainGame.Inst.HeroMain);
        Stage.Until(() => Stage.Shows("btn_to_lobby"));
        Assert.Equal(PopupKind.Result_infinity, Top());
        int stage = Index, combo = Menu_Game_NumericCombo.max_combo_count;
        int gained = StaticClass_InGame.SPIRIT_COUNT - StaticClass_InGame.START_SPIRIT_COUNT;
        float t = Menu_MainMenu_Infinity.play_time;
        Assert.True(gained > 0 && combo > 0 && t > 5f);
        // The stage label is the index plus 1, and the time is minutes : seconds; for example, t =
        // 75.4 gives "1 : 15". Spirit shows the gain since the run began.
        Assert.Equal(((stage + 1).ToString(), combo.ToString(), string.Format("{0} : {1:00}", (int)t / 60, (int)t % 60), "x " + gained),
            (Text("Text_Box", "Label"), Text("Max_Combo", "Count"), Text("Max_Playtime", "Time"), Text("Spirit", "Label")));
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Assert.Equal((spirit + gained).ToString(), Play.Label("lb_spirit").text);
        Play.Start(dir);
        GameStat stat = SavedData.Inst._game_stat;
        Assert.Equal((stage, combo, t, spirit + gained), (stat.infinity_stage, stat.infinity_combo, stat.infinity_time, SavedData.Inst._user_stat.spirit_count));
    }

    [Fact]
    public void The_boss_entry_plays_boss_stage_1_whose_death_shows_the_result_and_grants_elementals()
    {
        string dir = Dir();
        Play.Start(dir);
        // Set to 4 so the check below shows that the boss entry resets it to 1.
        StaticClass_InGame.BOSS_STAGE_NUM = 4;
        UserStat user = SavedData.Inst._user_stat;
        int fire = user.fire_elemental, wind = user.wind_elemental;
        Play.Click("btn_boss_raid");
        Play.Wait(1f);
        Assert.Equal((1, MainGame.Inst.GetSound("SOUND_BM_RAID")), (StaticClass_InGame.BOSS_STAGE_NUM, AudioController.Current_Music));
        // The raid timer counts down from 180 s, so about a second in it reads "2 : 5" followed by
        // one more digit.
        Assert.StartsWith("2 : 5", Play.Label("label_timer").text);
        MonsterBoss boss = MainGame.Inst.Boss_Monster_Ref;
        Assert.Equal("boss_1", boss.Obj_Id);
        Stage.Until(() => Active().Count == 3, 10f); // and its group's two slimes
        Assert.All(Active(), m => Assert.Contains(m.Obj_Id, HelperClass.GetMonsterNamesToSpawn()));
        Kill(boss);
        Stage.Until(() => Stage.Shows("label_clear_time"));
        Assert.Equal(PopupKind.Result_boss, Top());
        string[] clear = Text("content", "label_clear_time").Split(" : "); // the time taken; the timer counted down from 180 s
        // Clear time plus the seconds left must come to 180 within one second; for example, "0 :
        // 42" with 138 left gives 180.
        Assert.InRange(int.Parse(clear[0]) * 60 + int.Parse(clear[1]) + MainGame.Inst._state_game.GetMenuGame().GetCurrentTimeSecond(), 179f, 181f);
        Assert.Equal(("icon_elemental_fire", "x 3", "icon_elemental_wind", "x 2"), (Get<UISprite>("sprite_reward_element1", "icon").spriteName,
            Text("sprite_reward_element1", "Label"), Get<UISprite>("sprite_reward_element2", "icon").spriteName, Text("sprite_reward_element2", "Label")));
        Assert.Equal((fire + 3, wind + 2), (user.fire_elemental, user.wind_elemental));
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Play.Start(dir);
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        user = SavedData.Inst._user_stat;
        Assert.Equal((1, 1, fire + 3, wind + 2), (hero.stage_boss_1_challenge_count, hero.stage_boss_1_clear_count, user.fire_elemental, user.wind_elemental));
    }

    [Fact]
    public void A_cleared_infinite_stage_advances_the_index_and_the_hundredth_wraps_to_the_first_row()
    {
        Play.Start();
        Index = 99;
        Play.Click("btn_infinity");
        // Up to 60 rounds of half a second, killing every active monster each round, until stage
        // 99 clears and the index steps to 100.
        for (int i = 0; i < 60 && Index == 99; ++i)
        {
            Play.Wait(0.5f);
            foreach (MonsterBase m in Active()) Kill(m);
        }
        Assert.Equal(100, Index);
        Stage.Until(() => Active().Count > 0, 5f);
        Assert.All(Active(), m => Assert.Equal("mon_slime_1", m.Obj_Id)); // stage_0: spawn_1_1
        Assert.False(StaticClass_InGame.IS_GAME_OVER);
        Kill(MainGame.Inst.HeroMain);
        Stage.Until(() => Stage.Shows("btn_to_lobby"));
        // Index 100 displays as 101.
        Assert.Equal("101", Text("Text_Box", "Label"));
    }

    [Fact]
    public void A_raid_counts_challenge_and_clear_for_its_boss_stage_and_the_heros_death_fails_it()
    {
        Play.Start();
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        Play.Click("btn_boss_raid");
        Play.Wait(1f);
        Kill(MainGame.Inst.HeroMain);
        // A hero death in a raid shows the fail popup instead of the boss result.
        Stage.Until(() => Stage.Shows("btn_to_replay"));
        Assert.Equal(PopupKind.Result_fail, Top());
        Assert.Equal((1, 0, 0), (hero.stage_boss_1_challenge_count, hero.stage_boss_1_clear_count, hero.stage_boss_2_challenge_count));
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        // Setting the mode and state directly, instead of using btn_boss_raid, keeps
        // BOSS_STAGE_NUM at 2; the lobby entry would reset it to 1.
        StaticClass_InGame.BOSS_STAGE_NUM = 2;
        MainGame.Inst.Game_Mode = GAME_MODE.BOSS_RAID;
        MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
        Play.Wait(1f);
        Kill(MainGame.Inst.Boss_Monster_Ref);
        Stage.Until(() => Stage.Shows("label_clear_time"));
        // Boss 1's counts are unchanged, and boss 2 gains its clear.
        Assert.Equal((1, 0, 1), (hero.stage_boss_1_challenge_count, hero.stage_boss_1_clear_count, hero.stage_boss_2_clear_count));
    }
}
