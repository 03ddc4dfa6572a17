// HIT: 경직. 피격 모션을 효과가 끝날 때(OnStatusEffectExit)까지 반복
public class MonsterStateHit : MonsterStateBase
{
	public override void Process()
	{
		base.Process();
		if (IsAniEnd())
		{
			_elapsed = 0f;
			_animation.Play(_monster.GetAniName(_animation_type));
		}
	}
}
