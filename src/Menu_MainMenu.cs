/*
 * Lobby counters: DoAwake finds three labels by name, and DoRefreshUI writes the heart, spirit and
 * crown counts from the saved user stats into them. DoShow passes REFRESH_UI_ALL, but DoRefreshUI
 * ignores the event name and always rewrites all three.
 */
using UnityEngine;

// 로비 화면: 하트, 스피릿, 크라운
public class Menu_MainMenu : Menu
{
    UILabel _lb_heart;
    UILabel _lb_spirit;
    UILabel _lb_crown;

    protected override void DoAwake()
    {
        _lb_heart = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "lb_heart").GetComponent<UILabel>();
        _lb_spirit = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "lb_spirit").GetComponent<UILabel>();
        _lb_crown = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "lb_crown").GetComponent<UILabel>();
    }

    protected override void DoShow()
    {
        DoRefreshUI(GAME_EVENT.REFRESH_UI_ALL);
    }

    protected override void DoRefreshUI(string event_name)
    {
        UserStat user_stat = SavedData.Inst._user_stat;
        _lb_heart.text = user_stat.heart.ToString();
        _lb_spirit.text = user_stat.spirit_count.ToString();
        _lb_crown.text = user_stat.crown.ToString();
    }
}
