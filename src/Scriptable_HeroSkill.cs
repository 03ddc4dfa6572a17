/*
 * Hero skill table keyed by id; each row gives an icon, an elemental item type and cost, and a
 * projectile id.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_HeroSkill : ScriptableObject
{
    public List<Scriptable_HeroSkill_Element> _list = new List<Scriptable_HeroSkill_Element>();

    public Scriptable_HeroSkill_Element GetElement(string id)
    {
        // Returns the first matching row, or null.
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_HeroSkill_Element
{
    public string id;
    public string icon;
    public ITEM_TYPE elemental_type;
    public int elemental_cost;
    public string projectile_id;
}
