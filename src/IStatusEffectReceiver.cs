/*
 * Receives status effects: applies one with a trigger and delay, gives bone and root transforms,
 * and is told when an effect ends.
 */
using UnityEngine;

// 상태 효과를 받는 쪽 (몬스터, 영웅)
public interface IStatusEffectReceiver
{
    bool ApplyStatusEffect(IStatusEffectSender i_status_effect_sender, STATUS_EFFECT_TRIGGER trigger, float delay_time);
    Transform GetBoneTm(BONE_TYPE bone_type);
    Transform GetTm();
    void OnStatusEffectExit(STATUS_EFFECT_PROPERTY status_effect_property);
}
