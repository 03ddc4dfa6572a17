// 사일런스: 스킬/공격 불가
public class StatusEffectSilence : StatusEffectBase
{
    /// <summary>
    /// Reports DISARM, so the table's disarm fields drive this effect.
    /// </summary>
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.DISARM; } }
    protected override float Duration { get { return _property.disarm_time; } }
}
