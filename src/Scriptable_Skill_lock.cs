/*
 * Table of rows pairing an index with lv, looked up by index; GetElement returns the first match
 * or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Skill_lock : ScriptableObject
{
    public List<Scriptable_Skill_lock_Element> _list = new List<Scriptable_Skill_lock_Element>();

    public Scriptable_Skill_lock_Element GetElement(int index)
    {
        return _list.Find(e => e.index == index);
    }
}

[System.Serializable]
public class Scriptable_Skill_lock_Element
{
    public int index;
    public int lv;
}
