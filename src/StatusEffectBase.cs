using UnityEngine;

// 받는 쪽에 걸린 시간제 효과 하나. 시간이 다 되면 receiver.OnStatusEffectExit(Property)
public abstract class StatusEffectBase
{
    protected Transform _target_tm;
    protected IStatusEffectReceiver _receiver;
    protected IStatCommon _stat_common;
    protected Scriptable_StatusEffect_Property_Element _property;
    protected float _time;
    FxMakerController _fx;

    public bool Is_Operation { get; private set; }
    public abstract STATUS_EFFECT_PROPERTY Property { get; }
    protected abstract float Duration { get; }
    protected virtual string Fx_Name { get { return null; } }

    public virtual void Affect(Transform target_tm, IStatusEffectReceiver receiver, IStatCommon stat_common, Scriptable_StatusEffect_Property_Element property)
    {
        _target_tm = target_tm;
        _receiver = receiver;
        _stat_common = stat_common;
        _property = property;
        _time = 0f;
        Is_Operation = true;
        if (Fx_Name != null)
        {
            // 몬스터가 "<fx>(Clone)" 이름의 자식으로 찾는다
            _fx = FxEffectManager.Inst.GetFx(Fx_Name);
            _fx.transform.parent = target_tm;
            _fx.Play(target_tm.position, 0f);
        }
    }

    public virtual void Process()
    {
        if (Is_Operation == false)
            return;
        MonsterBase monster = _receiver as MonsterBase;
        if (monster != null && (monster.IsDead() || monster.IsStatusEffect(Property) == false))
        {
            // 죽은 몬스터는 조용히 끝낸다 (STUN 종료가 MOVE 로 되살리지 않도록).
            // 풀에서 다시 나온 몬스터는 효과 비트가 지워져 있다: 지난 판의 효과도 조용히 끝낸다 (^= 로 비트를 다시 켜지 않도록)
            Reset();
            return;
        }
        _time += Time.deltaTime;
        DoProcess();
        if (_time >= (Duration > 0f ? Duration : 1f) && CanExit())
        {
            Reset();
            _receiver.OnStatusEffectExit(Property);
        }
    }

    // 효과를 되돌리고 끝낸다 (OnStatusEffectExit 없이)
    public virtual void Reset()
    {
        if (Is_Operation)
            DoExit();
        Is_Operation = false;
        if (_fx && _fx.transform.parent == _target_tm)
            _fx.Stop(true);
        _fx = null;
    }

    // false 면 끝나는 것을 미룬다
    protected virtual bool CanExit() { return true; }
    protected virtual void DoProcess() { }
    protected virtual void DoExit() { }

    // 받는 쪽에 피해
    protected void Damage(IStatCommon attacker, float ratio)
    {
        MonsterBase monster = _receiver as MonsterBase;
        if (monster != null)
            monster.OnDamaged(attacker, ratio);
        else if (_receiver is Hero)
            ((Hero)_receiver).OnDamaged(attacker, ratio);
    }
}
