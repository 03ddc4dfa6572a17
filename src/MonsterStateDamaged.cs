// DAMAGED: 피격 모션이 끝나면 MOVE 로
public class MonsterStateDamaged : MonsterStateBase
{
	public override void Process()
	{
		base.Process();
		if (IsAniEnd())
		{
			_monster.ChangeState(MONSTER_STATE.MOVE);
		}
	}
}
