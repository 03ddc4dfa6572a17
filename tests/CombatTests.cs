/*
 * Plays stages through the UI to check the hero's attack, skills and status effects against live
 * monsters, and checks the damage formula on bare stat tables. Most tests call Begin, which boots
 * a fresh save, seeds Random, sets the hero's level, gives two of each elemental item, starts a
 * stage and returns the monster nearest the hero. Tests then click buttons, advance game time with
 * Play.Wait or Stage.Until, and read back effect flags, effect children, HP gauges and button
 * labels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using SE = STATUS_EFFECT_PROPERTY;

// Combat in a stage: the hero's attack and skills against the monsters, auto play, the damage formula, status effects.
public class CombatTests
{
    /// <summary>
    /// Bare stat table for the damage formula: a stat never set reads as 0, and SetFloatStat
    /// ignores is_reset_cur. That is why the first GetDamage call below can't be critical:
    /// CRITICAL_PROBABILITY is absent.
    /// </summary>
    class Stats : Dictionary<STAT_TYPE, float>, IStatCommon
    {
        public void SetFloatStat(STAT_TYPE t, float v, bool is_reset_cur = false) { this[t] = v; }
        public float GetFloatStat(STAT_TYPE t) { return TryGetValue(t, out float v) ? v : 0f; }
        public void AddFloatStat(STAT_TYPE t, float v) { this[t] = GetFloatStat(t) + v; }
    }

    // Sends a built row (the effects that no data row uses)
    class Sender : IStatusEffectSender
    {
        public Transform tm;
        public Scriptable_StatusEffect_Property_Element p = new Scriptable_StatusEffect_Property_Element();
        public Transform GetTransform() { return tm; }
        public Scriptable_StatusEffect_Property_Element GetStatusEffectSenderProperty() { return p; }
        /// <summary>
        /// The target must implement IStatusEffectReceiver, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public void Send(object to, STATUS_EFFECT_TRIGGER trigger = STATUS_EFFECT_TRIGGER.HIT) { ((IStatusEffectReceiver)to).ApplyStatusEffect(this, trigger, 0f); }
    }

    /// <summary>
    /// Begin adds two of each, which is why skill labels start at "2"; the auto-play test reads the
    /// counts back in this order.
    /// </summary>
    static readonly ITEM_TYPE[] s_elementals = { ITEM_TYPE.ELEMENTAL_FIRE, ITEM_TYPE.ELEMENTAL_WIND, ITEM_TYPE.ELEMENTAL_EARTH, ITEM_TYPE.ELEMENTAL_WATER };
    static Hero Hero { get { return MainGame.Inst.HeroMain; } }
    /// <summary>
    /// True when the effect flag is set and, if fx is given, the monster also has a child named fx
    /// plus "(Clone)", the name Unity gives instantiated copies.
    /// </summary>
    static bool Has(MonsterBase m, SE p, string fx = null) { return m.IsStatusEffect(p) && (fx == null || m.transform.Find(fx + "(Clone)") != null); }
    static UILabel Count(int skill) { return Play.Find("btn_skill_0" + skill).transform.Find("label").GetComponent<UILabel>(); }

    // The HP gauge under a monster's feet
    static float Gauge(MonsterBase m)
    {
        // Several monsters can share a name, so the head UI is matched by name and by an x within
        // 0.001 of the monster's. A fillAmount below 1 means HP was lost.
        HeadUIObj h = System.Array.Find(MainGame.Inst._ui_root_layer_2.GetComponentsInChildren<HeadUIObj>(), x => x.name == "head_hp_" + m.name && Mathf.Abs(x.transform.position.x - m.TransformRef.position.x) < 1e-3f);
        return h.transform.Find("gauge").GetComponent<UISprite>().fillAmount;
    }

    /// <summary>
    /// The level goes into level_index before the stage starts, so Begin(6, 3) begins with skill 3
    /// still locked.
    /// </summary>
    static MonsterBase Begin(int seed, int level = 0)
    {
        Play.Start();
        Random.InitState(seed);
        SavedData.Inst._cur_selected_hero.level_index = level;
        foreach (ITEM_TYPE t in s_elementals) SavedData.Inst.AddItem(t, 2);
        // false makes Stage.Start click the auto button, which turns auto play off so only the
        // test's clicks act; the auto-play test clicks it once more to turn it back on.
        Stage.Start(false);
        return Stage.Near();
    }

    [Fact]
    public void Attacks_damage_and_kill_a_monster_and_count_the_combo()
    {
        MonsterBase m = Begin(1);
        // GameHost.Click returns false while the attack button is disabled, so the loop waits 0.1
        // s and retries, at most 30 times.
        for (int i = 0; i < 30 && !m.IsDead(); i++) if (!GameHost.Click("btn_attack")) Play.Wait(0.1f);
        Assert.True(m.IsDead());
        Assert.Matches(@"label: \[ff(ffff|0000)\]\d+\[-\]", Play.Screen());
        Assert.True(Menu_Game_NumericCombo.combo_count >= 3);
        Assert.Contains("number: " + Menu_Game_NumericCombo.combo_count, Play.Screen());
        // recycle_pool is private and read by reflection; a combo label returned to it twice would
        // appear as a duplicate entry.
        var pool = (List<GameObject>)typeof(Menu_Game_NumericCombo).GetField("recycle_pool", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .GetValue(Play.Find("combo_back").GetComponent<Menu_Game_NumericCombo>());
        Assert.Equal(pool.Distinct().Count(), pool.Count);
    }

    [Fact]
    public void A_skill_spends_its_elemental_and_stuns_until_it_wears_off()
    {
        MonsterBase m = Begin(2);
        Assert.Equal("2", Count(1).text);
        // With auto skill on, the manual skill buttons are disabled; the second click turns it off
        // before skill 1 is cast.
        Play.Click("btn_lobby_auto_skill");
        Assert.False(Play.Find("btn_skill_01").GetComponent<UIButton>().isEnabled);
        Play.Click("btn_lobby_auto_skill");
        Play.Click("btn_skill_01");
        Play.Wait(0.2f);
        Assert.Equal("1", Count(1).text);
        Assert.True(Gauge(m) < 1f);
        Assert.True(Has(m, SE.STUN, "stun_large"));
        Play.Wait(1.5f);
        Assert.False(m.IsStatusEffect(SE.STUN) || m.transform.Find("stun_large(Clone)"));
        // an effect still on when the stage is left does not come back with its monster from the pool
        Play.Click("btn_skill_02");
        Play.Click("btn_lobby");
        Play.Click("btn_to_lobby");
        Play.Wait(1.5f);
        Stage.Start();
        // This holds only if the pool hands back the very same object, which is what gives the
        // following check on slow its meaning.
        Assert.Contains(m, MonsterManager.Inst.GetActiveMonsters());
        Play.Wait(3f);
        Assert.DoesNotContain(MonsterManager.Inst.GetActiveMonsters(), e => e.IsStatusEffect(SE.SLOW));
    }

    [Fact]
    public void Auto_play_with_auto_skills_clears_the_stage_without_locked_skills()
    {
        Begin(3);
        Play.Click("btn_lobby_auto");
        Play.Click("btn_lobby_auto_skill");
        Stage.Until(() => Stage.Shows("btn_to_next_stage"), 60f);
        Assert.Empty(MonsterManager.Inst.GetActiveMonsters());
        // Fire and wind were spent from 2 to 0 by the unlocked skills. Earth and water stay at 2
        // because no locked skill fired.
        Assert.Equal(new[] { 0, 0, 2, 2 }, System.Array.ConvertAll(s_elementals, SavedData.Inst.GetInvenItemCount));
    }

    [Fact]
    public void Monsters_wound_and_kill_an_idle_hero()
    {
        Begin(4);
        UILabel hp = Play.Find("Panel_Info").transform.Find("back/gauge/Label").GetComponent<UILabel>();
        Stage.Until(() => hp.text != "1000/1000", 10f);
        Assert.True(hp.transform.parent.GetComponent<UISprite>().width < 200);
        Hero._cur_hp = 50f;
        Stage.Until(() => Stage.Shows("btn_to_replay"), 30f);
        Assert.Equal(HERO_STATE.DIE, Hero.GetHeroState());
        Assert.Equal("0/1000", hp.text);
    }

    [Fact]
    public void Damage_is_attack_minus_defence_with_misses_and_criticals()
    {
        Random.InitState(5);
        // Expected results follow the test's name: 100 × 1.2 − 20 = 100 without a critical, and
        // the critical case expects 150, one and a half times that.
        Stats a = new Stats { [STAT_TYPE.ATTACK] = 100f, [STAT_TYPE.ATTACK_PROPERY_RATE] = 1.2f, [STAT_TYPE.ACCURACY] = 1f, [STAT_TYPE.CRITICAL_RATIO] = 2f };
        Stats d = new Stats { [STAT_TYPE.DEFENCE] = 20f, [STAT_TYPE.CRITICAL_DEFENCE_RATIO] = 0.5f };
        bool crit, miss;
        Assert.Equal(100f, Calc.GetDamage(a, d, out crit, out miss));
        Assert.False(crit || miss);
        a[STAT_TYPE.CRITICAL_PROBABILITY] = 1f;
        Assert.Equal(150f, Calc.GetDamage(a, d, out crit, out miss));
        Assert.True(crit);
        // With defence 500 above the 120 attack, the result does not go negative: 2 is expected,
        // with the critical still on.
        d[STAT_TYPE.DEFENCE] = 500f;
        Assert.Equal(2f, Calc.GetDamage(a, d, out crit, out miss));
        // AVOID 1 against ACCURACY 1 gives a miss: damage 0 and no critical, even though
        // CRITICAL_PROBABILITY is still 1.
        d[STAT_TYPE.AVOID] = 1f;
        Assert.Equal(0f, Calc.GetDamage(a, d, out crit, out miss));
        Assert.True(miss && !crit);
    }

    [Fact]
    public void Skills_unlock_by_level_and_their_effects_start_and_end()
    {
        MonsterBase m = Begin(6, 3);
        Hero.SetFloatStat(STAT_TYPE.ATTACK, 10f); // monsters outlive the skills
        // At level_index 3, skill 3 shows its lock. The click below casts nothing, so its count
        // stays at 2.
        Assert.True(Play.Find("btn_skill_03").transform.Find("back/lock").gameObject.activeSelf);
        Play.Click("btn_skill_03");
        Assert.Equal("2", Count(3).text);

        Play.Click("btn_skill_02");
        Play.Wait(0.2f);
        Assert.True(Has(m, SE.SLOW, "fx_dot_slow"));
        Assert.Equal(0.5f, m.GetComponent<Animation>()["walk"].speed);
        Stage.Until(() => !m.IsStatusEffect(SE.SLOW), 5f);
        Assert.Equal(1f, m.GetComponent<Animation>()["walk"].speed);

        SavedData.Inst._cur_selected_hero.level_index = 4;
        Play.Click("btn_skill_03");
        Play.Wait(0.2f);
        float gauge = Gauge(m);
        Assert.True(Has(m, SE.POISON, "fx_bg_mushroom_poison"));
        Play.Wait(3f);
        Assert.False(m.IsStatusEffect(SE.POISON));
        Assert.True(Gauge(m) < gauge);

        Play.Click("btn_skill_04");
        Assert.Equal("2", Count(4).text);
        // Skill 4 stayed locked at level 4, with its count still 2; level 9 unlocks it.
        SavedData.Inst._cur_selected_hero.level_index = 9;
        float x = m.TransformRef.position.x - Hero.TransformRef.position.x;
        Play.Click("btn_skill_04");
        Play.Wait(0.4f);
        Assert.True(m.IsStatusEffect(SE.STIFF));
        Assert.True(Mathf.Abs(m.TransformRef.position.x - Hero.TransformRef.position.x) > Mathf.Abs(x) + 1.5f);
        x = m.TransformRef.position.x;
        Play.Wait(0.6f);
        Assert.False(m.IsStatusEffect(SE.STIFF));
        Assert.NotEqual(x, m.TransformRef.position.x);
    }

    [Fact]
    public void Disarm_hold_attack_power_up_and_range_damage_start_and_end()
    {
        MonsterBase m = Begin(7);
        Sender s = new Sender();
        // A three-second disarm sent on HIT to every active monster, so none of them can hurt the
        // hero meanwhile.
        s.p.disarm = SE.DISARM; s.p.disarm_trigger = STATUS_EFFECT_TRIGGER.HIT; s.p.disarm_time = 3f;
        foreach (MonsterBase each in MonsterManager.Inst.GetActiveMonsters()) s.Send(each);
        Play.Wait(0.8f);
        // HP is sampled 0.8 s in and must not drop through 2.8 s. At 3.1 s the disarm is over, and
        // Until waits for the next hit.
        float hp = Hero._cur_hp;
        Play.Wait(2f);
        Assert.Equal(hp, Hero._cur_hp);
        Play.Wait(0.3f);
        Assert.False(m.IsStatusEffect(SE.DISARM));
        Stage.Until(() => Hero._cur_hp < hp, 5f);

        // Knockback plus a two-second hold: the monster's x must stay put between 0.5 s and 1.5 s,
        // and must differ at 2.5 s, after the hold ends.
        s.p = new Scriptable_StatusEffect_Property_Element { knock_back = SE.KNOCK_BACK, knock_back_trigger = STATUS_EFFECT_TRIGGER.HIT,
            hold = SE.HOLD, hold_trigger = STATUS_EFFECT_TRIGGER.HIT, hold_time = 2f };
        s.Send(m);
        Play.Wait(0.5f);
        float x = m.TransformRef.position.x;
        Play.Wait(1f);
        Assert.Equal(x, m.TransformRef.position.x);
        Play.Wait(1f);
        Assert.False(m.IsStatusEffect(SE.HOLD));
        Assert.NotEqual(x, m.TransformRef.position.x);

        // With the hero as sender, SKILL_START applies a 1 s attack boost of 0.5, so 100 attack
        // reads 150. Range damage also hits m at once within radius 20.
        s.tm = Hero.transform;
        s.p = new Scriptable_StatusEffect_Property_Element { ack_pow = SE.ATTACK_POWER_UP, ack_pow_time = 1f, ack_pow_value = 0.5f,
            range_damage = SE.RANGE_DAMAGE, range_damage_trigger = STATUS_EFFECT_TRIGGER.SKILL_START, range_damage_radius = 20f };
        float attack = Hero.GetFloatStat(STAT_TYPE.ATTACK), gauge = Gauge(m);
        s.Send(Hero, STATUS_EFFECT_TRIGGER.SKILL_START);
        Assert.True(Hero.IsStatusEffect(SE.ATTACK_POWER_UP));
        Assert.Equal(attack * 1.5f, Hero.GetFloatStat(STAT_TYPE.ATTACK));
        Assert.True(Gauge(m) < gauge);
        Play.Wait(1.1f);
        Assert.False(Hero.IsStatusEffect(SE.ATTACK_POWER_UP));
        Assert.Equal(attack, Hero.GetFloatStat(STAT_TYPE.ATTACK));
    }

    [Fact]
    public void The_attack_and_skills_wait_for_the_action_lock_and_their_cool_down()
    {
        Begin(8);
        Play.Click("btn_attack");
        Assert.False(Play.Find("btn_attack").GetComponent<UIButton>().isEnabled);
        // Play.Click only checks that the button is enabled. The cast itself is refused: the hero
        // stays in ATTACK and the count stays at 2.
        Play.Click("btn_skill_01");
        Assert.Equal(HERO_STATE.ATTACK, Hero.GetHeroState());
        Assert.Equal("2", Count(1).text);
        Play.Wait(0.2f);
        Play.Click("btn_skill_05");
        Assert.Equal(HERO_STATE.SKILL, Hero.GetHeroState());
        Play.Wait(0.5f);
        // 0.5 s after its cast, skill 5 is still cooling down: the click does not start it, and
        // the hero is back in IDLE. By 3.3 s it can be cast again.
        Play.Click("btn_skill_05");
        Assert.Equal(HERO_STATE.IDLE, Hero.GetHeroState());
        Play.Wait(2.8f);
        Play.Click("btn_skill_05");
        Assert.Equal(HERO_STATE.SKILL, Hero.GetHeroState());
    }
}
