/*
 * Holds rows of five spawn_monsters strings each; GetElement returns the first row whose id
 * matches, or null, so a row with a repeated id is never reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Stage_Infinite : ScriptableObject
{
    public List<Scriptable_Infinite_Element> _list = new List<Scriptable_Infinite_Element>();

    public Scriptable_Infinite_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_Infinite_Element
{
    public string id;
    public string spawn_monsters_1;
    public string spawn_monsters_2;
    public string spawn_monsters_3;
    public string spawn_monsters_4;
    public string spawn_monsters_5;
}
