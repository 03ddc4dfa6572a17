/*
 * Holds spawn groups found by id: GetElement returns the first group whose id matches, or null.
 * Each group is an array of entries, each giving an object id, a count and a delay.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Spawn_Monsters : ScriptableObject
{
    public List<Scriptable_Spawn_Monsters_Element> _list = new List<Scriptable_Spawn_Monsters_Element>();

    public Scriptable_Spawn_Monsters_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_Spawn_Monsters_Element
{
    public string id;
    public Spawn_Monster_Info[] _arr_infos;
}

// count 마리의 obj_id 를 그룹 시작 delay 초 후에 소환
[System.Serializable]
public class Spawn_Monster_Info
{
    public string obj_id;
    public int count;
    public float delay;
}
