// 기절: 받는 쪽이 행동하지 못한다 (몬스터는 STUN 상태)
public class StatusEffectStun : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.STUN; } }
    protected override float Duration { get { return _property.stun_time; } }
    protected override string Fx_Name { get { return "stun_large"; } }
}
