using DevelopeCommon;

// 보스 레이드의 보스: "boss" 테이블의 행(사운드)을 쓰고, 죽으면 BOSS_DEAD 를 알린다
public class MonsterBoss : MonsterNormal
{
	protected override void DoInit(string obj_id)
	{
		_scriptable_boss_element = (MainGame.Inst.GetScriptableObject("boss") as Scriptable_Boss).GetElement(obj_id);
		base.DoInit(obj_id);
	}

	protected override void DoChangeState(MONSTER_STATE monster_state)
	{
		base.DoChangeState(monster_state);
		if (monster_state == MONSTER_STATE.DEAD)
		{
			Broadcaster.SendEvent(GAME_EVENT.BOSS_DEAD);
		}
	}
}
