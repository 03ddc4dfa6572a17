/*
 * Runs a stage's spawn groups one after another, spawning each group's monsters on a timed
 * schedule near the hero. It waits until every monster it spawned has reported its death before
 * starting the next group. Play_Stage picks the group ids from the current game mode's table row
 * and starts the runGroups coroutine. MonsterStateDead calls OnMonsterDead, which shrinks the
 * alive list that runGroups polls and adds the scaled rewards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 스테이지의 소환 그룹을 차례로 내보내고, 마지막 몬스터가 죽으면 StateGame 에 알린다
public class MonsterSpawnManager : MonoBehaviour
{
	public static MonsterSpawnManager Inst { get; private set; }

	/// <summary>
	/// Monsters spawned by the current run that have not yet reported death; runGroups waits for
	/// this to become empty.
	/// </summary>
	List<MonsterBase> _list_alive = new List<MonsterBase>();
	Coroutine _coroutine;

	// 이번 판에 얻은 경험치/정령 (결과 팝업용)
	public int Exp_Gained { get; private set; }
	public int Spirit_Gained { get; private set; }

	void Awake()
	{
		Inst = this;
	}

	/// <summary>
	/// Finds the closest active monster by x distance only, with ties going to the earlier monster
	/// in the active list. With no hero every distance is 0, so the first active monster is
	/// returned. With no active monsters the result is null.
	/// </summary>
	public MonsterBase NearestMonster
	{
		get
		{
			Hero hero = MainGame.Inst.HeroMain;
			MonsterBase nearest = null;
			float min_dist = float.MaxValue;
			foreach (MonsterBase monster in MonsterManager.Inst.GetActiveMonsters())
			{
				float dist = hero != null ? Mathf.Abs(monster.TransformRef.position.x - hero.TransformRef.position.x) : 0f;
				if (dist < min_dist)
				{
					min_dist = dist;
					nearest = monster;
				}
			}
			return nearest;
		}
	}

	// stage_id: STAGE 는 "stage" 행, INFINITE 는 "stage_infinite" 행. BOSS_RAID 는 s_boss_{BOSS_STAGE_NUM} 행의 보스와 소환 그룹
	public void Play_Stage(string stage_id)
	{
		Reset_InGame_Exit();
		List<string> list_group = new List<string>();
		switch (MainGame.Inst.Game_Mode)
		{
			case GAME_MODE.INFINITE:
				Scriptable_Infinite_Element infinite = (MainGame.Inst.GetScriptableObject("stage_infinite") as Scriptable_Stage_Infinite).GetElement(stage_id);
				if (infinite != null)
				{
					list_group.AddRange(new string[] { infinite.spawn_monsters_1, infinite.spawn_monsters_2, infinite.spawn_monsters_3, infinite.spawn_monsters_4, infinite.spawn_monsters_5 });
				}
				break;
			case GAME_MODE.BOSS_RAID:
				// Boss raid ignores stage_id and uses the row for the current boss stage number,
				// starting the boss through BossSpawnManager and adding that row's single group.
				Scriptable_Stage_Boss_Element boss = (MainGame.Inst.GetScriptableObject("stage_boss") as Scriptable_Stage_Boss).GetElement(string.Format("s_boss_{0}", StaticClass_InGame.BOSS_STAGE_NUM));
				BossSpawnManager.Inst.Play_Boss();
				list_group.Add(boss.spawn_monster);
				break;
			default:
				Scriptable_Stage_Element stage = (MainGame.Inst.GetScriptableObject("stage") as Scriptable_Stage).GetElement(stage_id);
				if (stage != null)
				{
					list_group.AddRange(new string[] { stage.spawn_monsters_1, stage.spawn_monsters_2, stage.spawn_monsters_3, stage.spawn_monsters_4, stage.spawn_monsters_5 });
				}
				break;
		}
		// Only a missing stage or infinite row leaves the list empty. A row whose slots are all
		// empty passes this check and loses every entry below, so the coroutine reports the clear
		// at once.
		if (list_group.Count == 0)
		{
			Debug.LogError("MonsterSpawnManager: no stage row " + stage_id);
			return;
		}
		list_group.RemoveAll(string.IsNullOrEmpty);
		_coroutine = StartCoroutine(runGroups(list_group));
	}

	// 그룹마다: 각 항목을 그룹 시작 delay 초 뒤에 count 마리 소환, 모두 죽으면 다음 그룹
	IEnumerator runGroups(List<string> list_group)
	{
		Scriptable_Spawn_Monsters table = MainGame.Inst.GetScriptableObject("spawn_monsters") as Scriptable_Spawn_Monsters;
		foreach (string group in list_group)
		{
			List<Spawn_Monster_Info> list_info = new List<Spawn_Monster_Info>(table.GetElement(group)._arr_infos);
			list_info.Sort((a, b) => a.delay.CompareTo(b.delay));
			// Delays count from the start of the group: for delays 1, 1 and 3 it waits 1 s, spawns
			// both entries, then waits 2 s more for the third.
			float waited = 0f;
			foreach (Spawn_Monster_Info info in list_info)
			{
				if (info.delay > waited)
				{
					yield return new WaitForSeconds(info.delay - waited);
					waited = info.delay;
				}
				for (int i = 0; i < info.count; ++i)
				{
					float hero_x = MainGame.Inst.HeroMain.TransformRef.position.x;
					// Picks a spawn point 7 to 10 units from the hero, on the left side about a
					// quarter of the time.
					float x = Random.Range(7f, 10f) * (Random.value < 0.25f ? -1f : 1f);
					_list_alive.Add(MonsterManager.Inst.Spawn(info.obj_id, new Vector3(hero_x + x, 0f, 0f)));
				}
			}
			while (_list_alive.Count > 0)
			{
				yield return null;
			}
		}
		_coroutine = null;
		if (MainGame.Inst.HeroMain.GetHeroState() != HERO_STATE.DIE)
		{
			MainGame.Inst._state_game.OnAllMonsterDead();
		}
	}

	// 죽는 모션이 끝난 몬스터 (MonsterStateDead): 보상을 더한다
	public void OnMonsterDead(MonsterBase monster)
	{
		_list_alive.Remove(monster);
		Scriptable_Monster_Element element = (MainGame.Inst.GetScriptableObject("monster") as Scriptable_Monster).GetElement(monster.Obj_Id);
		// Scales the table reward by the stat rate, then rounds: 10 exp at rate 1.3 gives 13.
		int exp = Mathf.RoundToInt(element.exp * rate(STAT_TYPE.EXP_RATE));
		int spirit = Mathf.RoundToInt(element.spirit * rate(STAT_TYPE.SPIRIT_RATE));
		Exp_Gained += exp;
		Spirit_Gained += spirit;
		StaticClass_InGame.SPIRIT_COUNT += spirit;
	}

	float rate(STAT_TYPE stat_type)
	{
		float value = MainGame.Inst.HeroMain.GetFloatStat(stat_type);
		// A rate of zero or less counts as 1, so a hero without the stat still gets the base
		// reward.
		return value > 0f ? value : 1f;
	}

	public void Reset_InGame_Exit()
	{
		if (_coroutine != null)
		{
			StopCoroutine(_coroutine);
			_coroutine = null;
		}
		_list_alive.Clear();
		Exp_Gained = 0;
		Spirit_Gained = 0;
	}
}
