/*
 * Result popup for a cleared boss stage. DoAwake binds the public labels and sprites by fixed
 * child paths under "content", replacing any values assigned beforehand. The only behaviour is the
 * lobby button: it removes the popup, fades this menu out over 0.3 s and schedules MainGame's
 * delayed game-over.
 */
using UnityEngine;
using System;

using DevelopeCommon;

public class Menu_Boss_Result_Sucess : Menu
{
    public UILabel clearTime;
    public UILabel maxCombo;
    public UISprite elemental1;
    public UILabel count1;
    public UISprite elemental2;
    public UILabel count2;

    //---------------------------------------------------------------------------
    //! UI event
    //---------------------------------------------------------------------------
    protected override void DoAwake()
    {
        clearTime = transform.Find("content/label_clear_time").gameObject.GetComponent<UILabel>();
        maxCombo = transform.Find("content/label_nujeok_combo").gameObject.GetComponent<UILabel>();
        elemental1 = transform.Find("content/sprite_reward_element1/icon").gameObject.GetComponent<UISprite>();
        count1 = transform.Find("content/sprite_reward_element1/Label").gameObject.GetComponent<UILabel>();
        elemental2 = transform.Find("content/sprite_reward_element2/icon").gameObject.GetComponent<UISprite>();
        count2 = transform.Find("content/sprite_reward_element2/Label").gameObject.GetComponent<UILabel>();
    }

    protected override void DoStart()
    {

    }

    protected override void DoUpdate()
    {   

    }

    protected override void DoOnButtonUp(GameObject go)
    {
        if (go.name.Equals("btn_to_lobby"))
        {
            MainGame.Inst.RemovePopup();
            Show(false, 0.3f);
            // The 1.0 s delay outlasts the fade-out, which takes about 0.33 s including the -0.1
            // overshoot, so game-over fires after the popup is gone.
            DelayFunCallScale.Inst.CallBack(MainGame.Inst.Delayed_GameOver, 1.0f);
        }
    }
}
