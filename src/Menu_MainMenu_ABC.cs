/*
 * Popup showing the remaining challenge count. Buttons are told apart by the released object's
 * name. Closing removes the popup and hides it over 0.3 s. The free button only starts a rewarded
 * ad tagged "challenge", and the label changes only when Challenge_Count_Refresh runs again.
 */
using UnityEngine;
using DevelopeCommon;

// 'ABC' 도전 팝업 (뷰 ui_abc): 남은 도전 횟수, 광고로 도전 1회 추가 (btn_challenge_free)
public class Menu_MainMenu_ABC : Menu
{
    UILabel _lb_challenge_count;

    protected override void DoAwake()
    {
        _lb_challenge_count = DevCommon.FindHierachyTmByNameEquals(_transform, "lb_challenge_count").GetComponent<UILabel>();
    }

    protected override void DoShow()
    {
        Challenge_Count_Refresh();
    }

    public void Challenge_Count_Refresh()
    {
        _lb_challenge_count.text = SavedData.Inst._user_stat.ABC_count.ToString();
    }

    protected override void DoOnButtonUp(GameObject go)
    {
        if (go.name.Equals("btn_close"))
        {
            MainGame.Inst.RemovePopup();
            Show(false, 0.3f);
        }
        else if (go.name.Equals("btn_challenge_free"))
        {
            MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("challenge");
        }
    }
}
