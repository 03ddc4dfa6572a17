/*
 * Wraps a skill button and the halo sprite found by name beneath it; Select shows or hides the
 * halo, and the sprite change is handed to DevCommon.
 */
using UnityEngine;

public class Menu_Hero_SkillBtn
{
    public Menu_Hero_SkillBtn(Transform tm)
    {
        _btn = tm.GetComponent<UIButton>();
        _halo = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(tm, "halo").GetComponent<UISprite>();
    }
    public void Select(bool is_select)
    {
        if (is_select == true)
        {
            _halo.enabled = true;
        }
        else
        {
            _halo.enabled = false;

        }
    }
    public void ChangeNguiButtonSprite(string sprite_name)
    {
        DevelopeCommon.DevCommon.ChangeNguiButtonSprite(_btn, sprite_name);
    }

    UISprite _halo = null;
    UIButton _btn = null;
}
