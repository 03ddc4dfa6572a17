/*
 * GetText looks up display text by the name of an ENUM_TEXT member and takes the first row with
 * that id.
 */
using System.Collections.Generic;
using UnityEngine;

// 텍스트 테이블 (영어). 없는 id 는 id 이름 그대로 돌려준다.
public class Scriptable_Text : ScriptableObject
{
    public List<Scriptable_Text_Element> _list = new List<Scriptable_Text_Element>();

    public string GetText(ENUM_TEXT enum_text)
    {
        string id = enum_text.ToString();
        Scriptable_Text_Element element = _list.Find(e => e.id == id);
        // A row that is found but has null text returns null.
        return element != null ? element.text : id;
    }
}

[System.Serializable]
public class Scriptable_Text_Element
{
    public string id;
    public string text;
}
