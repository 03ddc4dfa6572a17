/*
 * Lobby state. The main menu and each lobby popup are created from asset bundles the first time
 * they are needed, then hidden on Exit and reused. Button clicks are dispatched by object name to
 * open popups or to start an infinite or boss raid game. setStageFromSavedData turns saved
 * progress into the StaticClass_InGame stage values that StateGame reads.
 */
using UnityEngine;
using DevelopeCommon;

// 로비: 메인 화면과 로비 팝업(한 번 만들고 다시 쓴다)
public class StateMainMenu : State
{
    /// <summary>
    /// Each menu field is null until its first use and is kept afterwards.
    /// </summary>
    Menu_MainMenu _menu_main;
    Menu_MainMenu_GameStart _game_start;
    Menu_MainMenu_Event _event;
    Menu_MainMenu_PvP _pvp;
    Menu_MainMenu_Shop _shop;
    Menu_MainMenu_ABC _abc;
    Menu _pvp_reward;

    public override string GetStateStr()
    {
        return CONSTANT.STATE_MAIN_MENU;
    }

    public override void Enter()
    {
        MainGame.Inst.Game_Section = GAME_SECTION.LOBBY;
        AudioController.PlayMusic(MainGame.Inst.GetSound("SOUND_BM_LOBBY"));

        // The main menu is created once and shown again on every Enter.
        if (_menu_main == null)
        {
            _menu_main = AssetBundleInstance.Load("ab_inst_ui", "ui_main_menu", MainGame.Inst._ui_root_layer_1.transform).AddComponent<Menu_MainMenu>();
            _menu_main.LinkStateToMenu(this);
        }
        _menu_main.Show(true, 0f);
        MainGame.Inst._ui_root_layer_2.transform.Find("ui_exp").GetComponent<MenuExp>().RefreshUI();
    }

    public override void Exit()
    {
        // Exit only deactivates the menus; the next Enter reuses them.
        Menu[] menus = { _menu_main, _game_start, _event, _pvp, _shop, _abc, _pvp_reward };
        foreach (Menu menu in menus)
        {
            if (menu != null)
            {
                menu.gameObject.SetActive(false);
            }
        }
    }

    public override void OnButtonUp(GameObject go)
    {
        switch (go.name)
        {
            case "btn_stage_start":
                // The stage values are set before the game start popup opens, so the popup sees
                // the current stage.
                setStageFromSavedData();
                _game_start = OpenPopup(_game_start, "ui_game_start");
                break;
            case "btn_event":
                _event = OpenPopup(_event, "ui_event");
                break;
            case "btn_pvp":
                _pvp = OpenPopup(_pvp, "ui_pvp");
                break;
            case "btn_abc":
                _abc = OpenPopup(_abc, "ui_abc");
                break;
            case "btn_infinity":
                StaticClass_InGame.CONSUME_ITEM_LIST.Clear(); // 로비에서 바로 시작하는 판에는 고른 소모 아이템이 없다
                Menu_MainMenu_Infinity.play_time = 0f;
                MainGame.Inst.Game_Mode = GAME_MODE.INFINITE;
                MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
                break;
            case "btn_boss_raid":
                StaticClass_InGame.CONSUME_ITEM_LIST.Clear();
                // A boss raid always starts at boss stage 1. The challenge is recorded and saved
                // before the state changes.
                StaticClass_InGame.BOSS_STAGE_NUM = 1;
                SavedData.Inst.BossStageChallenge();
                SavedData.Inst.SaveAll();
                MainGame.Inst.Game_Mode = GAME_MODE.BOSS_RAID;
                MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
                break;
            case "btn_pvp_reward_close":
                // This pops the top of the popup stack, then hides the reward popup.
                MainGame.Inst.RemovePopup();
                _pvp_reward.Show(false, 0f);
                break;
        }
    }

    // 처음 열 때 만들어 UI Root_Layer2 에 두고, 보이고, 팝업 스택에 넣는다
    T OpenPopup<T>(T menu, string asset_name) where T : Menu
    {
        // Opening a popup that is already active returns it without pushing it again, so one popup
        // never takes two stack entries. A hidden popup is shown and pushed again.
        if (menu == null)
        {
            menu = AssetBundleInstance.Load("ab_inst_ui", asset_name, MainGame.Inst._ui_root_layer_2.transform).AddComponent<T>();
            menu.LinkStateToMenu(this);
        }
        else if (menu.gameObject.activeSelf)
        {
            return menu;
        }
        menu.Show(true, 0f);
        MainGame.Inst.AddPopup(PopupKind.Lobby, menu.gameObject);
        return menu;
    }

