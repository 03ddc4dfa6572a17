/*
 * Holds one stage's narration rows in table order, plus a cursor over them. Begin must be called
 * first to fill the list and reset the cursor. Callers then read the row at the cursor and advance
 * it until IsNarrationEnd is true.
 */
using System.Collections.Generic;
using UnityEngine;

// 스테이지 시작 대사 (table "stage_narration")
public class NarrationManager : MonoBehaviour
{
    public static NarrationManager Inst { get; private set; }

    List<Scriptable_Stage_narration_Element> _list = new List<Scriptable_Stage_narration_Element>();
    int _index;

    void Awake()
    {
        Inst = this;
    }

    // 스테이지의 대사를 처음부터 준비한다. 대사가 있으면 true
    public bool Begin(string stage_id)
    {
        Scriptable_Stage_Narration sc = MainGame.Inst.GetScriptableObject("stage_narration") as Scriptable_Stage_Narration;
        _list = sc._list.FindAll(e => e.stage_id == stage_id);
        _index = 0;
        return _list.Count > 0;
    }

    /// <summary>
    /// Returns the list prepared by Begin, whatever id is passed.
    /// </summary>
    public List<Scriptable_Stage_narration_Element> GetNarration_ElementList(string stage_id)
    {
        return _list;
    }

    public int GetNarrationIndex()
    {
        return _index;
    }

    public void SetNextNarrationIndex()
    {
        _index++;
    }

    public bool IsNarrationEnd()
    {
        return _index >= _list.Count;
    }
}
