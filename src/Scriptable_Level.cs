/*
 * Level table; GetElement returns the row whose level_index matches, or null when that level is
 * not in the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Level : ScriptableObject
{
    public List<Scriptable_Level_Element> _list = new List<Scriptable_Level_Element>();

    public Scriptable_Level_Element GetElement(int level_index)
    {
        return _list.Find(e => e.level_index == level_index);
    }
}

// need_exp: level_index 에서 다음 레벨까지 필요한 경험치
[System.Serializable]
public class Scriptable_Level_Element
{
    public int level_index;
    public int need_exp;
}
