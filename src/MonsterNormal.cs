/*
 * Runs a pooled monster's logic: it loads stats, head UI, animation names and a fixed set of state
 * objects from scriptable data, then runs the current state and every running status effect on
 * each update. Incoming status effects go through a separate check for each effect: property flag,
 * trigger, buff or debuff eligibility, and whether that effect is already running. An effect that
 * passes sets its bit in _cur_status_effect_property and starts. The exit callback clears the bit
 * and restores animation speed or state. A state change exits the old state, looks up the new one
 * by enum, and stops lingering fx on death. An animation change also schedules sounds taken from
 * the boss or monster data. initialize must run before DoSetPos, because it fills the state table
 * and enters MOVE, which sets _cur_state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using DevelopeCommon;

/// <summary>
/// Acts as the monster's state machine through the MonsterBase hooks and as a status-effect target
/// through IStatusEffectReceiver. The receiver members are explicit implementations, so they can
/// only be reached through the interface.
/// </summary>
public class MonsterNormal : MonsterBase, IStatusEffectReceiver
{
	// StatusEffect에서 Effect 처리를 위한 레퍼런스
	GameObject _slow = null;
	/// <summary>
	/// _slow, _poison and _stun are filled by a Transform.Find right after the matching effect is
	/// started. They are read only in DoChangeState on DEAD, where the Unity object bool test skips
	/// any that are still null.
	/// </summary>
	GameObject _poison = null;
	GameObject _stun  = null;

	/// <summary>
	/// When _scriptable_boss_element is non-null, Sound takes the boss branch; otherwise it reads
	/// _scriptable_monster_element, which initialize fills.
	/// </summary>
	protected Scriptable_Monster_Element 	_scriptable_monster_element = null;
	protected Scriptable_Boss_Element 		_scriptable_boss_element = null;

	/// <summary>
	/// Key used both for the monster table lookup in initialize and for each state's Init call.
	/// </summary>
	protected string _obj_id = string.Empty;

	/// <summary>
	/// One state instance exists for each registered enum. Each is created once per component and
	/// registered again by addState on every initialize, so pooled reuse keeps the same objects.
	/// The two attack fields share a type but are separate instances, so each gets its own enum and
	/// clip.
	/// </summary>
	MonsterStatePatrol		_state_patrol 		= new MonsterStatePatrol();
	MonsterStateDead		_state_dead 		= new MonsterStateDead();
	MonsterStateDamagedBack _state_damaged_back = new MonsterStateDamagedBack();
	MonsterStateDamaged 	_state_damaged 		= new MonsterStateDamaged();
	MonsterStateAttack 		_state_attack_1 	= new MonsterStateAttack();
	MonsterStateAttack 		_state_attack_2 	= new MonsterStateAttack();
	MonsterStateStun 		_state_stun 	 	= new MonsterStateStun();
	MonsterStateHit 		_state_hit 	 = new MonsterStateHit();
	MonsterStateStand 		_state_stand = new MonsterStateStand();

	/// <summary>
	/// Filled in DoInit and walked every DoUpdate; only entries whose Is_Operation is true are
	/// processed.
	/// </summary>
	protected List<StatusEffectBase> _list_status_effect = new List<StatusEffectBase>();

	/// <summary>
	/// These effect instances are used both directly by ApplyStatusEffect and through
	/// _list_status_effect, so starting one here is what makes DoUpdate begin processing it.
	/// </summary>
	protected StatusEffectAttackPowerUp _status_effect_damage = new StatusEffectAttackPowerUp();
	protected StatusEffectPoison _status_effect_poison = new StatusEffectPoison();
	protected StatusEffectStun _status_effect_stun = new StatusEffectStun();
	protected StatusEffectStiff _status_effect_stiff = new StatusEffectStiff();
	protected StatusEffectSilence _status_effect_silence = new StatusEffectSilence();
	protected StatusEffectHold _status_effect_hold = new StatusEffectHold();
	protected StatusEffectSlow _status_effect_slow = new StatusEffectSlow();
	protected StatusEffectKnockback _status_effect_knockback = new StatusEffectKnockback();
	protected StatusEffectRangeDamage _status_range_damage = new StatusEffectRangeDamage();

	/// <summary>
	/// A buff is accepted only when the sender's transform is this monster's own transform; any
	/// other sender is refused.
	/// </summary>
	public bool IsBuff_Possible( IStatusEffectSender sender )
	{
		if( sender.GetTransform() == _transform )
			return true;
		return false;
	}

	/// <summary>
	/// Invincibility is checked first, so it blocks every debuff. Otherwise only a self-sent debuff
	/// is refused and any other sender passes.
	/// </summary>
	public bool IsDebuff_Possible( IStatusEffectSender sender )
	{
		if( IsStatusEffect( STATUS_EFFECT_PROPERTY.SELF_INVINCIBILITY ) == true )
			return false;
		if( sender.GetTransform() == _transform )
			return false;
		return true;
	}

	/// <summary>
	/// Returns false when the monster is already at zero hp or below, or when the sender has no
	/// property element. Otherwise it returns true, even if nothing started. Each effect block is
	/// independent, so one property can start several effects in one call. For example, stun set
	/// with a matching stun_trigger plus poison set with a different poison_trigger starts only the
	/// stun. An effect that is already running is not restarted, except the attack power buff,
	/// which is reset.
	/// </summary>
	bool IStatusEffectReceiver.ApplyStatusEffect(IStatusEffectSender i_status_effect_sender, STATUS_EFFECT_TRIGGER trigger, float delay_time)
	{
		if( _cur_hp <= 0 )
			return false;
		Scriptable_StatusEffect_Property_Element sender_status_effect_property = i_status_effect_sender.GetStatusEffectSenderProperty();
		if( sender_status_effect_property == null )
			return false;

		// 넉백
		if( sender_status_effect_property.knock_back == STATUS_EFFECT_PROPERTY.KNOCK_BACK &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.knock_back_trigger == trigger &&
			_status_effect_knockback.Is_Operation == false )
		{
			// The knock-back bit is set before Affect so the property mask already shows it while
			// the effect starts.
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.KNOCK_BACK;
			_status_effect_knockback.Affect( _transform, this, this, sender_status_effect_property );
		}
		// 중독
		if( sender_status_effect_property.poison == STATUS_EFFECT_PROPERTY.POISON &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.poison_trigger == trigger &&
			_status_effect_poison.Is_Operation == false )
		{
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.POISON;
			_status_effect_poison.SetSender(i_status_effect_sender);
			_status_effect_poison.Affect( _transform, this, this, sender_status_effect_property );
			// Keeps the poison fx object found by its clone name under this transform, so
			// DoChangeState can stop it if the monster dies mid-effect.
			_poison = _transform.Find("fx_bg_mushroom_poison(Clone)").gameObject;

		}
		// 스턴
		if( sender_status_effect_property.stun == STATUS_EFFECT_PROPERTY.STUN &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.stun_trigger == trigger &&
			_status_effect_stun.Is_Operation == false )
		{
			// Enters the STUN state before the bit is set and the timer starts; OnStatusEffectExit
			// returns the monster to MOVE when the stun ends.
			ChangeState( MONSTER_STATE.STUN );
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.STUN;
			_status_effect_stun.Affect( _transform, this, this, sender_status_effect_property );
			// The stun fx is found by its clone name so it can be stopped if the monster dies
			// while stunned.
			_stun = base.transform.Find("stun_large(Clone)").gameObject;
		}
		// 경직[피격모션 무한반복].
		if( sender_status_effect_property.stiff == STATUS_EFFECT_PROPERTY.STIFF &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.stiff_trigger == trigger &&
			_status_effect_stiff.Is_Operation == false )
		{
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.STIFF;
			_status_effect_stiff.Affect( _transform, this, this, sender_status_effect_property );
			// Outside DAMAGED_BACK the monster is switched to HIT. In both branches every state's
			// animation speed is scaled by the HIT clip length divided by stiff_time. For example,
			// a 0.5 s clip and a 2 s stiff pass the ratio 0.25.
			if( _cur_monster_state_enum != MONSTER_STATE.DAMAGED_BACK )
			{
				ChangeState( MONSTER_STATE.HIT );
				float ani_length = GetAniLength( MONSTER_ANIMATION_TYPE.HIT );
				setAllAnimationSpeedByRatio( ani_length/sender_status_effect_property.stiff_time );
			}
			else
			{
				float ani_length = GetAniLength( MONSTER_ANIMATION_TYPE.HIT );
				setAllAnimationSpeedByRatio( ani_length/sender_status_effect_property.stiff_time );
			}
		}
		// 사일런스.
		if( sender_status_effect_property.disarm == STATUS_EFFECT_PROPERTY.DISARM &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.disarm_trigger == trigger &&
			_status_effect_silence.Is_Operation == false )
		{
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.DISARM;
			_status_effect_silence.Affect( _transform, this, this, sender_status_effect_property );
		}
		// HOLD.
		if( sender_status_effect_property.hold == STATUS_EFFECT_PROPERTY.HOLD &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.hold_trigger == trigger &&
			_status_effect_hold.Is_Operation == false )
		{
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.HOLD;
			_status_effect_hold.Affect( _transform, this, this, sender_status_effect_property );
		}
		// SLOW.
		if( sender_status_effect_property.slow == STATUS_EFFECT_PROPERTY.SLOW &&
			IsDebuff_Possible( i_status_effect_sender ) == true &&
			sender_status_effect_property.slow_trigger == trigger &&
			_status_effect_slow.Is_Operation == false )
		{
			_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.SLOW;
			// slow_value is passed straight through as the speed ratio for all states. It is
			// undone in OnStatusEffectExit, which restores default speed.
			setAllAnimationSpeedByRatio( sender_status_effect_property.slow_value );
			_status_effect_slow.Affect( _transform, this, this, sender_status_effect_property );
			_slow = _transform.Find("fx_dot_slow(Clone)").gameObject;
		}
		// 버프. ATTACK_POWER_UP.
		if(sender_status_effect_property.ack_pow == STATUS_EFFECT_PROPERTY.ATTACK_POWER_UP &&
			IsBuff_Possible(i_status_effect_sender) == true )
		{
			//	delay_time은 스킬 타입으로부터 계산하므로 적용 대상일 때만 딜레이 시킨다.
			DelayFunCallScale.Inst.CallBack( sender_status_effect_property.damage_delay, default(DelayParam), (delay_param) =>
			{
				// Is_Operation is checked when the delayed callback fires, not when the buff
				// arrived. If two buffs land inside the delay window, the second one finds the
				// first running, resets it and applies it afresh.
				if(_status_effect_damage.Is_Operation == false)
				{
					_cur_status_effect_property |= STATUS_EFFECT_PROPERTY.ATTACK_POWER_UP;
					_status_effect_damage.Affect(_transform, this, this, sender_status_effect_property);
				}
				else
				{
					_status_effect_damage.Reset();
					_status_effect_damage.Affect(_transform, this, this, sender_status_effect_property);
				}
			});
		}

		// Range damage needs the self-sender check, the trigger, and an exact float match between
		// range_damage_delay and the delay_time of this call. It sets no bit and has no
		// Is_Operation test, so every matching call starts it again.
		if( sender_status_effect_property.range_damage == STATUS_EFFECT_PROPERTY.RANGE_DAMAGE &&
			IsBuff_Possible(i_status_effect_sender) == true &&
			sender_status_effect_property.range_damage_trigger == trigger &&
			sender_status_effect_property.range_damage_delay == delay_time)
		{
			_status_range_damage.Affect(_transform, this, this, sender_status_effect_property);
		}
		// Reached whenever the early dead and null checks pass, whatever started above.
		return true;
	}

	Transform IStatusEffectReceiver.GetBoneTm( BONE_TYPE bone_type )
	{
		// Bone lookup is delegated to DevCommon using this monster's root transform.
		return DevCommon.GetBoneTransform(_transform, bone_type);
	}

	Transform IStatusEffectReceiver.GetTm()
	{
		return _transform;
	}


	/// <summary>
	/// Handles one property per call and clears its bit with XOR, which flips the bit. This relies
	/// on ApplyStatusEffect having set that bit earlier. The stun and stiff exits also return the
	/// monster to MOVE, and the stiff exit first restores the default animation speed that was
	/// scaled on entry.
	/// </summary>
	void IStatusEffectReceiver.OnStatusEffectExit( STATUS_EFFECT_PROPERTY status_effect_property )
	{
		if( status_effect_property == STATUS_EFFECT_PROPERTY.ATTACK_POWER_UP )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.ATTACK_POWER_UP;
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.POISON )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.POISON;
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.STUN )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.STUN;
			ChangeState( MONSTER_STATE.MOVE );
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.STIFF )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.STIFF;
			setAllDefaultAnimationSpeed();
			ChangeState( MONSTER_STATE.MOVE );
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.DISARM )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.DISARM;
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.SLOW )
		{
			// When a slow ends during an attack state, neither the bit nor the animation speed is
			// touched, so the slowdown carries on past this exit.
			if( IsAttackState() == false )
			{
				_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.SLOW;
				setAllDefaultAnimationSpeed();
			}
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.HOLD )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.HOLD;
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.RANGE_DAMAGE )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.RANGE_DAMAGE;
		}

		if( status_effect_property == STATUS_EFFECT_PROPERTY.HEAL )
		{
			_cur_status_effect_property ^= STATUS_EFFECT_PROPERTY.HEAL;
		}
	}

	/// <summary>
	/// Applies the ratio to every registered state, not just the current one, so a state entered
	/// later already plays at the scaled rate.
	/// </summary>
	protected void setAllAnimationSpeedByRatio( float ani_speed_ratio )
	{
		for( int i = 0 ; i < _list_monster_state.Count ; i++ )
		{
			_list_monster_state[i].ApplyAnimationSpeedByRatio( ani_speed_ratio );
		}
	}

	protected void setAllDefaultAnimationSpeed()
	{
		for( int i = 0 ; i < _list_monster_state.Count ; i++ )
		{
			_list_monster_state[i].ApplyDefaultAnimationSpeed();
		}
	}

	/// <summary>
	/// Returns false before any state is set. ATTACK_CHAIN counts as an attack even though
	/// initialize registers no state for it.
	/// </summary>
	public bool IsAttackState()
	{
		if( _cur_state == null )
			return false;
		if( _cur_monster_state_enum == MONSTER_STATE.ATTACK_1 ||
		   _cur_monster_state_enum == MONSTER_STATE.ATTACK_2 ||
		   _cur_monster_state_enum == MONSTER_STATE.ATTACK_CHAIN)
			return true;
		return false;
	}

	// 몬스터 pooling
	protected override void DoInit( string obj_id )
	{
		// _obj_id has to be stored before initialize, because initialize uses it for both the
		// monster table lookup and the state Init calls.
		_obj_id = obj_id;

		initialize();

		// HUD
		_head_tm 	= DevCommon.GetHeadTransform( _transform );
		// Head and pelvis transforms are cached once per DoInit for HUD placement.
		_pelvis_tm 	= DevCommon.GetPelvisTransform( _transform );

		// hp 감소 대상들.
		_list_status_effect.Add( _status_effect_damage );
		// Registration order is the order in which DoUpdate processes running effects each frame.
		_list_status_effect.Add( _status_effect_poison );
		_list_status_effect.Add( _status_effect_stun );
		_list_status_effect.Add( _status_effect_stiff );
		_list_status_effect.Add( _status_effect_silence );
		_list_status_effect.Add( _status_effect_hold );
		_list_status_effect.Add( _status_effect_slow );
		_list_status_effect.Add( _status_effect_knockback );
		_list_status_effect.Add( _status_range_damage );
	}

	// 액티브/비액티브 상태에 따른 처리를 함.
	protected override void DoSetInstanceStatus()
	{
		// On activation, the hero attack that last hit the monster is cleared and the status and
		// damage labels are shown. The hp label and gauge are refilled and shown only for objects
		// on the boss layer. On deactivation all three head labels are hidden.
		if( _instance_status == INSTANCE_STATUS.ACTIVE )
		{
			_damaged_by_hero_attack_enum = HERO_STATE.NONE;
			_head_ui_obj_status.SetLabelActive( true );
			// 보스 몬스터 이면 hp button 활성 시키기.
			if(_transform.gameObject.layer == LayerMask.NameToLayer("boss"))
			{
				_head_ui_obj_hp.SetLabelActive( true );
				_head_ui_obj_hp.SetFillAmount(1.0f);
				_head_ui_obj_hp.SetGaugeActive( true );
				_head_ui_obj_hp.SetAddedDepth(0);
			}
			_head_ui_obj_damaged.SetLabelActive( true );
		}
		else
		{
			_head_ui_obj_status.SetLabelActive( false );
			_head_ui_obj_hp.SetLabelActive( false );
			_head_ui_obj_damaged.SetLabelActive( false );
		}
	}

	void initialize()
	{
		// The monster element is fetched by _obj_id and kept so Sound and the animation table can
		// read it later.
		Scriptable_Monster scriptable_monster = MainGame.Inst.GetScriptableObject("monster") as Scriptable_Monster;
		Scriptable_Monster_Element scriptable_monster_element = scriptable_monster.GetElement( _obj_id );
		_scriptable_monster_element = scriptable_monster_element;

		// Each stat is read from the stat graph using this monster's graph key and the current
		// stage index as a monster with no att/def type. Only the HP call passes the extra true
		// argument.
		i_stat_common_me.SetFloatStat( STAT_TYPE.HP, 					StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.HP,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ), true );

		i_stat_common_me.SetFloatStat( STAT_TYPE.CRITICAL_RATIO, 		StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.CRITICAL_RATIO,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );

		i_stat_common_me.SetFloatStat( STAT_TYPE.CRITICAL_PROBABILITY, 	StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.CRITICAL_PROBABILITY,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );

		i_stat_common_me.SetFloatStat( STAT_TYPE.AVOID, 				StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.AVOID,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );

        i_stat_common_me.SetFloatStat( STAT_TYPE.DEFENCE, 				StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.DEFENCE,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );

		i_stat_common_me.SetFloatStat( STAT_TYPE.ATTACK, 				StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.ATTACK,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );



		i_stat_common_me.SetFloatStat( STAT_TYPE.ACCURACY, 				StatGraphData.Inst.GetGraphValue( 	scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.ACCURACY,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );

		i_stat_common_me.SetFloatStat( STAT_TYPE.CRITICAL_DEFENCE_RATIO,StatGraphData.Inst.GetGraphValue(  scriptable_monster_element.stat_graph_key,
																												STAT_TYPE.CRITICAL_DEFENCE_RATIO,
																												StaticClass_InGame.STAGE_INDEX,
																												CREATURE_TYPE.MONSTER,
																												ATTDEF_TYPE.NONE ) );


		// A monster with a nickname gets a nickname head UI; any other monster gets a status head
		// UI. Both are anchored at the head bone.
		if( string.IsNullOrEmpty(scriptable_monster_element.nick_name) == false )
			_head_ui_obj_status 	= HeadUI.Inst.GetAvailable( DevCommon.GetHeadTransform(_transform), HeadUI_Type.nickname );
		else
			_head_ui_obj_status 	= HeadUI.Inst.GetAvailable( DevCommon.GetHeadTransform(_transform), HeadUI_Type.status );
		_head_ui_obj_status.HeadUI_Offset = 1.0f;

		// The hp UI is anchored at the root. Its gauge shows at once only on the semiboss layer;
		// boss-layer gauges are turned on in DoSetInstanceStatus.
		_head_ui_obj_hp 			= HeadUI.Inst.GetAvailable( _transform, HeadUI_Type.hp );
		_head_ui_obj_hp.HeadUI_Offset = -0.3f;

		_head_ui_obj_hp.SetLabelActive( false );
		if(_gameobject.layer == LayerMask.NameToLayer("semiboss")) {
			_head_ui_obj_hp.SetGaugeActive( true );
		}
		else {
			_head_ui_obj_hp.SetGaugeActive( false );
		}

		// The damage UI sits higher than the others and never shows a gauge; DoDamaged writes its
		// text.
		_head_ui_obj_damaged 		= HeadUI.Inst.GetAvailable( _transform, HeadUI_Type.damage );
		_head_ui_obj_damaged.HeadUI_Offset = 2.0f;
		_head_ui_obj_damaged.SetGaugeActive( false );

		// The nickname text is looked up through HelperClass.GetText, and only when a nickname
		// exists.
		if( _head_ui_obj_status != null && string.IsNullOrEmpty(scriptable_monster_element.nick_name) == false)
			_head_ui_obj_status.SetText( HelperClass.GetText(scriptable_monster_element.nick_name), HeadUI_Type.nickname );

		// Cleared first because Dictionary.Add throws on a duplicate key, and initialize runs
		// again each time a pooled instance is re-enabled.
		_dic_animation_name.Clear();
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.IDLE_1,		scriptable_monster_element.ani_idle_1 );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.IDLE_2,		scriptable_monster_element.ani_idle_2 );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.HIT,		scriptable_monster_element.ani_hit );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.WALK,		scriptable_monster_element.ani_walk );

		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.ATTACK_1,	scriptable_monster_element.ani_attack_1 );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.ATTACK_2,	scriptable_monster_element.ani_attack_2 );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.DEAD,		scriptable_monster_element.ani_dead );
		_dic_animation_name.Add( MONSTER_ANIMATION_TYPE.STUN,		scriptable_monster_element.ani_stun );

		// Both state containers are cleared for the same duplicate-key reason before addState
		// refills them.
		_list_monster_state.Clear();
		_dic_monster_state.Clear();

		// DAMAGED_BACK, DAMAGED and HIT all share the HIT clip. A state enum missing from this
		// list has no entry, so DoChangeState only logs an error for it.
		addState( MONSTER_STATE.MOVE, 			MONSTER_ANIMATION_TYPE.WALK,   			_state_patrol );
		addState( MONSTER_STATE.DEAD, 			MONSTER_ANIMATION_TYPE.DEAD,   			_state_dead );
		addState( MONSTER_STATE.DAMAGED_BACK, 	MONSTER_ANIMATION_TYPE.HIT,   			_state_damaged_back );
		addState( MONSTER_STATE.DAMAGED, 		MONSTER_ANIMATION_TYPE.HIT,   			_state_damaged );
		addState( MONSTER_STATE.ATTACK_1, 		MONSTER_ANIMATION_TYPE.ATTACK_1,  		_state_attack_1 );
		addState( MONSTER_STATE.ATTACK_2, 		MONSTER_ANIMATION_TYPE.ATTACK_2,  		_state_attack_2 );
		addState( MONSTER_STATE.STUN, 			MONSTER_ANIMATION_TYPE.STUN,			_state_stun );
		addState( MONSTER_STATE.HIT, 			MONSTER_ANIMATION_TYPE.HIT,				_state_hit );
		addState( MONSTER_STATE.STAND, 			MONSTER_ANIMATION_TYPE.IDLE_1,			_state_stand );

		// 최초엔 timeline 에서 target transform 세팅이 들어오지 않으므로.. 마지막 포지션에 있는 heroMain 을 바로 바라보도록 한다.
		if( MainGame.Inst != null )
			TargetTm = MainGame.Inst.HeroMain.TransformRef;
		// States are initialised after addState has given each its enum and clip, and after
		// TargetTm points at the hero.
		for (int i = 0; i < _list_monster_state.Count; ++i)
		{
			_list_monster_state[i].Init( gameObject, _obj_id );
		}

		// Entering MOVE last sets _cur_state, which DoSetPos needs and which DoOnEnable uses to
		// tell whether setup has already happened.
		ChangeState( MONSTER_STATE.MOVE );
	}

	// 몬스터 pooling.
	protected override void DoSetPos( Vector3 pos )
	{
		// Position is forwarded to whichever state is current, so this needs initialize to have
		// run.
		_cur_state.SetPos( pos );
	}

	/// <summary>
	/// Each state is registered twice: in the list used for speed changes and Init, and in the
	/// dictionary used by DoChangeState. The dictionary throws if an enum is added twice within one
	/// initialize.
	/// </summary>
	void addState( MONSTER_STATE 			monster_state_enum,
	               MONSTER_ANIMATION_TYPE 	default_animation_type,
	               MonsterStateBase 		state )
	{
		state.SetEnum( monster_state_enum, default_animation_type );
		_list_monster_state.Add( state );

		_dic_monster_state.Add( monster_state_enum, state );
	}

	protected override void DoAwake()
	{
	}

	protected override void DoStart()
	{
	}

	protected override void DoOnEnable()
	{
		// A non-null _cur_state means setup already ran, so re-enabling a pooled instance reloads
		// data and re-enters MOVE. An enable before setup has run skips this.
		if( _cur_state != null )
		{
			initialize();
		}
	}

	protected override void DoUpdate()
	{
		// The current state runs before the status effects, so an effect that ends this frame acts
		// after the state's own step.
		if( _cur_state != null )
		{
			_cur_state.Process();
		}

		for( int i = 0 ; i < _list_status_effect.Count ; i++ )
		{
			if( _list_status_effect[i].Is_Operation == true )
			{
				_list_status_effect[i].Process();
			}
		}
	}


	protected override void DoChangeState( MONSTER_STATE monster_state )
	{
		// The old state is exited before the lookup. If the enum is missing, the error is logged
		// and _cur_state keeps its previous value.
		if( _cur_state != null )
			_cur_state.Exit();

		try {
			_cur_state = _dic_monster_state [monster_state];
		} catch (Exception) {
			Debug.LogError ("MonsterNormal DoChangeState Exception : " + monster_state);
		}

		// On death, the fx objects of any running slow, poison or stun are stopped.
		if( monster_state == MONSTER_STATE.DEAD )
		{
			// 죽었을 때 Effect 자동 종료
			if( _status_effect_slow.Is_Operation == true && _slow )
			{
				_slow.GetComponent<FxMakerController> ().Stop(true);
			}
			if( _status_effect_poison.Is_Operation == true && _poison )
			{
				_poison.GetComponent<FxMakerController> ().Stop (true);
			}
			if( _status_effect_stun.Is_Operation == true && _stun )
			{
				_stun.GetComponent<FxMakerController> ().Stop (true);
			}
		}

		// Enter is always called last, after the dictionary lookup and any death cleanup.
		_cur_state.Enter();
	}

	private void Sound( MONSTER_ANIMATION_TYPE animation_type )
	{
		// 보스 몬스터 일 때
		if( _scriptable_boss_element != null )
		{
			// animation_count starts at 1 and is replaced only in the attack and skill cases. The
			// first sound is always scheduled; a count above 1 adds the second sound and above 2
			// adds the third. For example, skill_1_sound_count 2 plays sounds 1 and 2, each after
			// its own delay.
			int animation_count = 1;
			switch(animation_type) {
			case MONSTER_ANIMATION_TYPE.ATTACK_1:
				animation_count = _scriptable_boss_element.attack_1_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_1_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.attack_1_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_1_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.attack_1_sound_2);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.ATTACK_2:
				animation_count = _scriptable_boss_element.attack_2_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_2_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.attack_2_sound_1);
				});

				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_2_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.attack_2_sound_2);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.ATTACK_3:
				animation_count = _scriptable_boss_element.attack_3_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_3_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.attack_3_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.attack_3_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.attack_3_sound_2);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.SKILL_1:
				animation_count = _scriptable_boss_element.skill_1_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_1_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.skill_1_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_1_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.skill_1_sound_2);
					});
				}
				
				if( animation_count > 2 )
				{
					DelayCallbackManager.DelayCallback( _scriptable_boss_element.skill_1_delay_3, () => {
						AudioController.Play (_scriptable_boss_element.skill_1_sound_3);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.SKILL_2:
				animation_count = _scriptable_boss_element.skill_2_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_2_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.skill_2_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_2_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.skill_2_sound_2);
					});
				}
				
				if( animation_count > 2 )
				{
					DelayCallbackManager.DelayCallback( _scriptable_boss_element.skill_2_delay_3, () => {
						AudioController.Play (_scriptable_boss_element.skill_2_sound_3);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.SKILL_3:
				animation_count = _scriptable_boss_element.skill_3_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_3_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.skill_3_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_3_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.skill_3_sound_2);
					});
				}
				
				if( animation_count > 2 )
				{
					DelayCallbackManager.DelayCallback( _scriptable_boss_element.skill_3_delay_3, () => {
						AudioController.Play (_scriptable_boss_element.skill_3_sound_3);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.SKILL_4:
				animation_count = _scriptable_boss_element.skill_4_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_4_delay_1, () => {
					AudioController.Play (_scriptable_boss_element.skill_4_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_boss_element.skill_4_delay_2, () => {
						AudioController.Play (_scriptable_boss_element.skill_4_sound_2);
					});
				}
				
				if( animation_count > 2 )
				{
					DelayCallbackManager.DelayCallback( _scriptable_boss_element.skill_4_delay_3, () => {
						AudioController.Play (_scriptable_boss_element.skill_4_sound_3);
					});
				}
				break;
			// A boss death plays one sound after dead_delay; animation types not listed here play
			// nothing.
			case MONSTER_ANIMATION_TYPE.DEAD:
				DelayCallbackManager.DelayCallback( _scriptable_boss_element.dead_delay, () => {
					AudioController.Play (_scriptable_boss_element.dead_sound);
				});
				break;
			}
		}
		//  일반 몬스터일 때
		else
		{
			// For a normal monster only ATTACK_1 reads a sound count. ATTACK_2, HIT and DEAD each
			// play one sound after their delay, and any other type plays nothing.
			switch(animation_type) {
			case MONSTER_ANIMATION_TYPE.ATTACK_1:
				int animation_count = _scriptable_monster_element.attack_1_sound_count;
				DelayCallbackManager.DelayCallback(_scriptable_monster_element.attack_1_delay_1, () => {
					AudioController.Play (_scriptable_monster_element.attack_1_sound_1);
				});
				
				if( animation_count > 1 )
				{
					DelayCallbackManager.DelayCallback(_scriptable_monster_element.attack_1_delay_2, () => {
						AudioController.Play (_scriptable_monster_element.attack_1_sound_2);
					});
				}
				break;
				
			case MONSTER_ANIMATION_TYPE.ATTACK_2:
				DelayCallbackManager.DelayCallback(_scriptable_monster_element.attack_2_delay, () => {
					AudioController.Play (_scriptable_monster_element.attack_2_sound);
				});
				break;
			case MONSTER_ANIMATION_TYPE.HIT:
				DelayCallbackManager.DelayCallback(_scriptable_monster_element.hit_delay, () => {
					AudioController.Play (_scriptable_monster_element.hit_sound);
				});
				break;
			case MONSTER_ANIMATION_TYPE.DEAD:
				DelayCallbackManager.DelayCallback( _scriptable_monster_element.dead_delay, () => {
					AudioController.Play (_scriptable_monster_element.dead_sound);
				});
				break;
			}
		}
	}

	// Animation을 시작한다.
	protected override void DoChangeAni( MONSTER_ANIMATION_TYPE animation_type, bool is_force_play )
	{
		// Only the eight types added in initialize can be looked up here. Any other type throws
		// before the assert or the sound.
		string animation_name = _dic_animation_name[animation_type];
		
		DevDebug.Assert (!string.IsNullOrEmpty (animation_name), "{0} : animation_name is null or empty", name);
		// The sound is scheduled before playback, so its delays count from the animation change.
		Sound (animation_type);

		// A forced play, or a request for the clip already playing, stops the clip and plays it
		// again from the start. Any other change crossfades from the current clip.
		if( is_force_play == true )
		{
			_animation.Stop();
			_animation.Play(animation_name);
		}
		else if( _animation.IsPlaying(animation_name))
		{
			_animation.Stop();
			_animation.Play(animation_name);
		}
		else
		{
			_animation.CrossFade(animation_name);
		}
	}

	protected override void DoDamaged( float damage_value )
	{
		// Negative hp is clamped to zero before the fill ratio is taken. For example, _hp 200 with
		// _cur_hp -15 gives a fill of 0, and _cur_hp 50 gives 0.25.
		_cur_hp = Mathf.Max( _cur_hp, 0 );

		_head_ui_obj_hp.SetFillAmount( _cur_hp/_hp );
		// Check Critical
		if( Is_Critical_Damaged == true )
		{
			// Critical hits show red text at size 90. Other hits show white text at size 100 for
			// bosses and 50 for everything else.
			_head_ui_obj_damaged.SetText(string.Format("[ff0000]{0}[-]", damage_value), HeadUI_Type.damage );
			_head_ui_obj_damaged.SetFontSize(90);
		}
		else
		{
			_head_ui_obj_damaged.SetText(string.Format("[ffffff]{0}[-]", damage_value), HeadUI_Type.damage );

			if(Is_Boss)
				_head_ui_obj_damaged.SetFontSize(100);
			else
				_head_ui_obj_damaged.SetFontSize(50);
		}

		_head_ui_obj_damaged.Fadeout();

		// After 1.5 s the damage text is cleared. If the monster is at zero hp by then, all three
		// head UI objects are recycled.
		DelayFunCallScale.Inst.CallBack(1.5f, default(DelayParam), (x) =>
		{
			_head_ui_obj_damaged.SetText(string.Empty, HeadUI_Type.damage );

			if( _cur_hp <= 0 )
			{
				_head_ui_obj_hp.Recycle();
				_head_ui_obj_damaged.Recycle();
				_head_ui_obj_status.Recycle();
			}
		});
	}

	protected override void DoOnDisable()
	{
		// Each registered state is told that the component was disabled, in registration order.
		for( int i = 0 ; i < _list_monster_state.Count ; ++i )
		{
			_list_monster_state[i].OnScriptDisable();
		}
	}
}
