/*
 * Drives one fighter that moves only along x. It is either the player's hero, steered by Move_Dir
 * or an auto mode, or a PvP opponent that chases HeroMain on its own. Update first runs every
 * status effect and returns to IDLE once an attack or skill lock ends. It then chooses movement or
 * combat, unless the hero is dead, the game is over, or it is stunned or stiff. Attacks and skills
 * go through lockAction, which turns toward a target and blocks actions briefly. Status effects
 * arrive through the IStatusEffectReceiver methods, which keep a bit mask of active effects.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopeCommon;

// 플레이어 영웅 (PvP 에서는 상대 영웅도). x 축 위에서 움직이고 싸운다
public class Hero : MonoBehaviour, IStatCommon, IStatusEffectSender, IStatusEffectReceiver
{
    /// <summary>
    /// fight closes in to 80% of this reach (2.0) before attacking, so the target is still within
    /// 2.5 when inReach checks it.
    /// </summary>
    const float ATTACK_REACH = 2.5f;
    const float WALK_SPEED = 4f;
    const float ATTACK_LOCK = 0.3f;
    /// <summary>
    /// fight sets _next_skill_time to now plus this after any skill it fires, but only the opponent
    /// branch of Update checks it.
    /// </summary>
    const float OPPONENT_SKILL_TIME = 10f;

    public float _hp;
    public float _cur_hp;

    Dictionary<STAT_TYPE, float> _dic_stat = new Dictionary<STAT_TYPE, float>();
    HERO_STATE _state = HERO_STATE.IDLE;
    Animation _animation;
    bool _is_auto;
    Transform _auto_target_tm;
    float _lock_end_time;
    float _next_skill_time;
    /// <summary>
    /// Facing, either -1 or +1. Skills fire along it, and opponents start facing -1.
    /// </summary>
    float _dir_x = 1f;
    /// <summary>
    /// Scales WALK_SPEED only while SLOW is active. It is set from the sender's slow_value when a
    /// slow effect is applied.
    /// </summary>
    float _slow_value = 1f;
    STATUS_EFFECT_PROPERTY _cur_status_effect_property;
    // 0~6 은 디버프, 7~8 은 자기 스킬이 거는 효과
    StatusEffectBase[] _status_effects = { new StatusEffectKnockback(), new StatusEffectPoison(), new StatusEffectStun(), new StatusEffectStiff(),
        new StatusEffectSilence(), new StatusEffectHold(), new StatusEffectSlow(), new StatusEffectAttackPowerUp(), new StatusEffectRangeDamage() };

    public HERO_TYPE Hero_type { get; private set; }
    public bool Is_Opponent { get; private set; }
    public Transform TransformRef { get { return transform; } }
    public DIR Move_Dir { get; set; }
    // 맞서는 영웅 (PvP 가 아니면 HeroMain 에게는 없다)
    public Hero Enemy { get { return this == MainGame.Inst.HeroMain ? MainGame.Inst.HeroPVP : MainGame.Inst.HeroMain; } }

    public void Init(HERO_TYPE hero_type, bool is_opponent)
    {
        Hero_type = hero_type;
        Is_Opponent = is_opponent;
        _animation = GetComponent<Animation>();
        // Current HP is copied from the maximum here. A maximum set after Init needs is_reset_cur
        // to refill current HP.
        _cur_hp = _hp;
        _dir_x = is_opponent ? -1f : 1f;
        // Going through NONE first means ChangeState won't skip the IDLE request, so the idle
        // animation always plays on Init.
        _state = HERO_STATE.NONE;
        ChangeState(HERO_STATE.IDLE);
    }

    // HP: _hp 최대, _cur_hp 현재 (GetFloatStat(HP) 는 현재 HP)
    public void SetFloatStat(STAT_TYPE stat_type, float value, bool is_reset_cur = false)
    {
        // Other stats are simply replaced. HP changes only the maximum, unless is_reset_cur also
        // refills the current value.
        if (stat_type != STAT_TYPE.HP)
            _dic_stat[stat_type] = value;
        else
        {
            _hp = value;
            if (is_reset_cur)
                _cur_hp = value;
        }
    }

    public float GetFloatStat(STAT_TYPE stat_type)
    {
        float value;
        if (stat_type == STAT_TYPE.HP)
            return _cur_hp;
        // A stat that was never set reads as 0, because TryGetValue leaves the default value.
        _dic_stat.TryGetValue(stat_type, out value);
        return value;
    }

    public void AddFloatStat(STAT_TYPE stat_type, float value)
    {
        if (stat_type != STAT_TYPE.HP)
            _dic_stat[stat_type] = GetFloatStat(stat_type) + value;
        else
        {
            // Raises maximum and current HP together; for example, 80/100 plus 20 gives 100/120.
            _hp += value;
            _cur_hp += value;
        }
    }

    public HERO_STATE GetHeroState()
    {
        return _state;
    }

    public void ChangeState(HERO_STATE hero_state)
    {
        // DIE is final, so no later state change goes through. A repeated IDLE or MOVE is skipped
        // so its looping clip doesn't restart every frame, while ATTACK and SKILL replay on each
        // call.
        if (_state == HERO_STATE.DIE || (_state == hero_state && (hero_state == HERO_STATE.IDLE || hero_state == HERO_STATE.MOVE)))
            return;
        _state = hero_state;
        if (_animation)
            _animation.Play(hero_state.ToString().ToLower());
    }

    public bool IsStatusEffect(STATUS_EFFECT_PROPERTY property)
    {
        // Any overlap counts: asking for STUN | STIFF is true if either one is active.
        return (_cur_status_effect_property & property) != 0;
    }

    public bool IsAttackOutOfControl()
    {
        return Time.time < _lock_end_time;
    }

    public void SetAutoController(bool is_auto)
    {
        _is_auto = is_auto;
        _auto_target_tm = null;
    }

    public void SetAutoTargetTm(Transform target_tm)
    {
        _auto_target_tm = target_tm;
    }

    public bool IsAutoControl()
    {
        return _is_auto;
    }

    void Update()
    {
        foreach (StatusEffectBase effect in _status_effects)
            effect.Process();
        // Once the lock time has passed, ATTACK or SKILL falls back to IDLE. Game over also
        // requests IDLE, though ChangeState leaves DIE in place.
        if (StaticClass_InGame.IS_GAME_OVER || (IsAttackOutOfControl() == false && (_state == HERO_STATE.ATTACK || _state == HERO_STATE.SKILL)))
            ChangeState(HERO_STATE.IDLE);
        if (_state == HERO_STATE.DIE || StaticClass_InGame.IS_GAME_OVER || IsStatusEffect(STATUS_EFFECT_PROPERTY.STUN | STATUS_EFFECT_PROPERTY.STIFF))
            return;

        Menu_Game menu = getMenu();
        if (Is_Opponent)
        {
            // 상대 영웅: HeroMain 에게 다가가 공격하고 가끔 스킬을 쓴다
            Hero enemy = Enemy;
            // A missing or dead HeroMain gives fight a null target, which stops the opponent
            // moving. Skills are allowed once _next_skill_time has passed.
            fight(enemy && enemy._state != HERO_STATE.DIE ? enemy.transform : null, Time.time >= _next_skill_time);
            return;
        }
        if (_is_auto)
        {
            MonsterBase target = _auto_target_tm ? _auto_target_tm.GetComponent<MonsterBase>() : null;
            // The auto target is re-picked when it is missing, inactive or dead. NearestMonster
            // may be null too, which leaves fight without a target.
            if (!target || target.gameObject.activeInHierarchy == false || target.IsDead())
            {
                target = MonsterSpawnManager.Inst.NearestMonster;
                _auto_target_tm = target ? target.TransformRef : null;
            }
            fight(_auto_target_tm, menu && menu.IsAutoSkill());
        }
        else if (Move_Dir == DIR.LEFT || Move_Dir == DIR.RIGHT)
            move(Move_Dir == DIR.LEFT ? -1f : 1f);
        else if (_state == HERO_STATE.MOVE)
            ChangeState(HERO_STATE.IDLE);

        if (menu)
        {
            // 멀리 있는 가장 가까운 몬스터 쪽 화살표
            MonsterBase nearest = MonsterSpawnManager.Inst.NearestMonster;
            float dx = nearest ? nearest.TransformRef.position.x - transform.position.x : 0f;
            // The arrow shows only when the nearest monster is at least 8 units away in x. For
            // example, dx -10 gives LEFT and dx 5 gives NONE.
            menu.ArrowGuide(Mathf.Abs(dx) < 8f ? DIR.NONE : dx < 0f ? DIR.LEFT : DIR.RIGHT);
        }
    }

    void fight(Transform target_tm, bool use_skill)
    {
        if (!target_tm)
        {
            if (_state == HERO_STATE.MOVE)
                ChangeState(HERO_STATE.IDLE);
            return;
        }
        if (IsAttackOutOfControl())
            return;
        float dx = target_tm.position.x - transform.position.x;
        // For example, at dx 3 (beyond 2.0) the hero walks toward the target, and at dx 1.5 it
        // acts.
        if (Mathf.Abs(dx) > ATTACK_REACH * 0.8f)
        {
            move(Mathf.Sign(dx));
            return;
        }
        if (use_skill)
        {
            // Tries skills 1–4 starting at a random one and wrapping around: a start of 2 tries 3,
            // 4, 1, 2. The first skill that fires sets the cooldown; if none does, a plain attack
            // follows.
            int first = Random.Range(0, 4);
            for (int i = 0; i < 4; i++)
            {
                if (skill((first + i) % 4 + 1))
                {
                    _next_skill_time = Time.time + OPPONENT_SKILL_TIME;
                    return;
                }
            }
        }
        OnBtn_Attack();
    }

    void move(float dir_x)
    {
        _dir_x = dir_x;
        // Facing updates even when HOLD blocks the step, so a held hero still turns.
        if (IsStatusEffect(STATUS_EFFECT_PROPERTY.HOLD))
            return;
        float speed = WALK_SPEED * (IsStatusEffect(STATUS_EFFECT_PROPERTY.SLOW) ? _slow_value : 1f);
        transform.position += new Vector3(dir_x * speed * Time.deltaTime, 0f, 0f);
        ChangeState(HERO_STATE.MOVE);
    }

    bool canAct()
    {
        return _state != HERO_STATE.DIE && StaticClass_InGame.IS_GAME_OVER == false && IsAttackOutOfControl() == false
            && IsStatusEffect(STATUS_EFFECT_PROPERTY.STUN | STATUS_EFFECT_PROPERTY.STIFF) == false;
    }

    // 공격/스킬 동작: 가까운 적 쪽을 보고 잠시 조작 불가
    void lockAction(HERO_STATE hero_state)
    {
        Hero enemy = Enemy;
        MonsterBase nearest = Is_Opponent ? null : MonsterSpawnManager.Inst.NearestMonster;
        // The player's hero faces the nearest monster first and falls back to Enemy. The opponent
        // only ever faces Enemy.
        Transform target_tm = nearest ? nearest.TransformRef : enemy ? enemy.transform : null;
        if (target_tm)
            _dir_x = target_tm.position.x < transform.position.x ? -1f : 1f;
        // 상대 영웅은 공격 뒤 1.2초 쉰다 (버튼을 부지런히 누르는 플레이어가 이길 수 있게)
        _lock_end_time = Time.time + (Is_Opponent ? 1.2f : ATTACK_LOCK);
        ChangeState(hero_state);
    }

    bool inReach(Transform target_tm)
    {
        return Mathf.Abs(target_tm.position.x - transform.position.x) <= ATTACK_REACH;
    }

    Menu_Game getMenu()
    {
        // Null for the opponent, and also when no game state exists, so both callers must check
        // it.
        return Is_Opponent || !MainGame.Inst._state_game ? null : MainGame.Inst._state_game.GetMenuGame();
    }

    public void OnBtn_Attack()
    {
        if (canAct() == false)
            return;
        Menu_Game menu = getMenu();
        if (menu)
            menu.Button_Attack_Click();
        lockAction(HERO_STATE.ATTACK);
        AudioController.Play("pc_attack");
        // The combo ratio is floored at 1, so a combo never weakens a hit. Opponents always hit at
        // 1.
        float ratio = Is_Opponent ? 1f : Mathf.Max(1f, Menu_Game_NumericCombo.combo_attack_ratio);
        if (Is_Opponent == false)
        {
            // The loop walks a copied array, so it keeps working if a hit monster leaves the
            // active list during OnDamaged.
            foreach (MonsterBase monster in MonsterManager.Inst.GetActiveMonsters().ToArray())
            {
                if (monster.IsDead() == false && inReach(monster.TransformRef))
                    monster.OnDamaged(this, ratio);
            }
        }
        Hero enemy = Enemy;
        // Enemy is also hit when in reach, which is how attacks land in both directions in PvP.
        if (enemy && inReach(enemy.transform))
            enemy.OnDamaged(this, ratio);
    }

    public void OnBtn_Skill_1() { skill(1); }
    public void OnBtn_Skill_2() { skill(2); }
    public void OnBtn_Skill_3() { skill(3); }
    public void OnBtn_Skill_4() { skill(4); }
    // 액션 스킬 (원소 소모 없음)
    public void OnBtn_Skill_5() { skill(5); }

    // 스킬 버튼이 허락하면(원소, 쿨타임) 원소를 쓰고 스킬의 투사체를 쏜다
    bool skill(int skill_num)
    {
        if (canAct() == false || IsStatusEffect(STATUS_EFFECT_PROPERTY.DISARM))
            return false;
        string skill_id;
        // An opponent's skill id is built from its type and the skill number: a fighter's skill 3
        // gives "id_skill_f_3_1", and any other type uses "a".
        if (Is_Opponent)
            skill_id = string.Format("id_skill_{0}_{1}_1", Hero_type == HERO_TYPE.FIGHTER ? "f" : "a", skill_num);
        else
        {
            // 잠긴 스킬(레벨 부족)은 자동 스킬도 쓰지 않는다
            SKILL_BTN_TYPE skill_btn_type = (SKILL_BTN_TYPE)(skill_num - 1);
            Menu_Game menu = getMenu();
            HeroStat hero_stat = SavedData.Inst.GetCurSelectedHeroStat();
            Scriptable_Skill_lock sc_skill_lock = MainGame.Inst.GetScriptableObject("skill_lock") as Scriptable_Skill_lock;
            // Skill 5 skips the level-lock check. Because of short-circuiting, Button_Skill_Click
            // runs only after every earlier check has passed.
            if (!menu || (skill_num < 5 && sc_skill_lock.GetElement(skill_num).lv > hero_stat.level_index)
                || menu.IsSkillBtnOperation(skill_btn_type) == false || menu.Button_Skill_Click(skill_btn_type) == false)
                return false;
            // skill_num 1–5 picks hero_skill_1 to hero_skill_5 from the saved stat.
            skill_id = new string[] { hero_stat.hero_skill_1, hero_stat.hero_skill_2, hero_stat.hero_skill_3, hero_stat.hero_skill_4, hero_stat.hero_skill_5 }[skill_num - 1];
        }
        Scriptable_HeroSkill sc_hero_skill = MainGame.Inst.GetScriptableObject("hero_skill") as Scriptable_HeroSkill;
        lockAction(HERO_STATE.SKILL);
        AudioController.Play("pc_skill");
        // Fires from the hero's position along _dir_x, which lockAction has just turned toward a
        // target.
        HelperClass.GetStatusEffectProjectile(this, sc_hero_skill.GetElement(skill_id).projectile_id, OBJECT_TYPE.HERO).Fire(transform.position, _dir_x);
        return true;
    }

    // 몬스터나 상대 영웅에게 맞음 (빗나가면 아무것도 없음)
    public void OnDamaged(IStatCommon attacker, float ratio = 1f)
    {
        if (_state == HERO_STATE.DIE || StaticClass_InGame.IS_GAME_OVER)
            return;
        bool is_critical, is_miss;
        // Damage is rounded to a whole number after the ratio is applied: 13.4 × 1.5 = 20.1
        // becomes 20. A miss changes nothing and shows no number.
        float damage = Mathf.RoundToInt(Calc.GetDamage(attacker, this, out is_critical, out is_miss) * ratio);
        if (is_miss)
            return;
        _cur_hp = Mathf.Max(0f, _cur_hp - damage);
        AudioController.Play("pc_damaged");

        HeadUIObj head_ui = HeadUI.Inst.GetAvailable(transform, HeadUI_Type.damage);
        head_ui.HeadUI_Offset = 2f;
        head_ui.SetGaugeActive(false);
        head_ui.SetLabelActive(true);
        head_ui.SetText(string.Format(is_critical ? "[ff0000]{0}[-]" : "[ff9900]{0}[-]", damage), HeadUI_Type.damage);
        head_ui.Fadeout();
        // The damage label starts fading now and is recycled after one second of scaled delay.
        DelayFunCallScale.Inst.CallBack(1f, default(DelayParam), x => head_ui.Recycle());

        if (_cur_hp > 0f)
            return;
        ChangeState(HERO_STATE.DIE);
        // In PvP, either hero's death ends the match through an event: the opponent's death also
        // refreshes its HP bar. Outside PvP, only the player's hero reports its death to the game
        // state.
        if (MainGame.Inst.Game_Mode == GAME_MODE.PVP)
        {
            if (Is_Opponent)
                MainGame.Inst._state_game.GetMenuGame().PvPEnemyHpUpdate();
            Broadcaster.SendEvent(Is_Opponent ? GAME_EVENT.PVP_WIN : GAME_EVENT.PVP_LOSE);
        }
        else if (Is_Opponent == false)
            MainGame.Inst._state_game.OnHeroDead();
    }

    // IStatusEffectSender: 기본 공격에는 상태 효과가 없다
    public Transform GetTransform()
    {
        return transform;
    }

    public Scriptable_StatusEffect_Property_Element GetStatusEffectSenderProperty()
    {
        // Because this is null, ApplyStatusEffect with this hero as the sender returns false.
        return null;
    }

    bool IStatusEffectReceiver.ApplyStatusEffect(IStatusEffectSender i_status_effect_sender, STATUS_EFFECT_TRIGGER trigger, float delay_time)
    {
        Scriptable_StatusEffect_Property_Element p = i_status_effect_sender.GetStatusEffectSenderProperty();
        if (p == null || _state == HERO_STATE.DIE)
            return false;
        bool is_self = i_status_effect_sender.GetTransform() == transform;
        // These are parallel arrays in _status_effects order. Slot 7 takes the call's own trigger,
        // so its trigger test always passes. The range-damage slot stays NONE unless delay_time
        // equals range_damage_delay.
        STATUS_EFFECT_PROPERTY[] flags = { p.knock_back, p.poison, p.stun, p.stiff, p.disarm, p.hold, p.slow, p.ack_pow,
            p.range_damage_delay == delay_time ? p.range_damage : STATUS_EFFECT_PROPERTY.NONE };
        STATUS_EFFECT_TRIGGER[] triggers = { p.knock_back_trigger, p.poison_trigger, p.stun_trigger, p.stiff_trigger, p.disarm_trigger,
            p.hold_trigger, p.slow_trigger, trigger, p.range_damage_trigger };
        for (int i = 0; i < _status_effects.Length; i++)
        {
            StatusEffectBase effect = _status_effects[i];
            // An effect applies only when its flag matches, its trigger matches, and it is not
            // already running. Slots 0–6 accept only other senders, and slots 7–8 accept only this
            // hero itself.
            if (flags[i] != effect.Property || triggers[i] != trigger || effect.Is_Operation || is_self != (i >= 7))
                continue;
            if (effect is StatusEffectPoison)
                ((StatusEffectPoison)effect).SetSender(i_status_effect_sender);
            if (effect is StatusEffectSlow)
                _slow_value = p.slow_value;
            effect.Affect(transform, this, this, p);
            // The bit is set only if Affect left the effect running. OnStatusEffectExit clears it
            // again.
            if (effect.Is_Operation)
                _cur_status_effect_property |= effect.Property;
        }
        return true;
    }

    Transform IStatusEffectReceiver.GetBoneTm(BONE_TYPE bone_type)
    {
        return DevCommon.GetBoneTransform(transform, bone_type);
    }

    Transform IStatusEffectReceiver.GetTm()
    {
        return transform;
    }

    void IStatusEffectReceiver.OnStatusEffectExit(STATUS_EFFECT_PROPERTY status_effect_property)
    {
        // Clears only the bits passed in and leaves any other active effects set.
        _cur_status_effect_property &= ~status_effect_property;
    }
}
