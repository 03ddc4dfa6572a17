// 감속: slow_value 비율로 느려진다
public class StatusEffectSlow : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.SLOW; } }
    protected override float Duration { get { return _property.slow_time; } }
    protected override string Fx_Name { get { return "fx_dot_slow"; } }
}
