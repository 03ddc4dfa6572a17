// STUN: 스턴 효과가 끝날 때(OnStatusEffectExit) MonsterNormal 이 MOVE 로 바꾼다
public class MonsterStateStun : MonsterStateBase
{
}
