/*
 * Handles the stage-failed popup: back to the lobby after a one-second delayed game over, a
 * rewarded ad for a heart, or a replay that costs one heart.
 */
using UnityEngine;

public class Menu_Game_Result_Fail : Menu
{
    public GameObject free_btn;

    protected override void DoAwake()
    {
        free_btn = this.transform.Find("btn_heart_free").gameObject;
    }

    void Delayed_SetDragAmount(DevelopeCommon.DelayParam obj)
    {
    }

    protected override void DoStart()
    {
    }

    protected override void DoUpdate()
    {

    }

    protected override void DoOnButtonUp(GameObject go)
    {
        if (go.name.Equals("btn_to_lobby") == true)
        {
            MainGame.Inst.RemovePopup();
            Show(false);
            DevelopeCommon.DelayFunCallScale.Inst.CallBack(MainGame.Inst.Delayed_GameOver, 1f);
        }
        else if (go.name.Equals("btn_heart_free") == true)
        {
            MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("heart");
        }
        else if (go.name.Equals("btn_to_replay") == true)
        {
            // Without a heart to spend, the click does nothing and the popup stays open.
            if (HeartChargeManager.Inst.ConsumHeart(1) == false)
            {
                return;
            }
            MainGame.Inst.RemovePopup();
            Show(false);

            // Replays the same stage: the name is one above STAGE_INDEX, so index 4 loads stage_5.
            StaticClass_InGame.STAGE_NORMAL = string.Format("stage_{0}", StaticClass_InGame.STAGE_INDEX + 1);
            MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
            MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
        }
    }
}
