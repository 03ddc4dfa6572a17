/*
 * Wraps a stat button and its arrow sprite. Enabling shows the arrow as arrow_gold and plays its
 * tween, while disabling hides the arrow and stops the tween.
 */
using UnityEngine;

public class Menu_Hero_Stat_Btn
{
    public Menu_Hero_Stat_Btn(Transform _transform)
    {
        _btn = _transform.GetComponent<UIButton>();
        _arrow = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "arrow").GetComponent<UISprite>();
    }
    public void EnableBtn(bool is_enable)
    {
        _btn.isEnabled = is_enable;
        if (is_enable == true)
        {
            _arrow.enabled = true;
            _arrow.spriteName = "arrow_gold";
            DevelopeCommon.DevCommon.TweenPlay(_arrow.transform, true);
        }
        else
        {
            _arrow.enabled = false;
            DevelopeCommon.DevCommon.TweenStop(_arrow.transform);

        }
    }

    UIButton _btn = null;
    UISprite _arrow = null;
}
