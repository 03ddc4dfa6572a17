using UnityEngine;

// 상태 효과를 거는 쪽 (투사체, 영웅)
public interface IStatusEffectSender
{
    Transform GetTransform();
    Scriptable_StatusEffect_Property_Element GetStatusEffectSenderProperty();
}
