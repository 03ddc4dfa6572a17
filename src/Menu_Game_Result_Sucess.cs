/*
 * Drives the stage-clear popup: it rates the clear with zero to three stars, awards a random box
 * for any star, and handles the buttons that follow. SetStar turns the clear time and the combo
 * shown in maxCombo into one score and matches it against the three ranges from the star_randombox
 * data. ShowStar then saves and shows the stars, and ShowRandomBox shows and stores the box. The
 * lobby and next-stage buttons advance the shared stage counters and let MapChange move to the
 * next map or difficulty and save. Next stage and replay each cost one heart and restart the game
 * state with a stage name built from STAGE_INDEX.
 */
using System.Collections.Generic;
using UnityEngine;

public class Menu_Game_Result_Sucess : Menu
{
    public UILabel clearTime;
    public UILabel maxCombo;
    public UILabel lb_getSpirit;
    public UILabel getExp;
    public GameObject free_btn;

    GameObject resultStar1;
    GameObject resultStar2;
    GameObject resultStar3;

    GameObject backlight;
    GameObject bronze_box;
    GameObject silver_box;
    GameObject gold_box;

    UIButton _btn_free;
    UIButton _btn_next;

    /// <summary>
    /// Turns the next-stage button on or off and sets its NGUI state to match, so a disabled button
    /// also looks disabled.
    /// </summary>
    public void Stage_Check(bool active)
    {
        _btn_next.enabled = active;
        if (active == true)
        {
            _btn_next.state = UIButtonColor.State.Normal;
        }
        else
        {
            _btn_next.state = UIButtonColor.State.Disabled;
        }
    }

    protected override void DoAwake()
    {
        clearTime = this.transform.Find("content/label_clear_time").gameObject.GetComponent<UILabel>();
        maxCombo = this.transform.Find("content/label_nujeok_combo").gameObject.GetComponent<UILabel>();
        lb_getSpirit = this.transform.Find("content/sprite_reward_spirit/Label").gameObject.GetComponent<UILabel>();
        getExp = this.transform.Find("content/sprite_reward_exp/Label").gameObject.GetComponent<UILabel>();

        // Refreshes the separate experience display on the second UI layer when this menu wakes.
        MainGame.Inst._ui_root_layer_2.transform.Find("ui_exp").gameObject.GetComponent<MenuExp>().RefreshUI();

        free_btn = this.transform.Find("btn_heart_free").gameObject;

        resultStar1 = this.transform.Find("content/sprite_start1").gameObject;
        resultStar2 = this.transform.Find("content/sprite_start2").gameObject;
        resultStar3 = this.transform.Find("content/sprite_start3").gameObject;

        backlight = this.transform.Find("content/random_box/backlight").gameObject;
        bronze_box = this.transform.Find("content/random_box/bronze").gameObject;
        silver_box = this.transform.Find("content/random_box/silver").gameObject;
        gold_box = this.transform.Find("content/random_box/gold").gameObject;

        _btn_free = this.transform.Find("btn_to_free").GetComponent<UIButton>();
        _btn_next = this.transform.Find("btn_to_next_stage").GetComponent<UIButton>();
    }

    /// <summary>
    /// Same as Stage_Check, for the free-reward button.
    /// </summary>
    public void BtnActive(bool active)
    {
        _btn_free.enabled = active;
        if (active == true)
        {
            _btn_free.state = UIButtonColor.State.Normal;
        }
        else
        {
            _btn_free.state = UIButtonColor.State.Disabled;
        }
    }

    void ShowRandomBox(int star)
    {
        // All boxes and the backlight are hidden first so only the box for this result shows.
        backlight.SetActive(false);
        bronze_box.SetActive(false);
        silver_box.SetActive(false);
        gold_box.SetActive(false);

        switch (star)
        {
            case 1:
                bronze_box.SetActive(true);
                backlight.SetActive(true);
                break;

            case 2:
                silver_box.SetActive(true);
                backlight.SetActive(true);
                break;

            case 3:
                gold_box.SetActive(true);
                backlight.SetActive(true);
                break;

            // No star: nothing is shown and no box is stored.
            case 0:
                return;
        }

        InsertRandombox(star);
    }

