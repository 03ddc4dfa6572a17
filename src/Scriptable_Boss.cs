/*
 * Boss table asset: a list of rows looked up by id. MonsterBoss reads it with the monster's
 * obj_id, so a boss row shares its id with its monster row. Each row gives sound ids, delays and a
 * sound count for each attack and skill, a death sound, and two reward item types with amounts.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Boss : ScriptableObject
{
    public List<Scriptable_Boss_Element> _list = new List<Scriptable_Boss_Element>();

    public Scriptable_Boss_Element GetElement(string id)
    {
        // Linear search that returns the first row with a matching id, or null when none matches.
        return _list.Find(e => e.id == id);
    }
}

// 보스 애니별 사운드 (AudioController id) 와 레이드 보상
[System.Serializable]
public class Scriptable_Boss_Element
{
    public string id;
    /// <summary>
    /// Attacks have two sound and delay slots each; skills have three.
    /// </summary>
    public int attack_1_sound_count;
    public int attack_2_sound_count;
    public int attack_3_sound_count;
    public float attack_1_delay_1;
    public float attack_1_delay_2;
    public float attack_2_delay_1;
    public float attack_2_delay_2;
    public float attack_3_delay_1;
    public float attack_3_delay_2;
    public string attack_1_sound_1;
    public string attack_1_sound_2;
    public string attack_2_sound_1;
    public string attack_2_sound_2;
    public string attack_3_sound_1;
    public string attack_3_sound_2;
    public int skill_1_sound_count;
    public int skill_2_sound_count;
    public int skill_3_sound_count;
    public int skill_4_sound_count;
    public float skill_1_delay_1;
    public float skill_1_delay_2;
    public float skill_1_delay_3;
    public float skill_2_delay_1;
    public float skill_2_delay_2;
    public float skill_2_delay_3;
    public float skill_3_delay_1;
    public float skill_3_delay_2;
    public float skill_3_delay_3;
    public float skill_4_delay_1;
    public float skill_4_delay_2;
    public float skill_4_delay_3;
    public string skill_1_sound_1;
    public string skill_1_sound_2;
    public string skill_1_sound_3;
    public string skill_2_sound_1;
    public string skill_2_sound_2;
    public string skill_2_sound_3;
    public string skill_3_sound_1;
    public string skill_3_sound_2;
    public string skill_3_sound_3;
    public string skill_4_sound_1;
    public string skill_4_sound_2;
    public string skill_4_sound_3;
    public float dead_delay;
    public string dead_sound;
    public ITEM_TYPE element_reward_type_1;
    public int element_reward_count_1;
    public ITEM_TYPE element_reward_type_2;
    public int element_reward_count_2;
}
