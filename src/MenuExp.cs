/*
 * Shows the selected hero's level and experience. The three widgets are found by child name in
 * Awake, so RefreshUI works only after Awake.
 */
using UnityEngine;

// 경험치 바 (scene: UI Root_Layer2/ui_exp)
public class MenuExp : MonoBehaviour
{
    UILabel _lb_level;
    UILabel _lb_exp;
    UISprite _sp_gauge;

    void Awake()
    {
        _lb_level = transform.Find("lb_level").GetComponent<UILabel>();
        _lb_exp = transform.Find("lb_exp").GetComponent<UILabel>();
        _sp_gauge = transform.Find("gauge").GetComponent<UISprite>();
    }

    public void RefreshUI()
    {
        HeroStat hero = SavedData.Inst.GetCurSelectedHeroStat();
        Scriptable_Level sc_level = MainGame.Inst.GetScriptableObject("level") as Scriptable_Level;
        Scriptable_Level_Element element = sc_level.GetElement(hero.level_index);
        int need_exp = element != null ? element.need_exp : 0;

        _lb_level.text = "Lv." + (hero.level_index + 1);
        _lb_exp.text = hero.exp + "/" + need_exp;
        // A missing level entry or a need of 0 shows a full gauge; 30 of 120 exp gives 0.25.
        _sp_gauge.fillAmount = need_exp > 0 ? Mathf.Clamp01((float)hero.exp / need_exp) : 1f;
    }
}
