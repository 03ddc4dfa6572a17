// 공격력 증가 (ack_pow_value 비율만큼 ack_pow_time 동안)
public class StatusEffectAttackPowerUp : StatusEffectBase
{
    float _added;

    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.ATTACK_POWER_UP; } }
    protected override float Duration { get { return _property.ack_pow_time; } }

    public override void Affect(UnityEngine.Transform target_tm, IStatusEffectReceiver receiver, IStatCommon stat_common, Scriptable_StatusEffect_Property_Element property)
    {
        base.Affect(target_tm, receiver, stat_common, property);
        // The bonus is a fraction of the current attack: 200 with ack_pow_value 0.5 adds 100. It
        // is kept so that removal takes back that exact amount.
        _added = stat_common.GetFloatStat(STAT_TYPE.ATTACK) * property.ack_pow_value;
        stat_common.AddFloatStat(STAT_TYPE.ATTACK, _added);
    }

    protected override void DoExit()
    {
        // Reset calls this only while the effect is active, so the bonus is removed once.
        _stat_common.AddFloatStat(STAT_TYPE.ATTACK, -_added);
    }
}
