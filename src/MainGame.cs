/*
 * Acts as the scene-wide singleton that owns the game's state machine, routes input and drives
 * per-frame work. Awake registers the main menu, login and game states and makes the main menu
 * current, so Start's switch to login has a state to exit. ChangeState then swaps states by name
 * string, picks battle music and empties the popup stack. Popups shown in any state are pushed
 * onto a stack that the Escape key unwinds one entry per press, with per-kind follow-up while in
 * the game state. Update also releases queued rewards one at a time, runs the current state's
 * processing and freezes time once the pause menu is fully shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DevelopeCommon;

public class MainGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the class reaches its own members through it as well
    /// as through this.
    /// </summary>
    public static MainGame Inst { get; protected set; }

    /// <summary>
    /// Forced to false in Awake whenever DevCommon.IsMobile() reports true, so the inspector value
    /// only holds on other platforms.
    /// </summary>
    public bool _is_debug = true;

    public GameObject _ui_root_layer_1;
    public GameObject _ui_root_layer_2;
    public GameObject _ui_root_layer_3;
    public TEXT_NATION text_nation = TEXT_NATION.KOREA;
    public SERVER_TYPE _server_type;

    /// <summary>
    /// Candidate hosts returned by GetServerAddr according to _server_type.
    /// </summary>
    public string _server_amazon = "game-server.example";
    public string _server_test_1 = "192.168.0.2";
    public string _server_test_2 = "192.168.0.12";

    public GameObject _world_root;

    public Camera _ngui_camera;
    public Camera NguiCamera
    {
        get { return _ngui_camera; }
    }

    /// <summary>
    /// Filled in Awake by setGameState; ChangeState and GetState search it by each state's
    /// GetStateStr value, and a name shared by two entries would make ChangeState switch twice in
    /// one call.
    /// </summary>
    public List<State> _list_state = new List<State>();
    /// <summary>
    /// Set to the main menu state in setGameState, so the first ChangeState already has a state to
    /// call Exit on.
    /// </summary>
    private State _current_state = null;

    public StateLogin _state_login;
    public StateMainMenu _state_main_menu;
    public StateGame _state_game;

	/// <summary>
	/// Pairs a popup object with its kind so the Escape handler in Update can decide how to close
	/// it.
	/// </summary>
	public class PopupInfo
	{
		public PopupKind kind;
		public GameObject popup;
	}
	/// <summary>
	/// The most recently shown popup is on top; Escape pops one per press, and ChangeState clears
	/// the stack on every matching state switch.
	/// </summary>
	public Stack<PopupInfo> _popup_stack = new Stack<PopupInfo>();
	public void AddPopup( PopupKind kind, GameObject go )
	{
		PopupInfo pop_info = new PopupInfo();
		pop_info.kind = kind;
		pop_info.popup = go;
		_popup_stack.Push( pop_info );
	}

	/// <summary>
	/// Returns null on an empty stack instead of letting Pop throw; Update only calls it after
	/// checking that GetStackCount is non-zero.
	/// </summary>
	public PopupInfo RemovePopup()
	{
		if ( _popup_stack.Count <= 0 )
			return null;

		PopupInfo pop_info = _popup_stack.Pop();

		return pop_info;
	}

	public int GetStackCount()
	{
		return _popup_stack.Count;
	}

	public void StackClear()
	{
		_popup_stack.Clear();
	}

	/// <summary>
	/// Lookup by name filled through AddScriptableObject; GetScriptableObject uses the indexer, so
	/// asking for a name that was never added throws KeyNotFoundException.
	/// </summary>
	private Dictionary<string, ScriptableObject> _dic_scriptable_object = new Dictionary<string, ScriptableObject>();
    /// <summary>
    /// Objects queued for Destroy by DeleteIngameObjects and DeleteLobbyObjects respectively.
    /// </summary>
    private List<GameObject> _list_to_delete_ingame_object = new List<GameObject>();
    private List<GameObject> _list_to_delete_lobby_object = new List<GameObject>();

    /// <summary>
    /// Reward kind applied by Reward; values taken from reward_queue are discarded, so each queued
    /// entry only stands for one application of whatever _reward holds at that moment.
    /// </summary>
    public static string _reward = string.Empty;
    public static Queue<int> reward_queue = new Queue<int>();
	DailyMission _daily_mission = new DailyMission();
	/// <summary>
	/// Gate for UpdateRewardQueue: a queued reward is released only on a frame where this is false,
	/// and it is set back to true right afterwards.
	/// </summary>
	public bool Is_Wait = true;

	public GAME_SECTION Game_Section { get; set; }
	public GAME_MODE Game_Mode { get; set; }

    private Scriptable_Sound _sc_sound;

    public Hero HeroMain { get; set; }
    public Hero HeroPVP { get; set; }
    public Hero OpponentHeroMain { get; set; }

    public MonsterBoss Boss_Monster_Ref { get; set; }
    public bool Is_PVP_Ready { get; set; }
    public bool Is_Game_Play_Ready { get; set; }

	public bool Is_Volume { get; set;}

	Menu_Game_Pause game_pause = null;

    /// <summary>
    /// Order matters here: setGameState must run in Awake so that _current_state exists before
    /// Start calls ChangeState.
    /// </summary>
    private void Awake()
    {
        Inst = this;
        Application.runInBackground = true;

        StaticClass.Reset();

        setGameState();

        if (DevCommon.IsMobile() == true)
#pragma warning disable 0162
            _is_debug = false;
#pragma warning restore 0162

        Application.targetFrameRate = 27;
        Is_PVP_Ready = false;

        Is_Volume = true;

        Game_Section = GAME_SECTION.LOBBY;
    }

    /// <summary>
    /// Switching to login exits the main menu state chosen in setGameState; the three listeners
    /// route boss and PVP outcomes to the handlers near the end of the class.
    /// </summary>
    void Start()
    {
        this.ChangeState(CONSTANT.STATE_LOGIN);

        Broadcaster.EnableListener(GAME_EVENT.BOSS_DEAD, OnGameEvent_BossDead);
        Broadcaster.EnableListener(GAME_EVENT.PVP_WIN, OnGameEvent_PVPWin);
        Broadcaster.EnableListener(GAME_EVENT.PVP_LOSE, OnGameEvent_PVPLose);
    }

    private void OnApplicationQuit()
    {
    }

    public void AddDebug(string format, params object[] args)
    {
    }

    /// <summary>
    /// Tears down a finished match: recycles pooled effects, monsters, gimmicks and head UI, drops
    /// pending scaled delayed calls and time-change locks, resets in-game statics, destroys queued
    /// objects, clears the boss reference and readiness flags, then forces a garbage collection.
    /// </summary>
    public void Reset_InGame_Exit()
    {
        FxEffectManager.Inst.RecycleAll();
        BossSpawnManager.Inst.Reset_Exit();
        MonsterManager.Inst.RecycleAll();
        MonsterSpawnManager.Inst.Reset_InGame_Exit();
        GimmickManager.Inst.RecycleAll();
        HeadUI.Inst.RecycleAll();

        DelayFunCallScale.Inst.ClearAll();
        DelayFunCallTimeChange.Inst.ReleaseLockAll();

        StaticClass_InGame.Reset_Exit();
        ComboChainManager.Inst.Reset_Exit();
        CoinCreator.Inst.Reset_Exit();

        DeleteIngameObjects();

        Boss_Monster_Ref = null;
        Is_PVP_Ready = false;
        Is_Game_Play_Ready = false;
        System.GC.Collect();
    }

    /// <summary>
    /// Lighter counterpart run when a match begins: only the delayed-call queues, combo chain and
    /// coin creator are reset, while pools and in-game statics are left as they are.
    /// </summary>
    public void Reset_InGame_Start()
    {
        DelayFunCallScale.Inst.ClearAll();
        DelayFunCallTimeChange.Inst.ReleaseLockAll();

        ComboChainManager.Inst.Reset_Start();
        CoinCreator.Inst.Reset_Start();
    }

    /// <summary>
    /// Any server type other than SERVER_AWS and SERVER_TEST_1 falls through to _server_test_2.
    /// </summary>
    public string GetServerAddr()
    {
        if (_server_type == SERVER_TYPE.SERVER_AWS)
        {
            return _server_amazon;
        }
        else if (_server_type == SERVER_TYPE.SERVER_TEST_1)
        {
            return _server_test_1;
        }
        else
        {
            return _server_test_2;
        }
    }

    /// <summary>
    /// Init is called on each state in list order (main menu, login, game) before any of them is
    /// entered.
    /// </summary>
    void setGameState()
    {
        _list_state.Add(_state_main_menu);
        _list_state.Add(_state_login);
        _list_state.Add(_state_game);

        for (int i = 0; i < _list_state.Count; ++i)
        {
            State state = _list_state[i];
            state.Init();
        }

        _current_state = _state_main_menu;
    }

    public void DungeonSelectUI(string name)
    {
        _state_main_menu.DungeonSelectUI(name);
    }

    /// <summary>
    /// Linear search by state name; an unknown name trips the debug assertion and returns null, so
    /// callers must handle null.
    /// </summary>
    public State GetState(string state_name)
    {
        for (int i = 0; i < _list_state.Count; ++i)
        {
            if (_list_state[i].GetStateStr().Equals(state_name))
            {
                return _list_state[i];
            }
        }

        DevDebug.Assert(false, "GetState is invalid : {0}", state_name);

        return null;
    }

    public void OnDestroy()
    {
        Inst = null;
    }

    /// <summary>
    /// The steps before the switch run even when no state matches str_state: leaving for the main
    /// menu schedules destruction of the login object 0.3 scaled seconds later, and entering either
    /// game state starts music for Inst.Game_Mode, falling back to the first battle track for any
    /// other mode.
    /// </summary>
    public void ChangeState(string str_state)
    {
        if (str_state == CONSTANT.STATE_MAIN_MENU)
        {
            DelayFunCallScale.Inst.CallBack(0.3f, default(DelayParam), (param) =>
            {
                if (Inst._state_login.GetLoginObject() != null)
                {
                    Object.Destroy(Inst._state_login.GetLoginObject());
                }
            });
        }

        if (str_state.Equals(CONSTANT.STATE_GAME) || str_state.Equals(CONSTANT.STATE_GAME_P2P))
        {
            switch (Inst.Game_Mode)
            {
                case GAME_MODE.INFINITE:
                    {
                        AudioController.PlayMusic(Inst.GetSound("SOUND_BM_INFINITY"));
                        break;
                    }
                case GAME_MODE.PVP:
                    {
                        AudioController.PlayMusic(Inst.GetSound("SOUND_BM_PVP"));
                        break;
                    }
                case GAME_MODE.BOSS_RAID:
                    {
                        AudioController.PlayMusic(Inst.GetSound("SOUND_BM_RAID"));
                        break;
                    }
                default:
                    {
                        AudioController.PlayMusic(Inst.GetSound("SOUND_BM_BATTLE_01"));
                        break;
                    }
            }
        }

        // Passing the current state's own name exits and re-enters it. The stack is cleared on
        // each switch so Escape in the new state does not pop the old state's popups.
        for (int i = 0; i < _list_state.Count; ++i)
        {
            if (_list_state[i].GetStateStr() == str_state)
            {
                _current_state.Exit();
                _current_state = _list_state[i];
                _current_state.Enter();
				
				StackClear();
                
            }
        }
    }

    public bool IsSameState(State state)
    {
        if (_current_state == state)
            return true;
        return false;
    }

    /// <summary>
    /// "heart" adds 12 hearts and disables shop button index 2 and the game-start button when those
    /// menus exist; "challenge" adds one to ABC_count and refreshes that counter. Any other value
    /// changes nothing, yet data is still saved and the main menu UI refreshed.
    /// </summary>
    void Reward()
    {
        switch (_reward)
        {
            case "heart":
                ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_heart"), 12), true);
                SavedData.Inst.AddItem(ITEM_TYPE.HEART, 12);
                
                if (_state_main_menu.GetShop() != null)
                {
                    _state_main_menu.GetShop().BtnActive(2, false);
                }

                if (_state_main_menu.GetGameStart() != null)
                {
                    _state_main_menu.GetGameStart().BtnActive(false);
                }

                break;
            case "challenge":
                ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_challenge"), 1), true);
                SavedData.Inst._user_stat.ABC_count += 1;
                _state_main_menu.GetABC().Challenge_Count_Refresh();
                break;
        }
        SavedData.Inst.SaveAll();

        if (Inst._state_main_menu.GetMainMenu() != null)
        {
            Inst._state_main_menu.GetMainMenu().RefreshUI(GAME_EVENT.REFRESH_UI_ALL);
        }
    }

    public void ResetRewardQueue()
    {
        Is_Wait = true;
    }

    /// <summary>
    /// Returns early until SavedData, GameClient and the singleton exist. When Is_Wait is false,
    /// one entry is dequeued and Reward applied, then Is_Wait returns to true even if the queue was
    /// empty, so each release handles at most one reward.
    /// </summary>
    public void UpdateRewardQueue()
    {
        if (SavedData.Inst == null)
        {
            return;
        }

        if (GameClient.Inst == null)
        {
            return;
        }

        if (Inst == null)
        {
            return;
        }

		if (Is_Wait == false)
        {
            if (reward_queue.Count > 0)
            {
                reward_queue.Dequeue();
                Reward();
                Debug.Log("UpdateRewardQueue Dequeue");
            }

            Is_Wait = true;
            return;
        }
    }

    /// <summary>
    /// Escape closes only the top popup; with none open it pauses during a match or otherwise asks
    /// whether to quit.
    /// </summary>
    void Update()
    {
        UpdateRewardQueue();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (Inst.GetStackCount() == 0)
			{
                if (_current_state == _state_game)
                {
                    PausePopup();
                }
                else
                {
                    // Confirming sets IS_APPLICATION_QUIT before calling Application.Quit.
                    Dialogue.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_game_over), DIALOGUE_TYPE.YES_NO, (ret_bool) =>
                    {
                        if (ret_bool == true)
                        {
                            StaticClass_InGame.IS_APPLICATION_QUIT = true;
                            Application.Quit();
                        }
                    });
                }
			}
			else
			{   
				// Outside the game state the kind is ignored and the popup is simply hidden below.
				PopupInfo popup_info= Inst.RemovePopup();

                if (_current_state == _state_game)
                {
                    switch (popup_info.kind)
                    {
                        case PopupKind.Narration:
                            {
                                // While the narration's back button is showing, the popup is
                                // pushed back and Update returns at once, which also skips this
                                // frame's state Process and pause check.
                                if (popup_info.popup.GetComponent<Menu_Game_Narration>().Back_Btn_Narration().activeSelf == true)
                                {
                                    Inst.AddPopup(popup_info.kind, popup_info.popup);
                                    return;
                                }
                                break;
                            }
                        case PopupKind.Pause:
                            {
                                // Undoes the freeze applied by the pause check at the end of
                                // Update.
                                Time.timeScale = 1;
                                break;
                            }
                        case PopupKind.Result_sucess:
                            {
                                // Advances to the next stage; when STAGE_INDEX becomes a multiple
                                // of 100, e.g. 199 to 200, the current difficulty's map index
                                // moves on and becomes the selected map, and its stage index
                                // restarts at 0 before saving.
                                StaticClass_InGame.STAGE_INDEX_PLAY++;
                                StaticClass_InGame.STAGE_INDEX++;
                                StaticClass_InGame.STAGE_INDEX_IN_MAP++;
                                if (StaticClass_InGame.STAGE_INDEX % 100 == 0)
                                {
                                    switch (SavedData.Inst._game_stat.current_difficulty_index)
                                    {
                                        case (int)GAME_DIFCULTY_TYPE.NORMAL:
                                            {
                                                SavedData.Inst._game_stat.current_map_index_n++;
                                                SavedData.Inst._game_stat.ui_map_selected = SavedData.Inst._game_stat.current_map_index_n;
                                                SavedData.Inst._game_stat.current_stage_index_n = 0;
                                                break;
                                            }
                                        case (int)GAME_DIFCULTY_TYPE.DIFFICULT:
                                            {
                                                SavedData.Inst._game_stat.current_map_index_d++;
                                                SavedData.Inst._game_stat.ui_map_selected = SavedData.Inst._game_stat.current_map_index_d;
                                                SavedData.Inst._game_stat.current_stage_index_d = 0;
                                                break;
                                            }
                                        case (int)GAME_DIFCULTY_TYPE.HERO:
                                            {
                                                SavedData.Inst._game_stat.current_map_index_h++;
                                                SavedData.Inst._game_stat.ui_map_selected = SavedData.Inst._game_stat.current_map_index_h;
                                                SavedData.Inst._game_stat.current_stage_index_h = 0;
                                                break;
                                            }
                                    }
                                    SavedData.Inst.SaveAll();
                                }
                                
                                // Each result popup returns to the main menu through
                                // Delayed_GameOver one scaled second after it is dismissed.
                                DelayFunCallScale.Inst.CallBack(Inst.Delayed_GameOver, 1.0f);
                                break;
                            }
                        case PopupKind.Result_fail:
                            {
                                DelayFunCallScale.Inst.CallBack(Inst.Delayed_GameOver, 1.0f);
                                break;
                            }
                        case PopupKind.Result_infinity:
                            {
                                DelayFunCallScale.Inst.CallBack(Inst.Delayed_GameOver, 1.0f);
                                break;
                            }
                        case PopupKind.Result_boss:
                            {
                                DelayFunCallScale.Inst.CallBack(Inst.Delayed_GameOver, 1.0f);
                                break;
                            }
                        case PopupKind.Dialogue_pvp:
                            {
                                // Dismissing the PVP result dialogue with Escape counts as
                                // confirming it.
                                Dialogue.Inst.Answer(true);
                                break;
                            }
                    }
                }

				// The popup is hidden rather than destroyed, so the same object, such as
				// game_pause, can be shown again.
				popup_info.popup.SetActive(false);
			}
        }

        // The current state's per-frame work runs after input handling.
        if (_current_state != null)
        {
            _current_state.Process();
        }

        // Time is frozen only once at least 0.1 s has passed since PausePopup and the pause menu's
        // scale is exactly 1 on x and y; pause_start then clears, so the freeze happens once per
        // pause.
        if (pause_start && game_pause != null && touchTime + 0.1f < Time.time)
        {
            if (game_pause.transform.localScale.x == 1f && game_pause.transform.localScale.y == 1f)
            {
                Time.timeScale = 0f;
                pause_start = false;
            }
        }
    }
    /// <summary>
    /// Time.time when PausePopup was last called; read by the freeze check in Update.
    /// </summary>
    float touchTime;
    bool pause_start = false;


    /// <summary>
    /// Callback of the async bundle load started by PausePopup: attaches the pause menu, parents it
    /// under the first UI layer with an identity transform and pushes it as a Pause popup.
    /// game_pause is cached, so later pauses reuse the object.
    /// </summary>
    private void OnPause(GameObject obj, string asset_bundle_name, string asset_name)
    {
        game_pause = obj.AddComponent<Menu_Game_Pause>();
        game_pause.Show(true);
        obj.transform.parent = Inst._ui_root_layer_1.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;


        Inst.AddPopup(PopupKind.Pause, game_pause.gameObject);
    }

    /// <summary>
    /// No pause once IS_GAME_OVER is set. The first call loads the menu asynchronously, so the
    /// Pause popup is pushed only when OnPause runs; pause_start is set at once, and Update waits
    /// because game_pause is still null.
    /// </summary>
    public void PausePopup()
    {
		if (StaticClass_InGame.IS_GAME_OVER)
			return;

        if (game_pause == null)
        {
            StartCoroutine(AssetBundleInstance.Inst.InstantiateGameObjectAsync("ab_inst_ui", "ui_game_pause", OnPause));
        }
        else
        {
            Inst.AddPopup(PopupKind.Pause, game_pause.gameObject);
            game_pause.Show(true);
        }
        this.touchTime = Time.time;
        this.pause_start = true;
    }

    /// <summary>
    /// The current state sees every button first. Lobby, auto, auto-skill and zoom buttons then
    /// work regardless of hero health, while attack and skill buttons are ignored once HeroMain's
    /// HP is zero or below.
    /// </summary>
    public void OnButtonUp(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (null != _current_state)
        {
            _current_state.OnButtonUp(go);
        }

        if (go.name.Equals("btn_lobby"))
        {
            this.PausePopup();
        }
        else if (go.name.Equals("btn_lobby_auto"))
        {
            // Auto control cannot be toggled in PVP; elsewhere the new setting is the opposite of
            // IsAutoBlink and is saved.
            if (Inst.Game_Mode != GAME_MODE.PVP)
            {
                if (!_state_game.GetMenuGame().IsAutoBlink())
                {
                    HelperClass.SetAutoController(true);
                    SavedData.Inst._user_stat.is_auto_control = true;
                }
                else
                {
                    HelperClass.SetAutoController(false);
                    SavedData.Inst._user_stat.is_auto_control = false;
                }

                SavedData.Inst.SaveAll();
            }
        }
        else if (go.name.Equals("btn_lobby_auto_skill"))
        {
            if (!_state_game.GetMenuGame().IsAutoSkill())
            {
                _state_game.GetMenuGame().SetAutoSkill(true);
            }
            else
            {
                _state_game.GetMenuGame().SetAutoSkill(false);
            }
        }
        else if (go.name.Equals("btn_zoom"))
        {
            if (!_state_game.GetMenuGame().IsZoom())
            {
                _state_game.GetMenuGame().SetZoom(true, CAMERA_EFFECT.ZOOM);
            }
            else
            {
                _state_game.GetMenuGame().SetZoom(false, CAMERA_EFFECT.ZOOM);
            }
        }



        if (HeroMain != null)
        {
            if (HeroMain.GetFloatStat(STAT_TYPE.HP) <= 0)
            {
                return;
            }
        }

        // Fetched before the button name is checked, so "skill_lock" must be registered for any
        // press that gets past the HP check.
        var scriptable_skill_lock = Inst.GetScriptableObject("skill_lock") as Scriptable_Skill_lock;

        if (go.name.Equals("btn_attack"))
        {
            if (HeroMain != null)
            {
                HeroMain.OnBtn_Attack();
            }
        }
        else if (go.name.Equals("btn_skill_01"))
        {
            // Skill n stays locked while lock entry n requires a higher level than the selected
            // hero's level_index: lv 5 with level_index 4 returns, while lv 4 passes. btn_skill_05
            // has no such check.
            if (scriptable_skill_lock.GetElement(1).lv > SavedData.Inst._cur_selected_hero.level_index)
            {
                return;
            }

            if (HeroMain != null)
            {
                HeroMain.OnBtn_Skill_1();
            }
        }
        else if (go.name.Equals("btn_skill_02"))
        {
            if (scriptable_skill_lock.GetElement(2).lv > SavedData.Inst._cur_selected_hero.level_index)
            {
                return;
            }

            if (HeroMain != null)
            {
                HeroMain.OnBtn_Skill_2();
            }
        }
        else if (go.name.Equals("btn_skill_03"))
        {
            if (scriptable_skill_lock.GetElement(3).lv > SavedData.Inst._cur_selected_hero.level_index)
            {
                return;
            }

            if (HeroMain != null)
            {
                HeroMain.OnBtn_Skill_3();
            }
        }
        else if (go.name.Equals("btn_skill_04"))
        {
            if (scriptable_skill_lock.GetElement(4).lv > SavedData.Inst._cur_selected_hero.level_index)
            {
                return;
            }

            if (HeroMain != null)
            {
                HeroMain.OnBtn_Skill_4();
            }
        }
        else if (go.name.Equals("btn_skill_05"))
        {
            if (HeroMain != null)
            {
                HeroMain.OnBtn_Skill_5();
            }
        }
       
    }

    public void OnInputSubmit(GameObject go, string str_input)
    {
        if (null != _current_state)
        {
            _current_state.OnInputSubmit(go, str_input);
        }
    }

    public void OnInputChanged(GameObject go)
    {
        if (null != _current_state)
        {
            _current_state.OnInputChanged(go);
        }
    }

    public ScriptableObject GetScriptableObject(string scriptable_object_name)
    {
        return _dic_scriptable_object[scriptable_object_name];
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the name is already registered.
    /// </summary>
    public void AddScriptableObject(string scriptable_object_name, ScriptableObject scriptable_object)
    {
        _dic_scriptable_object.Add(scriptable_object_name, scriptable_object);
    }

    public void AddIngameObjectToDelete(GameObject obj)
    {
        _list_to_delete_ingame_object.Add(obj);
    }

    /// <summary>
    /// Destroys every queued object and empties the list so the next match starts with none;
    /// Reset_InGame_Exit calls this.
    /// </summary>
    public void DeleteIngameObjects()
    {
        for (int i = 0; i < _list_to_delete_ingame_object.Count; ++i)
        {
            Destroy(_list_to_delete_ingame_object[i]);
        }
        _list_to_delete_ingame_object.Clear();
    }

    public void AddLobbyObjectToDelete(GameObject obj)
    {
        _list_to_delete_lobby_object.Add(obj);
    }

    public void DeleteLobbyObjects()
    {
        for (int i = 0; i < _list_to_delete_lobby_object.Count; ++i)
        {
            Destroy(_list_to_delete_lobby_object[i]);
        }
        _list_to_delete_lobby_object.Clear();
    }

    /// <summary>
    /// The parameter is ignored; any result popup or PVP flow ends by returning to the main menu.
    /// </summary>
    public void Delayed_GameOver(DelayParam obj)
    {
        Inst.ChangeState(CONSTANT.STATE_MAIN_MENU);
    }

    void OnGameEvent_BossDead()
    {
        _state_game.OnBossDead();
    }

    /// <summary>
    /// Marks the match over, which also blocks PausePopup, records the end time, counts a PVP win
    /// for daily missions and achievements, then shows the result dialogue three scaled seconds
    /// later.
    /// </summary>
    void OnGameEvent_PVPWin()
    {
		StaticClass_InGame.IS_GAME_OVER = true;
        StaticClass_InGame.PVP_END_TIME = Time.realtimeSinceStartup;

		DailyMission.Inst.AddMissionCount(MISSION_TYPE.PVP_WIN, 1);
		AchievementManager.Inst.AddAchievementCount(MISSION_TYPE.PVP_WIN, 1);

        DelayFunCallScale.Inst.CallBack(Delayed_OnGameEvent_PVPWin, 3.0f);
    }

    /// <summary>
    /// The result dialogue is pushed as a Dialogue_pvp popup so Escape can answer it. Confirming
    /// waits one scaled second, returns to the main menu and reports a win through PVPClient,
    /// ignoring the reply.
    /// </summary>
    void Delayed_OnGameEvent_PVPWin(DelayParam obj)
    {
        // PVP.
        Dialogue.Inst.Open(HelperClass.GetText(ENUM_TEXT.id_text_pvp_game_result), HelperClass.GetText(ENUM_TEXT.id_text_pvp_win), DIALOGUE_TYPE.CONFIRM, (p) =>
        {
            DelayFunCallScale.Inst.CallBack(1.0f, default(DelayParam), (param) =>
            {

                Inst.ChangeState(CONSTANT.STATE_MAIN_MENU);
                PVPClient.Inst.ReqPVPGameResult(true, (ret_bool, ret_pvp) =>
                {
                });
            });
        });
        Inst.AddPopup(PopupKind.Dialogue_pvp, Dialogue.Inst.gameObject);
        Dialogue.Inst.SetInfo(60, Color.green);

    }

    /// <summary>
    /// Follows the same flow as a win, but counts no missions, opens the dialogue after one scaled
    /// second, reports false and passes different SetInfo values.
    /// </summary>
    void OnGameEvent_PVPLose()
    {
		StaticClass_InGame.IS_GAME_OVER = true;
        StaticClass_InGame.PVP_END_TIME = Time.realtimeSinceStartup;

        // PVP.
        DelayFunCallScale.Inst.CallBack(1.0f, default(DelayParam), (param) =>
        {
            Dialogue.Inst.Open(HelperClass.GetText(ENUM_TEXT.id_text_pvp_game_result), HelperClass.GetText(ENUM_TEXT.id_text_pvp_lose), DIALOGUE_TYPE.CONFIRM, (p) =>
            {
                DelayFunCallScale.Inst.CallBack(1.0f, default(DelayParam), (param2) =>
                {

                    Inst.ChangeState(CONSTANT.STATE_MAIN_MENU);
                    PVPClient.Inst.ReqPVPGameResult(false, (ret_bool, ret_pvp) =>
                    {
                    });
                });
            });
            Inst.AddPopup(PopupKind.Dialogue_pvp, Dialogue.Inst.gameObject);
            Dialogue.Inst.SetInfo(40, Color.red);
        });

    }

    /// <summary>
    /// Loads the named effect from the "ab_inst_fx" bundle in a coroutine on this object; callback
    /// is passed through to FxEffectManager.
    /// </summary>
    public void LoadFx(string fx_name, System.Action callback = null)
    {
        StartCoroutine(FxEffectManager.Inst.Load("ab_inst_fx", fx_name, callback));
    }

    public void SetSound(Scriptable_Sound sound)
    {
        _sc_sound = sound;
    }

    /// <summary>
    /// SetSound must have been called first; maps a sound id to the file name that ChangeState
    /// passes to AudioController.PlayMusic.
    /// </summary>
    public string GetSound(string sound_id)
    {
        return _sc_sound.GetElement(sound_id).file_name;
    }
}
