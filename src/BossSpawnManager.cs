/*
 * Spawns the boss for the current raid stage from the stage_boss table, SPAWN_X units to the right
 * of the hero at ground height. It stores the boss in MainGame so Reset_Exit can recycle it and
 * clear the reference.
 */
using UnityEngine;

// 보스 레이드: s_boss_{BOSS_STAGE_NUM} 행의 보스(boss_res)를 소환한다
public class BossSpawnManager : MonoBehaviour
{
	const float SPAWN_X = 8f;

	public static BossSpawnManager Inst { get; private set; }

	void Awake()
	{
		Inst = this;
	}

	public void Play_Boss()
	{
		Scriptable_Stage_Boss_Element element = (MainGame.Inst.GetScriptableObject("stage_boss") as Scriptable_Stage_Boss).GetElement(string.Format("s_boss_{0}", StaticClass_InGame.BOSS_STAGE_NUM));
		float hero_x = MainGame.Inst.HeroMain.TransformRef.position.x;
		MainGame.Inst.Boss_Monster_Ref = (MonsterBoss)MonsterManager.Inst.Spawn(element.boss_res, new Vector3(hero_x + SPAWN_X, 0f, 0f));
	}

	public void Reset_Exit()
	{
		if (MainGame.Inst.Boss_Monster_Ref != null)
		{
			MonsterManager.Inst.Recycle(MainGame.Inst.Boss_Monster_Ref);
			MainGame.Inst.Boss_Monster_Ref = null;
		}
	}
}