    void InsertRandombox(int star)
    {
        // Maps the star count to a box kind; bronze is the starting value.
        SlotBoxKind sbk = SlotBoxKind.bronze_box;
        switch (star)
        {
            case 1:
                sbk = SlotBoxKind.bronze_box;
                break;

            case 2:
                sbk = SlotBoxKind.silver_box;
                break;

            case 3:
                sbk = SlotBoxKind.gold_box;
                break;
        }

        RandomBoxSlotManager.Inst.InsertSlotInfo(sbk);
        // Flags the random box list as having something new.
        NewCheckManager.Inst.IsNewRandomBox = true;
    }


    public void SetStar(float time)
    {
        BtnActive(true);
        Scriptable_Star_randombox scriptable_star_randombox = MainGame.Inst.GetScriptableObject("star_randombox") as Scriptable_Star_randombox;
        Scriptable_Star_randombox_Element star_1 = scriptable_star_randombox.GetElement(1);
        Scriptable_Star_randombox_Element star_2 = scriptable_star_randombox.GetElement(2);
        Scriptable_Star_randombox_Element star_3 = scriptable_star_randombox.GetElement(3);
        float clear_minutes = time / 60f;

        // maxCombo must already hold numeric text, since Convert.ToSingle throws on anything else;
        // the combo is worth one point per 50 hits.
        float nujeokCombo = System.Convert.ToSingle(maxCombo.text) / 50f;

        // Example: 90 seconds and a 25 combo give 1.5 + 0.5 = 2.0.
        float star_compare_time = clear_minutes + nujeokCombo;

        // Ranges are checked from one star up and the first match wins; a score outside all three
        // gives zero stars.
        if (star_compare_time >= star_1.min && star_compare_time < star_1.max)
        {
            ShowStar(1);
        }
        else if (star_compare_time >= star_2.min && star_compare_time < star_2.max)
        {
            ShowStar(2);
        }
        else if (star_compare_time >= star_3.min && star_compare_time < star_3.max)
        {
            ShowStar(3);
        }
        else
        {
            ShowStar(0);
        }
    }

