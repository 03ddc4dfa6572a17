// ATTACK_1 / ATTACK_2: 애니메이션 중간에 한 번 영웅을 때리고, 끝나면 MOVE 로
public class MonsterStateAttack : MonsterStateBase
{
	bool _is_hit = false;

	public override void Enter()
	{
		base.Enter();
		_is_hit = false;
	}

	public override void Process()
	{
		base.Process();
		if (false == _is_hit && _elapsed >= AniLength() * 0.5f)
		{
			_is_hit = true;
			Hero hero = Target();
			if (hero != null && TargetDistance(hero) <= _element.attack_range)
			{
				hero.OnDamaged(_monster);
			}
		}
		if (IsAniEnd())
		{
			_monster.ChangeState(MONSTER_STATE.MOVE);
		}
	}
}
