/*
 * Pet table looked up by pet item type.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scriptable_Pet : ScriptableObject
{
    public List<Scriptable_Pet_Element> _list = new List<Scriptable_Pet_Element>();

    public Scriptable_Pet_Element GetElement(ITEM_TYPE pet_type)
    {
        // Returns the first row of that type, or null.
        return _list.Find(e => e.pet_type == pet_type);
    }
}

// stat_type / values: 쉼표로 구분된 STAT_TYPE 이름과 보너스 비율
[System.Serializable]
public class Scriptable_Pet_Element
{
    public ITEM_TYPE pet_type;
    public string stat_type;
    public string values;
}
