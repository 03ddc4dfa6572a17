/*
 * Pushes a hit monster away from the hero at a fixed speed while its hit clip plays, then returns
 * it to MOVE. A HOLD effect keeps it in place.
 */
using UnityEngine;

// DAMAGED_BACK: 영웅 반대쪽으로 밀려나며 피격 모션, 끝나면 MOVE 로
public class MonsterStateDamagedBack : MonsterStateBase
{
	const float PUSH_SPEED = 3f;

	public override void Process()
	{
		base.Process();
		Hero hero = MainGame.Inst.HeroMain;
		if (hero != null && false == _monster.IsStatusEffect(STATUS_EFFECT_PROPERTY.HOLD))
		{
			float dir = Mathf.Sign(_tm.position.x - hero.TransformRef.position.x);
			_tm.position += new Vector3(dir * PUSH_SPEED * Time.deltaTime, 0f, 0f);
		}
		if (IsAniEnd())
		{
			_monster.ChangeState(MONSTER_STATE.MOVE);
		}
	}
}