    void ShowStar(int star)
    {
        // The star count, zero included, is saved for the map and played stage before anything is
        // shown.
        StageStarSaveManager.Inst.SetStageSaveStar(StaticClass_InGame.MAP_INDEX, StaticClass_InGame.STAGE_INDEX_PLAY, star);
        resultStar1.SetActive(false);
        resultStar2.SetActive(false);
        resultStar3.SetActive(false);

        // Stars fill from the first: two stars shows star sprites 1 and 2.
        switch (star)
        {
            case 1:
                resultStar1.SetActive(true);
                break;

            case 2:
                resultStar1.SetActive(true);
                resultStar2.SetActive(true);
                break;

            case 3:
                resultStar1.SetActive(true);
                resultStar2.SetActive(true);
                resultStar3.SetActive(true);
                break;
        }

        ShowRandomBox(star);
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

    void MapChange()
    {
        // Runs after the counters were raised. When STAGE_INDEX_PLAY is 101, STAGE_INDEX_IN_MAP is
        // 100 and STAGE_INDEX is 600 or 1200, play moves to the next difficulty: the stage indexes
        // and the map go back to zero and both difficulty indexes go up.
        if (StaticClass_InGame.STAGE_INDEX_PLAY == 101 && StaticClass_InGame.STAGE_INDEX_IN_MAP == 100)
        {
            if (StaticClass_InGame.STAGE_INDEX == 600 || StaticClass_InGame.STAGE_INDEX == 1200)
            {
                StaticClass_InGame.STAGE_INDEX_PLAY = 1;
                StaticClass_InGame.STAGE_INDEX = 0;
                StaticClass_InGame.STAGE_INDEX_IN_MAP = 0;
                SavedData.Inst._game_stat.current_difficulty_index++;

                SavedData.Inst._game_stat.ui_map_selected = 0;
                SavedData.Inst._game_stat.ui_difficulty_selected++;
                StaticClass_InGame.DIFFICULTY_INDEX++;

                StaticClass_InGame.MAP_INDEX = 0;
            }
        }

        // On every hundredth STAGE_INDEX other than zero, if the map just played is the saved
        // current map for this difficulty, that map index goes up and its stage index starts over.
        // Example: clearing STAGE_INDEX 99 makes it 100 here.
        if (StaticClass_InGame.STAGE_INDEX % 100 == 0)
        {
            if (StaticClass_InGame.STAGE_INDEX != 0)
            {
                // The difficulty read here already includes any step taken in the block above.
                switch (SavedData.Inst._game_stat.current_difficulty_index)
                {
                    case (int)GAME_DIFCULTY_TYPE.NORMAL:
                        if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_n)
                        {
                            SavedData.Inst._game_stat.current_map_index_n++;
                            SavedData.Inst._game_stat.current_stage_index_n = 0;
                        }

                        break;

                    case (int)GAME_DIFCULTY_TYPE.DIFFICULT:
                        if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_d)
                        {
                            SavedData.Inst._game_stat.current_map_index_d++;
                            SavedData.Inst._game_stat.current_stage_index_d = 0;
                        }

                        break;

                    case (int)GAME_DIFCULTY_TYPE.HERO:
                        if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_h)
                        {
                            SavedData.Inst._game_stat.current_map_index_h++;
                            SavedData.Inst._game_stat.current_stage_index_h = 0;
                        }

                        break;
                }

                // Both branches save, so a wrap to index 0 is saved too; other stages are not
                // saved here.
                SavedData.Inst.SaveAll();
            }
            else
            {
                SavedData.Inst.SaveAll();
            }
        }
    }

    protected override void DoOnButtonUp(GameObject go)
    {
        if (go.name.Equals("btn_to_free") == true)
        {
            MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("spirit");
        }
        else if (go.name.Equals("btn_heart_free") == true)
        {
            MainGame.Inst.gameObject.GetComponent<UnityAds>().ShowRewardedAd("heart");
        }
        else if (go.name.Equals("btn_to_lobby") == true)
        {
            MainGame.Inst.RemovePopup();
            Show(false);
            // Returning to the lobby still counts the stage as cleared: the three counters move
            // forward and MapChange runs before the delayed game over.
            StaticClass_InGame.STAGE_INDEX_PLAY++;
            StaticClass_InGame.STAGE_INDEX++;
            StaticClass_InGame.STAGE_INDEX_IN_MAP++;
            MapChange();

            DevelopeCommon.DelayFunCallScale.Inst.CallBack(MainGame.Inst.Delayed_GameOver, 1f);
        }
        else if (go.name.Equals("btn_to_next_stage") == true)
        {
            // Without a heart the click does nothing and the popup stays open.
            if (HeartChargeManager.Inst.ConsumHeart(1) == false)
            {
                return;
            }

            // Items the inventory has run out of are collected first and removed afterwards, so
            // the list is not changed while it is being walked.
            List<string> remove_list = new List<string>();
            Scriptable_Item scriptable_item = MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
            for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; i++)
            {
                string item_key = StaticClass_InGame.CONSUME_ITEM_LIST[i];
                int item_count = SavedData.Inst.GetInvenItemCount(scriptable_item.GetElement(item_key).item_type);

                if (item_count <= 0)
                {
                    remove_list.Add(item_key);
                }
            }

            for (int i = 0; i < remove_list.Count; i++)
            {
                StaticClass_InGame.CONSUME_ITEM_LIST.Remove(remove_list[i]);
            }

            // Each item left in the list costs one from the inventory for the next stage.
            for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; i++)
            {
                string item_key = StaticClass_InGame.CONSUME_ITEM_LIST[i];
                SavedData.Inst.AddItem(scriptable_item.GetElement(item_key).item_type, -1);
            }

            MainGame.Inst.RemovePopup();
            Show(false);
            StaticClass_InGame.STAGE_INDEX_PLAY++;
            StaticClass_InGame.STAGE_INDEX++;
            StaticClass_InGame.STAGE_INDEX_IN_MAP++;
            MapChange();

            // Uses the STAGE_INDEX just raised: 4 becomes 5 and loads stage_6, or stage_1 if
            // MapChange wrapped the index to 0.
            StaticClass_InGame.STAGE_NORMAL = string.Format("stage_{0}", StaticClass_InGame.STAGE_INDEX + 1);
            MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
            MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
        }
        else if (go.name.Equals("btn_to_replay") == true)
        {
            if (HeartChargeManager.Inst.ConsumHeart(1) == false)
            {
                return;
            }

            MainGame.Inst.RemovePopup();
            Show(false);

            // Replay leaves the counters alone, so the same stage name is built again.
            StaticClass_InGame.STAGE_NORMAL = string.Format("stage_{0}", StaticClass_InGame.STAGE_INDEX + 1);
            MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
            MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
        }
    }
}
