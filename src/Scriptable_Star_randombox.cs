/*
 * Holds a float range per star count; GetElement returns the first row whose star equals the
 * argument, or null when no row has it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Star_randombox : ScriptableObject
{
    public List<Scriptable_Star_randombox_Element> _list = new List<Scriptable_Star_randombox_Element>();

    public Scriptable_Star_randombox_Element GetElement(int star)
    {
        return _list.Find(e => e.star == star);
    }
}

// [min, max) of (clear minutes + combo / 50)
[System.Serializable]
public class Scriptable_Star_randombox_Element
{
    public int star;
    public float min;
    public float max;
}
