/*
 * Deals a hit for each elapsed second, credited to the attacker set by SetSender; while that
 * attacker is null, the ticks are skipped.
 */
using UnityEngine;

// 중독: 1초마다 거는 쪽 공격의 poison_damage% 피해
public class StatusEffectPoison : StatusEffectBase
{
    IStatCommon _attacker;
    int _tick_count;

    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.POISON; } }
    protected override float Duration { get { return _property.poison_time; } }
    protected override string Fx_Name { get { return "fx_bg_mushroom_poison"; } }

    public void SetSender(IStatusEffectSender sender)
    {
        Projectile projectile = sender as Projectile;
        // A projectile credits its Owner; any other sender counts only if it is itself an
        // IStatCommon.
        _attacker = projectile != null ? projectile.Owner : sender as IStatCommon;
    }

    public override void Affect(Transform target_tm, IStatusEffectReceiver receiver, IStatCommon stat_common, Scriptable_StatusEffect_Property_Element property)
    {
        base.Affect(target_tm, receiver, stat_common, property);
        _tick_count = 0;
    }

    protected override void DoProcess()
    {
        // Ticks on whole seconds: the first at _time 1.0, the second at 2.0, and at most one per
        // frame.
        if (_attacker != null && _time >= _tick_count + 1f)
        {
            _tick_count++;
            Damage(_attacker, _property.poison_damage * 0.01f);
        }
    }
}
