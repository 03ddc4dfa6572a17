/*
 * Walks the monster toward the hero along x and starts an attack once in range and off cooldown,
 * alternating between the two attack states. A dead or missing hero sends it to STAND.
 */
using UnityEngine;

// MOVE: 영웅에게 걸어가고, 사정거리 안이면 ATTACK_1/ATTACK_2 를 번갈아 쓴다
public class MonsterStatePatrol : MonsterStateBase
{
	bool _is_attack_2 = false;

	public override void Process()
	{
		base.Process();
		Hero hero = Target();
		if (hero == null)
		{
			_monster.ChangeState(MONSTER_STATE.STAND);
			return;
		}
		if (TargetDistance(hero) <= _element.attack_range)
		{
			// When within range but on cooldown or disarmed, it waits in STAND rather than walking
			// on.
			if (Time.time < _monster.Next_Attack_Time || _monster.IsStatusEffect(STATUS_EFFECT_PROPERTY.DISARM))
			{
				_monster.ChangeState(MONSTER_STATE.STAND);
				return;
			}
			_monster.Next_Attack_Time = Time.time + _element.attack_delay;
			_monster.ChangeState(_is_attack_2 ? MONSTER_STATE.ATTACK_2 : MONSTER_STATE.ATTACK_1);
			_is_attack_2 = !_is_attack_2;
			return;
		}
		if (_monster.IsStatusEffect(STATUS_EFFECT_PROPERTY.HOLD))
		{
			return;
		}
		float dir = Mathf.Sign(hero.TransformRef.position.x - _tm.position.x);
		// Move speed follows the animation ratio, so a slowed monster walks and animates at the
		// same rate.
		_tm.position += new Vector3(dir * _element.move_speed * _speed_ratio * Time.deltaTime, 0f, 0f);
		// 걷기 반복
		if (IsAniEnd())
		{
			_elapsed = 0f;
			_animation.Play(_monster.GetAniName(_animation_type));
		}
	}
}
