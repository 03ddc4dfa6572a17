// 경직: stiff_time 동안 피격 모션 (행동 불가)
public class StatusEffectStiff : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.STIFF; } }
    protected override float Duration { get { return _property.stiff_time; } }
}
