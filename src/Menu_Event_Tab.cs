/*
 * Pairs a tab button with its content. The click handler gets the button object, which the owner
 * compares with GetGameObject. Select shows the content and holds the button in its Pressed look.
 */
using System;
using UnityEngine;

// 탭 버튼과 그 내용의 한 쌍. 버튼을 누르면 on_click(버튼) 호출
public class Menu_Event_Tab
{
    UIButton _btn;
    GameObject _tab;

    public Menu_Event_Tab(Transform btn_tm, Transform tab_tm, Action<GameObject> on_click)
    {
        _btn = btn_tm.GetComponent<UIButton>();
        _tab = tab_tm.gameObject;
        _btn.Custom_OnClick += on_click;
    }

    public GameObject GetGameObject()
    {
        return _btn.gameObject;
    }

    public void Select(bool is_select)
    {
        _tab.SetActive(is_select);
        _btn.state = is_select ? UIButtonColor.State.Pressed : UIButtonColor.State.Normal;
    }
}
