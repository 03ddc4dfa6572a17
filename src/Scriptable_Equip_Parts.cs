/*
 * Equipment part table holding one set of resource names per upgrade count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Scriptable_Equip_Parts : ScriptableObject
{
    public List<Scriptable_Equip_Parts_Element> _list = new List<Scriptable_Equip_Parts_Element>();

    public Scriptable_Equip_Parts_Element[] GetArray()
    {
        // Returns a new array sorted by upgrade_count ascending, keeping table order for equal
        // counts; the list itself is not reordered.
        return _list.OrderBy(e => e.upgrade_count).ToArray();
    }
}

[System.Serializable]
public class Scriptable_Equip_Parts_Element
{
    public int upgrade_count;
    public string res_name_up;
    public string res_name_down;
    public string res_name_hair;
}
