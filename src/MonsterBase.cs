/*
 * Base of pooled monsters. Unity's lifecycle calls and the public calls Init, SetPos,
 * SetInstanceStatus and ChangeState each forward to an abstract Do* hook, while this class keeps
 * stats, HP, status-effect flags and the current state. Update runs its hook only while the
 * instance status is ACTIVE. OnDamaged computes damage, lowers current HP and switches to DEAD or
 * DAMAGED through ChangeState, which ignores later changes once the monster has died.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopeCommon;

// 풀링되는 몬스터의 공통 부분: 스탯, 상태 머신, 피격. 세부 처리는 Do* 훅(MonsterNormal)에서 한다.
public abstract class MonsterBase : MonoBehaviour, IStatCommon
{
	protected GameObject _gameobject;
	protected Transform _transform;
	protected Animation _animation;
	protected IStatCommon i_stat_common_me;

	/// <summary>
	/// _hp is the HP stat as last set. _cur_hp is what damage lowers, and only SetFloatStat with
	/// is_reset_cur refills it.
	/// </summary>
	protected float _hp;
	protected float _cur_hp;
	protected INSTANCE_STATUS _instance_status = INSTANCE_STATUS.INACTIVE;
	protected HERO_STATE _damaged_by_hero_attack_enum = HERO_STATE.NONE;
	protected STATUS_EFFECT_PROPERTY _cur_status_effect_property;

	protected MONSTER_STATE _cur_monster_state_enum;
	protected MonsterStateBase _cur_state;
	protected List<MonsterStateBase> _list_monster_state = new List<MonsterStateBase>();
	protected Dictionary<MONSTER_STATE, MonsterStateBase> _dic_monster_state = new Dictionary<MONSTER_STATE, MonsterStateBase>();
	protected Dictionary<MONSTER_ANIMATION_TYPE, string> _dic_animation_name = new Dictionary<MONSTER_ANIMATION_TYPE, string>();

	protected Transform _head_tm;
	protected Transform _pelvis_tm;
	protected HeadUIObj _head_ui_obj_status;
	protected HeadUIObj _head_ui_obj_hp;
	protected HeadUIObj _head_ui_obj_damaged;

	Dictionary<STAT_TYPE, float> _dic_stat = new Dictionary<STAT_TYPE, float>();

	public string Obj_Id { get; private set; }
	public Transform TargetTm { get; set; }
	public Transform TransformRef { get { return _transform; } }
	public bool Is_Critical_Damaged { get; private set; }
	/// <summary>
	/// Boss-ness here comes from the object's layer, not from the monster table that MonsterManager
	/// uses to pick MonsterBoss.
	/// </summary>
	public bool Is_Boss { get { return _gameobject.layer == LayerMask.NameToLayer("boss"); } }
	// 다음 공격이 가능한 시간 (Time.time)
	public float Next_Attack_Time { get; set; }

	protected abstract void DoInit(string obj_id);
	protected abstract void DoSetInstanceStatus();
	protected abstract void DoSetPos(Vector3 pos);
	protected abstract void DoAwake();
	protected abstract void DoStart();
	protected abstract void DoOnEnable();
	protected abstract void DoUpdate();
	protected abstract void DoChangeState(MONSTER_STATE monster_state);
	protected abstract void DoChangeAni(MONSTER_ANIMATION_TYPE animation_type, bool is_force_play);
	protected abstract void DoDamaged(float damage_value);
	protected abstract void DoOnDisable();

	void Awake()
	{
		_gameobject = gameObject;
		_transform = transform;
		_animation = GetComponentInChildren<Animation>(true);
		i_stat_common_me = this;
		DoAwake();
	}

	void Start()
	{
		DoStart();
	}

	void OnEnable()
	{
		// 풀에서 다시 꺼낼 때: 아직 반납되지 않은 머리 위 UI 를 돌려준다 (DoOnEnable 이 새로 받는다)
		if (_cur_state != null)
		{
			// Runs only once _cur_state is set. It returns leftover head UI, restores animation
			// speeds, and clears effect flags and the attack timer before DoOnEnable.
			foreach (HeadUIObj obj in new HeadUIObj[] { _head_ui_obj_status, _head_ui_obj_hp, _head_ui_obj_damaged })
			{
				if (obj != null)
				{
					obj.Recycle();
				}
			}
			for (int i = 0; i < _list_monster_state.Count; ++i)
			{
				_list_monster_state[i].ApplyDefaultAnimationSpeed();
			}
			_cur_status_effect_property = STATUS_EFFECT_PROPERTY.NONE;
			Next_Attack_Time = 0f;
		}
		DoOnEnable();
	}

	void Update()
	{
		if (_instance_status == INSTANCE_STATUS.ACTIVE)
		{
			DoUpdate();
		}
	}

	void OnDisable()
	{
		DoOnDisable();
	}

	public void Init(string obj_id)
	{
		Obj_Id = obj_id;
		DoInit(obj_id);
	}

	public void SetPos(Vector3 pos)
	{
		DoSetPos(pos);
	}

	public void SetInstanceStatus(INSTANCE_STATUS status)
	{
		_instance_status = status;
		DoSetInstanceStatus();
	}

	public void ChangeState(MONSTER_STATE monster_state)
	{
		// 죽는 중에는 상태이상 종료 등으로 다시 움직이지 않는다
		if (_cur_hp <= 0 && _cur_monster_state_enum == MONSTER_STATE.DEAD && _cur_state != null)
		{
			// Once dead at 0 HP, every later change is ignored, DEAD included, so the death state
			// is entered once.
			return;
		}
		_cur_monster_state_enum = monster_state;
		DoChangeState(monster_state);
		if (_cur_state != null)
		{
			DoChangeAni(_cur_state.Animation_Type, true);
		}
	}

	public bool IsDead()
	{
		// Pooled (inactive) monsters count as dead too; this is how GetActiveMonsters and
		// OnDamaged skip them.
		return _cur_hp <= 0 || _instance_status != INSTANCE_STATUS.ACTIVE;
	}

	public bool IsStatusEffect(STATUS_EFFECT_PROPERTY property)
	{
		// Flag test: true when any bit of property is set among the current effects.
		return (_cur_status_effect_property & property) != 0;
	}

	public string GetAniName(MONSTER_ANIMATION_TYPE animation_type)
	{
		string ani_name;
		return _dic_animation_name.TryGetValue(animation_type, out ani_name) ? ani_name : string.Empty;
	}

	public float GetAniLength(MONSTER_ANIMATION_TYPE animation_type)
	{
		return _animation[GetAniName(animation_type)].length;
	}

	// 영웅(또는 투사체)의 공격: 공격력/방어력, 명중/회피, 치명타로 피해를 정한다
	public void OnDamaged(IStatCommon attacker, float ratio)
	{
		if (IsDead())
		{
			return;
		}
		bool is_critical, is_miss;
		// Rounded after scaling: a base damage of 37 at ratio 0.4 gives 14.8, which becomes 15.
		float damage = Mathf.RoundToInt(Calc.GetDamage(attacker, this, out is_critical, out is_miss) * ratio);
		if (is_miss)
		{
			// A miss changes nothing: no HP loss, no combo and no state change.
			return;
		}
		Is_Critical_Damaged = is_critical;
		_cur_hp -= damage;
		// The combo count rises on every landed hit, before the hook shows the damage.
		PlaymakerManager.Inst.AddComboCount();
		DoDamaged(damage);

		// At 0 HP or below the monster dies. Otherwise only non-boss monsters that are neither
		// stunned nor in hit-stun switch to DAMAGED.
		if (_cur_hp <= 0)
		{
			ChangeState(MONSTER_STATE.DEAD);
		}
		else if (false == Is_Boss && _cur_monster_state_enum != MONSTER_STATE.STUN && _cur_monster_state_enum != MONSTER_STATE.HIT)
		{
			ChangeState(MONSTER_STATE.DAMAGED);
		}
	}

	public void SetFloatStat(STAT_TYPE stat_type, float value, bool is_reset_cur = false)
	{
		// HP is mirrored into _hp, and current HP is refilled only on request. With HP 100 and 40
		// left, AddFloatStat(HP, 50) gives a maximum of 150 and still 40 current.
		_dic_stat[stat_type] = value;
		if (stat_type == STAT_TYPE.HP)
		{
			_hp = value;
			if (is_reset_cur)
			{
				_cur_hp = value;
			}
		}
	}

	public float GetFloatStat(STAT_TYPE stat_type)
	{
		float value;
		// A stat never set reads as 0, so AddFloatStat on it starts from 0.
		return _dic_stat.TryGetValue(stat_type, out value) ? value : 0f;
	}

	public void AddFloatStat(STAT_TYPE stat_type, float value)
	{
		SetFloatStat(stat_type, GetFloatStat(stat_type) + value);
	}
}
