/*
 * Wraps one ranking row's transform, filling its labels and rank sprite by child path and
 * destroying the row on Delete.
 */
using UnityEngine;

// PvP 랭킹 한 줄 (Menu_MainMenu_PvP 가 item_root 를 복제해 만든 것)
public class Rank_Item
{
    private Transform _item_tm;

    public Rank_Item(Transform item_tm, Menu_MainMenu_PvP owner)
    {
        _item_tm = item_tm;
    }

    public void SetData(string level, string user_id, string pvp_point, int ranking)
    {
        Label("lb_level").text = "Lv." + level;
        Label("lb_id").text = user_id;
        Label("lb_point").text = pvp_point;

        // 1~3 위는 메달 그림, 나머지는 순위 숫자
        UILabel lb_rank = Label("rank/Sprite/Label");
        lb_rank.text = ranking.ToString();
        // Ranks 1 to 3 show sprites "rank1" to "rank3" with the number hidden; lower ranks show
        // the number on the generic box sprite.
        lb_rank.gameObject.SetActive(ranking > 3);
        _item_tm.Find("rank/Sprite").GetComponent<UISprite>().spriteName = ranking <= 3 ? "rank" + ranking : "Popup_Inventory_02_box";
    }

    private UILabel Label(string path)
    {
        return _item_tm.Find(path).GetComponent<UILabel>();
    }

    public void Delete()
    {
        Object.Destroy(_item_tm.gameObject);
    }
}
