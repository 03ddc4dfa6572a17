/*
 * Handles the pause popup's two buttons. Both restore time scale 1 and close the popup, and the
 * lobby button also hides the combo display and schedules Delayed_GameOver one second later.
 */
using UnityEngine;

public class Menu_Game_Pause : Menu
{
    protected override void DoAwake()
    {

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
            PlaymakerManager.Inst.ShowNumericCombo(false);
            Time.timeScale = 1f;
            MainGame.Inst.RemovePopup();
            Show(false);
            DevelopeCommon.DelayFunCallScale.Inst.CallBack(MainGame.Inst.Delayed_GameOver, 1f);
        }
        else if (go.name.Equals("btn_to_continue") == true)
        {
            Time.timeScale = 1f;
            MainGame.Inst.RemovePopup();
            Show(false);
        }
    }
}
