/*
 * Holds boss stage rows; GetElement returns the first row whose id matches, or null. Each row
 * gives a boss resource, a spawn_monster id and a stage time.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Stage_Boss : ScriptableObject
{
    public List<Scriptable_Stage_Boss_Element> _list = new List<Scriptable_Stage_Boss_Element>();

    public Scriptable_Stage_Boss_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_Stage_Boss_Element
{
    public string id;
    public string boss_res;
    public string spawn_monster;
    public float stage_time;
}
