/*
 * Monster table keyed by id. The monster states read it for movement and combat, and
 * MonsterSpawnManager reads it for rewards.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Monster : ScriptableObject
{
    public List<Scriptable_Monster_Element> _list = new List<Scriptable_Monster_Element>();

    public Scriptable_Monster_Element GetElement(string obj_id)
    {
        return _list.Find(e => e.id == obj_id);
    }
}

// nick_name: ENUM_TEXT 이름 (비면 닉네임 없음). *_sound: AudioController id, *_delay: 애니 시작 후 초
[System.Serializable]
public class Scriptable_Monster_Element
{
    public string id;
    public string stat_graph_key;
    public string nick_name;
    public bool is_boss;
    public float move_speed;
    /// <summary>
    /// Compared against the x-only distance to the hero.
    /// </summary>
    public float attack_range;
    /// <summary>
    /// Seconds added to the current time after each attack before the next one may start.
    /// </summary>
    public float attack_delay;
    /// <summary>
    /// Base rewards, scaled by the hero's rate stats when the monster dies.
    /// </summary>
    public int exp;
    public int spirit;
    public string ani_idle_1;
    public string ani_idle_2;
    public string ani_hit;
    public string ani_walk;
    public string ani_attack_1;
    public string ani_attack_2;
    public string ani_dead;
    public string ani_stun;
    public int attack_1_sound_count;
    public float attack_1_delay_1;
    public float attack_1_delay_2;
    public string attack_1_sound_1;
    public string attack_1_sound_2;
    public float attack_2_delay;
    public string attack_2_sound;
    public float hit_delay;
    public string hit_sound;
    public float dead_delay;
    public string dead_sound;
}
