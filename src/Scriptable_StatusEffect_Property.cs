/*
 * Holds status-effect settings per id, read by the StatusEffect classes: each effect has a
 * STATUS_EFFECT_PROPERTY field, most have a trigger, and each has its own time and value fields.
 * GetElement returns the first row whose id matches, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_StatusEffect_Property : ScriptableObject
{
    public List<Scriptable_StatusEffect_Property_Element> _list = new List<Scriptable_StatusEffect_Property_Element>();

    public Scriptable_StatusEffect_Property_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

// 각 효과: 켜져 있으면 플래그 필드 == 해당 STATUS_EFFECT_PROPERTY 비트
[System.Serializable]
public class Scriptable_StatusEffect_Property_Element
{
    public string id;
    public STATUS_EFFECT_PROPERTY knock_back;
    public STATUS_EFFECT_TRIGGER knock_back_trigger;
    /// <summary>
    /// A value of 0 or less makes the knockback last 0.3 s.
    /// </summary>
    public float knock_back_time;
    public STATUS_EFFECT_PROPERTY poison;
    public STATUS_EFFECT_TRIGGER poison_trigger;
    /// <summary>
    /// Like the other time fields, 0 or less makes StatusEffectBase end the effect after 1 s.
    /// </summary>
    public float poison_time;
    public float poison_damage;
    public STATUS_EFFECT_PROPERTY stun;
    public STATUS_EFFECT_TRIGGER stun_trigger;
    public float stun_time;
    public STATUS_EFFECT_PROPERTY stiff;
    public STATUS_EFFECT_TRIGGER stiff_trigger;
    public float stiff_time;
    public STATUS_EFFECT_PROPERTY disarm;
    public STATUS_EFFECT_TRIGGER disarm_trigger;
    public float disarm_time;
    public STATUS_EFFECT_PROPERTY hold;
    public STATUS_EFFECT_TRIGGER hold_trigger;
    public float hold_time;
    public STATUS_EFFECT_PROPERTY slow;
    public STATUS_EFFECT_TRIGGER slow_trigger;
    public float slow_time;
    public float slow_value;
    public STATUS_EFFECT_PROPERTY ack_pow;
    public float ack_pow_time;
    public float ack_pow_value;
    public float damage_delay;
    public STATUS_EFFECT_PROPERTY range_damage;
    public STATUS_EFFECT_TRIGGER range_damage_trigger;
    public float range_damage_value;
    /// <summary>
    /// StatusEffectRangeDamage uses 2.5 when this is 0 or less, and ratio 1 when range_damage_value
    /// is 0 or less.
    /// </summary>
    public float range_damage_radius;
    public float range_damage_delay;
}
