/*
 * Table of the spirit needed per pet level; GetElement returns the row for a level, or null when
 * absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Pet_Upgrade_Spirit : ScriptableObject
{
    public List<Scriptable_Pet_Upgrade_Spirit_Element> _list = new List<Scriptable_Pet_Upgrade_Spirit_Element>();

    public Scriptable_Pet_Upgrade_Spirit_Element GetElement(int pet_level)
    {
        return _list.Find(e => e.pet_level == pet_level);
    }
}

[System.Serializable]
public class Scriptable_Pet_Upgrade_Spirit_Element
{
    public int pet_level;
    public int required_spirit;
}
