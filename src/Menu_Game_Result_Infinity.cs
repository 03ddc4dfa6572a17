/*
 * Fills the infinity-mode result popup each time it is shown and copies its numbers into the game
 * stats. Its only button returns to the lobby after a one-second delayed game over.
 */
using UnityEngine;

public class Menu_Game_Result_Infinity : Menu
{
    UILabel _lb_max_stage;
    UILabel _lb_max_combo;
    UILabel _lb_max_playtime;
    UILabel _lb_spirit;

    protected override void DoAwake()
    {
        _lb_max_stage = DevelopeCommon.DevCommon.GetChild(this.transform, "Text_Box/Label").GetComponent<UILabel>();
        _lb_max_combo = DevelopeCommon.DevCommon.GetChild(this.transform, "Text_Box/Max_Combo/Count").GetComponent<UILabel>();
        _lb_max_playtime = DevelopeCommon.DevCommon.GetChild(this.transform, "Text_Box/Max_Playtime/Time").GetComponent<UILabel>();
        _lb_spirit = DevelopeCommon.DevCommon.GetChild(this.transform, "Text_Box/Spirit/Label").GetComponent<UILabel>();
    }

    void Delayed_SetDragAmount(DevelopeCommon.DelayParam obj)
    {
    }

    protected override void DoStart()
    {

    }

    protected override void DoShow()
    {
        #region refresh UI

        // The best combo is only updated when a combo breaks, so a combo still running at the end
        // is folded in here first.
        if (Menu_Game_NumericCombo.max_combo_count < Menu_Game_NumericCombo.combo_count)
        {
            Menu_Game_NumericCombo.max_combo_count = Menu_Game_NumericCombo.combo_count;
        }

        _lb_max_stage.text = (SavedData.Inst._user_stat.infinite_index + 1).ToString();
        _lb_max_combo.text = Menu_Game_NumericCombo.max_combo_count.ToString();
        Menu_MainMenu_Infinity.sb_timer.Length = 0;
        // Minutes and seconds from play_time, with seconds padded to two digits: 125.4 seconds
        // gives "2 : 05". The shared builder is cleared first.
        Menu_MainMenu_Infinity.sb_timer.AppendFormat("{0} : {1:00}", (int)(Menu_MainMenu_Infinity.play_time / 60f), (int)(Menu_MainMenu_Infinity.play_time % 60f));
        _lb_max_playtime.text = Menu_MainMenu_Infinity.sb_timer.ToString();
        // Spirits gained this run, as the difference from the count at the start.
        _lb_spirit.text = "x " + (StaticClass_InGame.SPIRIT_COUNT - StaticClass_InGame.START_SPIRIT_COUNT).ToString();

        #endregion
        #region game stat data save

        // Stores the values shown above into the game stats.
        SavedData.Inst._game_stat.infinity_time = Menu_MainMenu_Infinity.play_time;
        SavedData.Inst._game_stat.infinity_stage = SavedData.Inst._user_stat.infinite_index;
        SavedData.Inst._game_stat.infinity_combo = Menu_Game_NumericCombo.max_combo_count;

        #endregion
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
    }
}
