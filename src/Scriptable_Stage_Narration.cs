/*
 * Holds narration rows tagged by stage_id; there is no lookup method here, so readers scan _list
 * themselves and may find several rows for one stage.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Stage_Narration : ScriptableObject
{
    public List<Scriptable_Stage_narration_Element> _list = new List<Scriptable_Stage_narration_Element>();
}

[System.Serializable]
public class Scriptable_Stage_narration_Element
{
    public string stage_id;
    public bool is_character;
    public string character_icon;
    public string character_narration;
    public string narration;
}
