/*
 * Sound table mapping an id to a file name; GetElement returns the first row with that id, or
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Sound : ScriptableObject
{
    public List<Scriptable_Sound_Element> _list = new List<Scriptable_Sound_Element>();

    public Scriptable_Sound_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_Sound_Element
{
    public string id;
    public string file_name;
}
