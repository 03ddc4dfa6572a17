/*
 * Holds stat curve rows keyed by graph_key and stat_type together; StatGraphData scans _list for
 * that pair and evaluates the curve.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Stat_Graph : ScriptableObject
{
    public List<Scriptable_Stat_Graph_Element> _list = new List<Scriptable_Stat_Graph_Element>();
}

// value = base_value + growth * stage_index
[System.Serializable]
public class Scriptable_Stat_Graph_Element
{
    public string graph_key;
    public STAT_TYPE stat_type;
    public float base_value;
    public float growth;
}
