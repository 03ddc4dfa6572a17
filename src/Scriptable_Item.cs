/*
 * Item table with two lookups, one by id and one by item type.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Item : ScriptableObject
{
    public List<Scriptable_Item_Element> _list = new List<Scriptable_Item_Element>();

    public Scriptable_Item_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }

    public Scriptable_Item_Element GetElementByType(ITEM_TYPE item_type)
    {
        // Returns the first row of that type, so later rows of the same type are never found by
        // this lookup.
        return _list.Find(e => e.item_type == item_type);
    }
}

[System.Serializable]
public class Scriptable_Item_Element
{
    public string id;
    public string icon;
    public ITEM_TYPE item_type;
    public string description_key;
    public STAT_TYPE stat_type;
    public string values;
}
