// 속박: 이동 불가
public class StatusEffectHold : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.HOLD; } }
    /// <summary>
    /// A value of 0 or less ends the hold after 1 s in StatusEffectBase.
    /// </summary>
    protected override float Duration { get { return _property.hold_time; } }
}
