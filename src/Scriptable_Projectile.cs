/*
 * Projectile table keyed by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Projectile : ScriptableObject
{
    public List<Scriptable_Projectile_Element> _list = new List<Scriptable_Projectile_Element>();

    public Scriptable_Projectile_Element GetElement(string id)
    {
        return _list.Find(e => e.id == id);
    }
}

[System.Serializable]
public class Scriptable_Projectile_Element
{
    public string id;
    public string resource_object_id;
    public bool is_instant_stop;
    public string status_effect_id;
    /// <summary>
    /// Speed is in units per second along x, and distance is the path length after which the
    /// projectile hides; damage_rate goes to each target's OnDamaged.
    /// </summary>
    public float speed;
    public float distance;
    public float damage_rate;
}
