// 감속: slow_value 비율로 느려진다
public class StatusEffectSlow : StatusEffectBase
{
    public override STATUS_EFFECT_PROPERTY Property { get { return STATUS_EFFECT_PROPERTY.SLOW; } }
    protected override float Duration { get { return _property.slow_time; } }
    protected override string Fx_Name { get { return "fx_dot_slow"; } }

    // MonsterNormal 은 공격 중에 끝난 감속을 풀지 못하므로 공격이 끝날 때까지 기다린다
    protected override bool CanExit()
    {
        MonsterNormal monster = _receiver as MonsterNormal;
        return monster == null || monster.IsAttackState() == false;
    }
}
