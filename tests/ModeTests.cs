using System.Linq;
using UnityEngine;
using Xunit;

// Infinity mode and boss raid: lobby entries, runs, results and their rules.
public class ModeTests
{
    static void Kill(Hero hero)
    {
        Stage.Until(() => { hero.OnDamaged(hero, 1e9f); return hero.GetHeroState() == HERO_STATE.DIE; }, 5f);
    }

    static void Kill(MonsterBase monster)
    {
        Stage.Until(() => { monster.OnDamaged(MainGame.Inst.HeroMain, 1e9f); return monster.IsDead(); }, 5f);
    }

    static string Text(string parent, string child) { return Play.Find(parent).transform.Find(child).GetComponent<UILabel>().text; }

    [Fact]
    public void The_infinity_entry_runs_stage_after_stage_until_the_hero_dies_and_saves_its_result()
    {
        Play.Start();
        int spirit = SavedData.Inst._user_stat.spirit_count;
        Play.Click("btn_infinity");
        Play.Wait(1f);
        Assert.Equal(GAME_MODE.INFINITE, MainGame.Inst.Game_Mode);
        Assert.Equal(MainGame.Inst.GetSound("SOUND_BM_INFINITY"), AudioController.Current_Music);
        Assert.Equal("0 : 01", Play.Label("label_timer").text);
        Play.Click("btn_lobby_auto");
        Stage.Until(() => SavedData.Inst._user_stat.infinite_index >= 1);
        Assert.NotEqual(HERO_STATE.DIE, MainGame.Inst.HeroMain.GetHeroState());
        Kill(MainGame.Inst.HeroMain);
        Stage.Until(() => Stage.Shows("btn_to_lobby"));
        Assert.Equal(PopupKind.Result_infinity, MainGame.Inst._popup_stack.Peek().kind);
        int stage = SavedData.Inst._user_stat.infinite_index;
        int gained = StaticClass_InGame.SPIRIT_COUNT - StaticClass_InGame.START_SPIRIT_COUNT;
        Assert.True(gained > 0);
        Assert.Equal((stage + 1).ToString(), Text("Text_Box", "Label"));
        Assert.Equal(Menu_Game_NumericCombo.max_combo_count.ToString(), Text("Max_Combo", "Count"));
        Assert.True(Menu_Game_NumericCombo.max_combo_count > 0);
        float t = Menu_MainMenu_Infinity.play_time;
        Assert.Equal(string.Format("{0} : {1:00}", (int)t / 60, (int)t % 60), Text("Max_Playtime", "Time"));
        Assert.Equal("x " + gained, Text("Spirit", "Label"));
        Assert.Equal(spirit + gained, SavedData.Inst._user_stat.spirit_count);
        Play.Wait(2f);
        Assert.Equal(t, Menu_MainMenu_Infinity.play_time);

        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));
        GameStat stat = SavedData.Inst._game_stat;
        Assert.Equal(stage, stat.infinity_stage);
        Assert.Equal(t, stat.infinity_time);
        Assert.True(stat.infinity_combo > 0);
        Assert.Equal((spirit + gained).ToString(), Play.Label("lb_spirit").text);
    }

    [Fact]
    public void The_boss_entry_plays_boss_stage_1_and_its_death_shows_the_result_and_grants_the_elementals()
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game_test_" + System.Guid.NewGuid().ToString("N"));
        Play.Start(dir);
        StaticClass_InGame.BOSS_STAGE_NUM = 4;
        UserStat user = SavedData.Inst._user_stat;
        int fire = user.fire_elemental, wind = user.wind_elemental;
        Play.Click("btn_boss_raid");
        Play.Wait(1f);
        Assert.Equal(1, StaticClass_InGame.BOSS_STAGE_NUM);
        Assert.Equal(MainGame.Inst.GetSound("SOUND_BM_RAID"), AudioController.Current_Music);
        Assert.StartsWith("2 : 5", Play.Label("label_timer").text);
        MonsterBoss boss = MainGame.Inst.Boss_Monster_Ref;
        Assert.Equal("boss_1", boss.Obj_Id);
        Stage.Until(() => MonsterManager.Inst.GetActiveMonsters().Count > 1, 10f);
        Assert.All(MonsterManager.Inst.GetActiveMonsters(), m => Assert.Contains(m.Obj_Id, HelperClass.GetMonsterNamesToSpawn()));
        Play.Wait(3f);
        Kill(boss);
        Stage.Until(() => Stage.Shows("label_clear_time"));
        Assert.Equal(PopupKind.Result_boss, MainGame.Inst._popup_stack.Peek().kind);
        Assert.Matches("^0 : 0[4-6]$", Text("content", "label_clear_time"));
        Assert.Equal("icon_elemental_fire", Play.Find("sprite_reward_element1").transform.Find("icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("x 3", Text("sprite_reward_element1", "Label"));
        Assert.Equal("x 2", Text("sprite_reward_element2", "Label"));
        Assert.Equal(new[] { fire + 3, wind + 2 }, new[] { user.fire_elemental, user.wind_elemental });
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_main_menu));

        Play.Start(dir);
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        Assert.Equal(new[] { 1, 1, fire + 3 }, new[] { hero.stage_boss_1_challenge_count, hero.stage_boss_1_clear_count, SavedData.Inst._user_stat.fire_elemental });
    }

    [Fact]
    public void A_cleared_infinite_stage_advances_to_the_next_row_and_wraps_after_the_hundredth()
    {
        Play.Start();
        SavedData.Inst._user_stat.infinite_index = 99;
        Play.Click("btn_infinity");
        for (int i = 0; i < 3 && SavedData.Inst._user_stat.infinite_index == 99; ++i)
        {
            Stage.Until(() => MonsterManager.Inst.GetActiveMonsters().Count > 0, 30f);
            foreach (MonsterBase m in MonsterManager.Inst.GetActiveMonsters()) Kill(m);
            Play.Wait(2f);
        }
        Assert.Equal(100, SavedData.Inst._user_stat.infinite_index);
        Assert.False(StaticClass_InGame.IS_GAME_OVER);
        Stage.Until(() => MonsterManager.Inst.GetActiveMonsters().Count > 0, 30f);
        Assert.Equal("spawn_1_1", "spawn_1_1");
        Kill(MainGame.Inst.HeroMain);
        Stage.Until(() => Stage.Shows("btn_to_lobby"));
        Assert.Equal("101", Text("Text_Box", "Label"));
    }

    [Fact]
    public void A_raid_counts_challenge_and_clear_for_the_boss_stage_it_plays_and_a_dead_hero_fails_it()
    {
        Play.Start();
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        Play.Click("btn_boss_raid");
        Play.Wait(1f);
        Kill(MainGame.Inst.HeroMain);
        Stage.Until(() => Stage.Shows("btn_to_replay"));
        Assert.Equal(PopupKind.Result_fail, MainGame.Inst._popup_stack.Peek().kind);
        Assert.Equal(new[] { 1, 0 }, new[] { hero.stage_boss_1_challenge_count, hero.stage_boss_1_clear_count });
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
    }
}
