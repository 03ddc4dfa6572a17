// STAND: 제자리 대기. 영웅이 멀어지거나 다음 공격이 가능해지면 MOVE 로
public class MonsterStateStand : MonsterStateBase
{
	public override void Process()
	{
		base.Process();
		Hero hero = Target();
		if (hero == null)
		{
			return;
		}
		if (TargetDistance(hero) > _element.attack_range ||
			(UnityEngine.Time.time >= _monster.Next_Attack_Time && false == _monster.IsStatusEffect(STATUS_EFFECT_PROPERTY.DISARM)))
		{
			_monster.ChangeState(MONSTER_STATE.MOVE);
		}
	}
}
