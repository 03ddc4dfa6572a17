// DEAD: 죽는 모션이 끝나면 보상을 셈하고 풀로 돌아간다
public class MonsterStateDead : MonsterStateBase
{
	bool _is_done = false;

	public override void Enter()
	{
		base.Enter();
		_is_done = false;
	}

	public override void Process()
	{
		base.Process();
		if (false == _is_done && IsAniEnd())
		{
			_is_done = true;
			MonsterSpawnManager.Inst.OnMonsterDead(_monster);
			MonsterManager.Inst.Recycle(_monster);
		}
	}
}
