/*
 * DoAwake builds one tab per TAB_TYPE value, finding its button and content by lowercase name.
 * ShowTab indexes that list by the enum's int value, which matches only while TAB_TYPE values run
 * 0, 1, 2 and so on without gaps. Clicking any tab selects it and deselects all others. The heart
 * ad button, btn_free_2, is enabled only while hearts are 4 or fewer, and this is rechecked each
 * time the shop is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevelopeCommon;

// 상점 팝업 (뷰 ui_shop): TAB_TYPE 마다 탭 (btn_tab_<type> / tab_<type>), 광고로 받는 무료 버튼 btn_free_<index> (2 = 하트)
public class Menu_MainMenu_Shop : Menu
{
    List<Menu_Event_Tab> _list_tab = new List<Menu_Event_Tab>();

    protected override void DoAwake()
    {
        foreach (TAB_TYPE tab_type in Enum.GetValues(typeof(TAB_TYPE)))
        {
            string name = tab_type.ToString().ToLower();
            _list_tab.Add(new Menu_Event_Tab(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_tab_" + name),
                                             DevCommon.FindHierachyTmByNameEquals(_transform, "tab_" + name),
                                             OnTabClick));
        }
    }

    protected override void DoShow()
    {
        BtnActive(2, SavedData.Inst._user_stat.heart <= 4);
    }

    public void ShowTab(TAB_TYPE tab_type)
    {
        OnTabClick(_list_tab[(int)tab_type].GetGameObject());
    }

    void OnTabClick(GameObject btn)
    {
        for (int i = 0; i < _list_tab.Count; i++)
        {
            _list_tab[i].Select(_list_tab[i].GetGameObject() == btn);
        }
    }

    public void BtnActive(int index, bool active)
    {
        UIButton btn = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_free_" + index).GetComponent<UIButton>();
        btn.enabled = active;
        // Setting both enabled and the Disabled state makes the button stop responding and also
        // look inactive.
        btn.state = active ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
    }

    protected override void DoOnButtonUp(GameObject go)
    {
        if (go.name.Equals("btn_close"))
        {
            MainGame.Inst.RemovePopup();
            Show(false, 0.3f);
        }
        else if (go.name.Equals("btn_free_2"))
        {
            MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("heart");
        }
    }
}
