/*
 * Base for one monster state: Init binds it to a monster's objects and table row, Enter restarts
 * its clock, and Process advances that clock at the current animation speed. Subclasses time hits
 * and state ends against the clip length. Init must run before Enter, because the speed update
 * reads the monster.
 */
using UnityEngine;

// 몬스터의 한 상태 (상태마다 몬스터별 인스턴스가 있다)
public abstract class MonsterStateBase
{
	protected MONSTER_ANIMATION_TYPE _animation_type;
	protected MonsterBase _monster;
	protected Transform _tm;
	protected Animation _animation;
	protected Scriptable_Monster_Element _element;
	protected float _speed_ratio = 1f;
	// Enter 이후 애니메이션 속도가 반영된 경과 시간
	protected float _elapsed;

	public MONSTER_ANIMATION_TYPE Animation_Type { get { return _animation_type; } }

	public void SetEnum(MONSTER_STATE monster_state, MONSTER_ANIMATION_TYPE default_animation_type)
	{
		_animation_type = default_animation_type;
	}

	public void Init(GameObject go, string obj_id)
	{
		_monster = go.GetComponent<MonsterBase>();
		_tm = go.transform;
		_animation = go.GetComponentInChildren<Animation>(true);
		_element = (MainGame.Inst.GetScriptableObject("monster") as Scriptable_Monster).GetElement(obj_id);
	}

	public virtual void Enter()
	{
		_elapsed = 0f;
		applySpeed();
	}

	public virtual void Exit()
	{
	}

	public virtual void Process()
	{
		// Scaling by the speed ratio keeps this in clip time: at ratio 0.5, a 1 s clip counts as
		// ended after 2 s of real time.
		_elapsed += Time.deltaTime * _speed_ratio;
	}

	public virtual void SetPos(Vector3 pos)
	{
		_tm.position = pos;
	}

	public void ApplyAnimationSpeedByRatio(float ratio)
	{
		_speed_ratio = ratio;
		applySpeed();
	}

	public void ApplyDefaultAnimationSpeed()
	{
		ApplyAnimationSpeedByRatio(1f);
	}

	public virtual void OnScriptDisable()
	{
	}

	protected float AniLength()
	{
		return _monster.GetAniLength(_animation_type);
	}

	protected bool IsAniEnd()
	{
		return _elapsed >= AniLength();
	}

	protected Hero Target()
	{
		Hero hero = MainGame.Inst.HeroMain;
		// A dead hero counts as no target, which sends MOVE to STAND and keeps STAND waiting.
		return hero != null && hero.GetHeroState() != HERO_STATE.DIE ? hero : null;
	}

	protected float TargetDistance(Hero hero)
	{
		return Mathf.Abs(hero.TransformRef.position.x - _tm.position.x);
	}

	void applySpeed()
	{
		// Sets the playback speed of this state's clip; nothing happens without an Animation
		// component or a clip name.
		string ani_name = _monster != null ? _monster.GetAniName(_animation_type) : null;
		if (_animation != null && false == string.IsNullOrEmpty(ani_name))
		{
			_animation[ani_name].speed = _speed_ratio;
		}
	}
}