    // 저장된 진행도에서 다음에 할 스테이지를 고른다
    void setStageFromSavedData()
    {
        GameStat game_stat = SavedData.Inst._game_stat;
        int[] map_index = { game_stat.current_map_index_n, game_stat.current_map_index_d, game_stat.current_map_index_h };
        int[] stage_index = { game_stat.current_stage_index_n, game_stat.current_stage_index_d, game_stat.current_stage_index_h };
        int difficulty = game_stat.current_difficulty_index;
        Scriptable_Stage sc_stage = MainGame.Inst.GetScriptableObject("stage") as Scriptable_Stage;
        // Total stage indexes here use 600 per difficulty and 100 per map. If the last row's id
        // number is 1800, last_stage is 1799, which gives map 599/100 = 5 and stage 99.
        int last_stage = DevCommon.ParseDigit(sc_stage._list[sc_stage._list.Count - 1].id) - 1;
        if (HelperClass.GetCurrentStageToConvertedTotalStageIndex() > last_stage) // 진행도가 표의 마지막 스테이지를 넘으면 마지막 스테이지를 한다
        {
            map_index[difficulty] = last_stage % 600 / 100;
            stage_index[difficulty] = last_stage % 100;
        }

        StaticClass_InGame.DIFFICULTY_INDEX = difficulty;
        StaticClass_InGame.MAP_INDEX = map_index[difficulty];
        StaticClass_InGame.STAGE_INDEX_IN_MAP = stage_index[difficulty];
        // STAGE_INDEX_PLAY is the one-based stage number within the map.
        StaticClass_InGame.STAGE_INDEX_PLAY = stage_index[difficulty] + 1;
        StaticClass_InGame.STAGE_INDEX = HelperClass.GetCurrentStageToConvertedTotalStageIndexByInput(difficulty, map_index[difficulty], stage_index[difficulty]);
        // STAGE_INDEX is zero-based, so index 0 becomes "stage_1".
        StaticClass_InGame.STAGE_NORMAL = string.Format("stage_{0}", StaticClass_InGame.STAGE_INDEX + 1);
    }

    public void Start_Normal_Stage_Game()
    {
        setStageFromSavedData();
        MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
        MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
    }

    public void ShowShop(TAB_TYPE tab_type)
    {
        _shop = OpenPopup(_shop, "ui_shop");
        // The tab is switched even when the shop was already open.
        _shop.ShowTab(tab_type);
    }

    public void PvPRewardPopup()
    {
        _pvp_reward = OpenPopup(_pvp_reward, "ui_pvp_reward");

        // Every row except the template is destroyed, and the hidden template is cloned once per
        // reward. Unity destroys at the end of the frame, so old rows still exist while the new
        // ones are added.
        Transform template = DevCommon.FindHierachyTmByNameEquals(_pvp_reward.transform, "item_root");
        Transform grid = template.parent;
        for (int i = grid.childCount - 1; i >= 0; --i)
        {
            if (grid.GetChild(i) != template)
            {
                Destroy(grid.GetChild(i).gameObject);
            }
        }
        template.gameObject.SetActive(false);

        for (int i = 0; i < Menu_MainMenu_PvP._list_pvp_reward.Count; ++i)
        {
            net_common.ST_PvP_Info.ST_PvP_Reward reward = Menu_MainMenu_PvP._list_pvp_reward[i];
            Transform row = DevCommon.InstantiateFromMemory(template, "reward_" + i, Vector3.zero, Quaternion.identity, grid);
            row.Find("lb_rank").GetComponent<UILabel>().text = "~" + reward.value; // 이 순위까지
            // The cast prints the ITEM_TYPE name of reward_type, or the number if that value is
            // not defined.
            row.Find("lb_reward").GetComponent<UILabel>().text = string.Format("{0} x{1}", (ITEM_TYPE)reward.reward_type, reward.reward_count);
        }
    }

    public void DungeonSelectUI(string name)
    {
        // The selected map comes from the digits in the clicked object's name.
        SavedData.Inst._game_stat.ui_map_selected = DevCommon.ParseDigit(name);
    }

    public Menu_MainMenu_Shop GetShop() { return _shop; }
    public Menu_MainMenu_GameStart GetGameStart() { return _game_start; }
    public Menu_MainMenu_ABC GetABC() { return _abc; }
    public Menu_MainMenu GetMainMenu() { return _menu_main; }
}
