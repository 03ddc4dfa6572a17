/*
 * Runs the in-game HUD for one play session. DoAwake finds its widgets by name under the menu's
 * transform and sets the starting timer for the game mode. DoStart picks hero-type sprites and
 * builds the per-mode layout. DoUpdate then redraws the HP gauges, the warning overlay and the
 * timer on every frame, and starts the lose flow when a countdown runs out. Skill buttons exist
 * only after an outside call to SetSkillBtns; until then _skill_btn_1 is null and the enable
 * helpers return early. Cooldowns are coroutines that refill a button's fill amount back to 1. The
 * static StaticClass_InGame.IS_GAME_OVER flag, once set, freezes the HUD.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DevelopeCommon;

public class Menu_Game : Menu
{
    UISprite _coin_target_sprite;
    UILabel _label_debug;
    UILabel _label_timer;
    UILabel _label_main;
    UILabel _label_fps;

    UILabel _lb_hero_lv;
    UILabel _lb_hero_job;
    UISprite _sp__hero_hp_gauge;
    UILabel _lb_hero_hp;
    UISprite _sp_job;
    UILabel _lb_job;


    /// <summary>
    /// Seconds left on the clock, or seconds elapsed in INFINITE mode. DoAwake overwrites it for
    /// STAGE, INFINITE and BOSS_RAID. PVP has no case in that switch, so it keeps this starting
    /// value.
    /// </summary>
    float _timer = 600; // 10분
    /// <summary>
    /// Reused on every frame and cleared by setting Length to 0, so the per-frame text is built
    /// without a new builder each time.
    /// </summary>
    StringBuilder _sb_timer = new StringBuilder(10);
    StringBuilder _sb_fps = new StringBuilder(10);
    /// <summary>
    /// Collects AddDebug lines between frames. DoUpdate shows the text and then empties it, but
    /// only in debug mode.
    /// </summary>
    StringBuilder _sb_debug = new StringBuilder();

    /// <summary>
    /// All five stay null until SetSkillBtns runs. Several methods test _skill_btn_1 alone to tell
    /// whether the buttons exist yet.
    /// </summary>
    Skill_Btn _skill_btn_1;
    Skill_Btn _skill_btn_2;
    Skill_Btn _skill_btn_3;
    Skill_Btn _skill_btn_4;
    Skill_Btn _skill_btn_5;
    UISprite _sp_btn_attack;
    GameObject _joystic;
    UISprite _sp_hp_warning;

    UIButton _btn_attack;

    PVPTagBtn _btn_pvp_tag;
    GameObject _pvp_hero_info;
    UILabel _pvp_hero_name;
    UILabel _pvp_hero_lv;
    UISprite _pvp__hero_hp_gauge;
    UILabel _pvp_hero_hp;

    UISprite _sp_left_arrow;
    UISprite _sp_right_arrow;
    /// <summary>
    /// While true, DoUpdate returns at once, so the timer, the gauges and the game-over check are
    /// all paused.
    /// </summary>
    bool _narration;

    FPS _fps;
    /// <summary>
    /// Holds exactly four slots, created in DoAwake from consume_item_0 to consume_item_3 and
    /// filled in DoStart.
    /// </summary>
    List<ItemIcon> _list_item_icon = new List<ItemIcon>();

    ComboChainUI _combo_chain_ui;

    GameObject _auto_blink_gameobject;
    UISprite _auto_blink_sprite;
    TweenAlpha _auto_blink;

    GameObject _auto_skill_gameobject;
    UISprite _auto_skill_sprite;
    TweenAlpha _auto_skill;

    GameObject _zoom_gameobject;
    UISprite _zoom_sprite;
    TweenAlpha _zoom;

    Menu_Game_Result_Fail _menu_result_fail;

    /// <summary>
    /// While true, DoUpdate leaves _sp_hp_warning alone, so the low-HP check cannot hide or show
    /// the overlay over a debuff tint.
    /// </summary>
    bool _is_debuff_screen;
    protected override void DoAwake()
    {
        // Gives CoinCreator the sprite of the btn_lobby button as its coin target.
        _coin_target_sprite = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_lobby").GetComponent<UISprite>();
        CoinCreator.Inst.SetCoinTargetSprite(_coin_target_sprite);
        _label_main = DevCommon.FindHierachyTmByNameEquals(_transform, "label_main").GetComponent<UILabel>();
        _label_timer = DevCommon.FindHierachyTmByNameEquals(_transform, "label_timer").GetComponent<UILabel>();
        _label_fps = DevCommon.FindHierachyTmByNameEquals(_transform, "label_fps").GetComponent<UILabel>();
        _label_debug = DevCommon.FindHierachyTmByNameEquals(_transform, "label_debug").GetComponent<UILabel>();
        _sp_btn_attack = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_attack").GetComponent<UISprite>();
        _joystic = DevCommon.GetChild(_transform, "Joystick");

        // Found under the same btn_attack node as _sp_btn_attack. The sprite drives the cooldown
        // fill; the button drives isEnabled.
        _btn_attack = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_attack").GetComponent<UIButton>();

        _sp_left_arrow = DevCommon.FindHierachyTmByNameEquals(_transform, "sp_left_arrow").GetComponent<UISprite>();
        _sp_right_arrow = DevCommon.FindHierachyTmByNameEquals(_transform, "sp_right_arrow").GetComponent<UISprite>();

        _btn_pvp_tag = new PVPTagBtn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_pvp_tag"));

        _pvp_hero_info = DevCommon.FindHierachyTmByNameEquals(_transform, "PvP_Panel_Info").gameObject;
        _pvp_hero_name = DevCommon.GetChild(_transform, "PvP_Panel_Info/Job").GetComponent<UILabel>();
        _pvp_hero_lv = DevCommon.GetChild(_transform, "PvP_Panel_Info/Lv").GetComponent<UILabel>();
        _pvp_hero_hp = DevCommon.GetChild(_transform, "PvP_Panel_Info/back/gauge/Label").GetComponent<UILabel>();
        _pvp__hero_hp_gauge = DevCommon.GetChild(_transform, "PvP_Panel_Info/back/gauge").GetComponent<UISprite>();

        // Levels are stored zero-based and shown one-based, so a stored level of 4 displays as
        // "Lv.5".
        _pvp_hero_lv.text = "Lv." + (StaticClass_InGame.PVP_ENEMY_HERO_LEVEL + 1);
        _pvp_hero_name.text = StaticClass_InGame.PVP_ENEMY_USER_ID;

        _lb_hero_lv = DevCommon.GetChild(_transform, "Panel_Info/Lv").GetComponent<UILabel>();
        _sp_job = DevCommon.GetChild(_transform, "Panel_Info/Sprite/Sprite").GetComponent<UISprite>();
        _lb_job = DevCommon.GetChild(_transform, "Panel_Info/Job").GetComponent<UILabel>();
        // Points to the same Job label as _lb_job.
        _lb_hero_job = DevCommon.GetChild(_transform, "Panel_Info/Job").GetComponent<UILabel>();
        _sp__hero_hp_gauge = DevCommon.GetChild(_transform, "Panel_Info/back/gauge").GetComponent<UISprite>();
        _lb_hero_hp = DevCommon.GetChild(_transform, "Panel_Info/back/gauge/Label").GetComponent<UILabel>();
        _sp_hp_warning = DevCommon.GetChild(_transform, "panel_warning/hp_warning").GetComponent<UISprite>();

        _lb_hero_lv.text = "Lv." + (SavedData.Inst.GetCurSelectedHeroStat().level_index + 1).ToString();

        _label_main.text = string.Empty;
        _label_timer.text = string.Empty;
        _label_fps.text = string.Empty;

        // Picks the starting clock for the mode. STAGE and BOSS_RAID read a stage_time from their
        // scriptable data and count down; INFINITE starts at 0 and counts up.
        GAME_MODE game_mode = MainGame.Inst.Game_Mode;
        int stage_index = -1;
        switch (game_mode)
        {
            case GAME_MODE.STAGE:
                stage_index = StaticClass_InGame.STAGE_INDEX;
                Scriptable_Stage sc_stage = MainGame.Inst.GetScriptableObject("stage") as Scriptable_Stage;
                Scriptable_Stage_Element stage_element = sc_stage.GetElement(StaticClass_InGame.STAGE_NORMAL);
                _timer = stage_element.stage_time;
                break;
            case GAME_MODE.INFINITE:
                stage_index = 1;
                // The saved infinite index is reduced modulo 100 to pick the element name, so an
                // index of 237 looks up "stage_37".
                string infinite_index = string.Format("stage_{0}", SavedData.Inst._user_stat.infinite_index % 100);
                Scriptable_Stage_Infinite sc_stage_infinite = MainGame.Inst.GetScriptableObject("stage_infinite") as Scriptable_Stage_Infinite;
                Scriptable_Infinite_Element stage_infinite_element = sc_stage_infinite.GetElement(infinite_index);
                _timer = 0.0f;
                break;
            case GAME_MODE.BOSS_RAID:
                stage_index = StaticClass_InGame.BOSS_STAGE_NUM;
                string boss_stage_index = string.Format("s_boss_{0}", StaticClass_InGame.BOSS_STAGE_NUM);

                Scriptable_Stage_Boss sc_stage_boss = MainGame.Inst.GetScriptableObject("stage_boss") as Scriptable_Stage_Boss;
                Scriptable_Stage_Boss_Element stage_boss_element = sc_stage_boss.GetElement(boss_stage_index);
                _timer = stage_boss_element.stage_time;
                break;
        }

        _fps.Init();
        // ComboChainUI is added at runtime and registered with ComboChainManager, which then holds
        // the reference.
        _combo_chain_ui = DevCommon.FindHierachyTmByNameEquals(_transform, "panel_combo_chain").gameObject.AddComponent<ComboChainUI>();
        ComboChainManager.Inst.Combo_Chain_UI_Ref = _combo_chain_ui;

        for (int i = 0; i < 4; ++i)
        {
            string item_name = string.Format("consume_item_{0}", i);
            Transform tran = DevCommon.FindHierachyTmByNameEquals(_transform, item_name);
            ItemIcon icon = new ItemIcon(tran);
            _list_item_icon.Add(icon);
        }

        _auto_blink_gameobject = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_lobby_auto").gameObject;
        _auto_blink = DevCommon.FindHierachyTmByNameEquals(_transform, "auto_blink").GetComponent<TweenAlpha>();
        _auto_blink_sprite = _auto_blink.GetComponent<UISprite>();
        // Each setter is called with false to start in the off state. SetButtonsEnable and
        // SetSkillButtonEnable return early here because the skill buttons do not exist yet.
        // SetZoom still turns the camera zoom off.
        SetAutoBlink(false);

        _auto_skill_gameobject = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_lobby_auto_skill").gameObject;
        _auto_skill = DevCommon.FindHierachyTmByNameEquals(_transform, "auto_skill").GetComponent<TweenAlpha>();
        _auto_skill_sprite = _auto_skill.GetComponent<UISprite>();
        SetAutoSkill(false);

        _zoom_gameobject = DevCommon.FindHierachyTmByNameEquals(_transform, "btn_zoom").gameObject;
        _zoom = DevCommon.FindHierachyTmByNameEquals(_transform, "_zoom").GetComponent<TweenAlpha>();
        _zoom_sprite = _zoom.GetComponent<UISprite>();
        SetZoom(false, CAMERA_EFFECT.NONE);

        // PVP hides both auto toggles, so neither auto mode can be switched on from this menu.
        if (MainGame.Inst.Game_Mode == GAME_MODE.PVP)
        {
            _auto_blink_gameobject.SetActive(false);
            _auto_skill_gameobject.SetActive(false);
        }
    }

    protected override void DoStart()
    {
        // Outside debug mode the FPS and debug labels are hidden; DoUpdate also skips writing to
        // them.
        if (!MainGame.Inst._is_debug)
        {
            _label_fps.gameObject.SetActive(false);
            _label_debug.gameObject.SetActive(false);
        }

        // 영웅 타입에 따른 버튼 변경
        HERO_TYPE hero_type = MainGame.Inst.HeroMain.Hero_type;
        // FIGHTER gets the fighter attack icon and job text. Every other hero type falls through
        // to the assassin set.
        if (hero_type == HERO_TYPE.FIGHTER)
        {
            _sp_btn_attack.GetComponent<UIButton>().hoverSprite = "skill_fighter_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().pressedSprite = "skill_fighter_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().disabledSprite = "skill_fighter_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().normalSprite = "skill_fighter_icon_6";

            _sp_job.spriteName = "fighter_icon";
            _lb_job.text = HelperClass.GetText(ENUM_TEXT.id_text_top_lobby_fighter);
        }
        else
        {
            _sp_btn_attack.GetComponent<UIButton>().hoverSprite = "skill_assassin_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().pressedSprite = "skill_assassin_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().disabledSprite = "skill_assassin_icon_6";
            _sp_btn_attack.GetComponent<UIButton>().normalSprite = "skill_assassin_icon_6";

            _sp_job.spriteName = "assassin_icon";
            _lb_job.text = HelperClass.GetText(ENUM_TEXT.id_text_top_lobby_assassin);
        }

        setGameUI_By_GameMode();

        for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; ++i)
        {
            string item_type = StaticClass_InGame.CONSUME_ITEM_LIST[i];
            Scriptable_Item sc_item = MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
            int item_amount = SavedData.Inst.GetInvenItemCount(sc_item.GetElement(item_type).item_type);
        }

        // Indexes _list_item_icon by position, so CONSUME_ITEM_LIST must have at most four entries
        // or this throws. Slots past the list's count keep no item icon.
        for (int i = 0; i < StaticClass_InGame.CONSUME_ITEM_LIST.Count; ++i)
        {
            string item_type = StaticClass_InGame.CONSUME_ITEM_LIST[i];
            _list_item_icon[i].SetIcon(item_type);
        }
    }

    protected override void DoShow()
    {

    }

    /// <summary>
    /// Returns the timer label itself, not a time value.
    /// </summary>
    public UILabel GetCurrentTime()
    {
        return _label_timer;
    }

    /// <summary>
    /// Raw seconds. This is time remaining in countdown modes and time elapsed in INFINITE.
    /// </summary>
    public float GetCurrentTimeSecond()
    {
        return _timer;
    }

    public void SetNarration(bool narration)
    {
        _narration = narration;
    }

    /// <summary>
    /// Shows a colored overlay for a debuff, using the same sprite as the low-HP warning. If that
    /// sprite is already visible for either reason, a new debuff changes nothing. invinc returns
    /// with no overlay. Types not listed keep the default color, which is also the color restored
    /// on clear. Clearing turns the overlay off and hands it back to DoUpdate's low-HP check.
    /// </summary>
    public void  Debuff_Warning(DebuffManager.debuff_type type, bool is_debuff)
    {
        if (is_debuff)
        {
            if (_sp_hp_warning.enabled == true)
                return;

            uint color_debuff = 0xCE0000FF;
            switch (type)
            {
                case DebuffManager.debuff_type.invinc:
                    return;
                case DebuffManager.debuff_type.poison:
                    color_debuff = 0x42FF00FF;
                    break;
                case DebuffManager.debuff_type.fire:
                    color_debuff = 0xFF6900FF;
                    break;
                case DebuffManager.debuff_type.silence:
                    color_debuff = 0xAFAFAFFF;
                    break;
                case DebuffManager.debuff_type.slow:
                    color_debuff = 0xC13DFFFF;
                    break;
                case DebuffManager.debuff_type.stun:
                    color_debuff = 0xFFFFFFFF;
                    break;
            }

            // NGUIMath.HexToColor reads the uint as 0xRRGGBBAA.
            _sp_hp_warning.color = NGUIMath.HexToColor(color_debuff);
            _is_debuff_screen = is_debuff;
            _sp_hp_warning.enabled = is_debuff;
        }
        else
        {
            _sp_hp_warning.color = NGUIMath.HexToColor(0xCE0000FF);
            _is_debuff_screen = is_debuff;
            _sp_hp_warning.enabled = is_debuff;
        }
    }

    /// <summary>
    /// Forces the enemy display to an empty state: the label reads "0/max" and the gauge width
    /// becomes 0, whatever the enemy's current HP is.
    /// </summary>
    public void PvPEnemyHpUpdate()
    {
        if (MainGame.Inst.HeroPVP != null)
        {
            _pvp_hero_hp.text = 0 + "/" + MainGame.Inst.HeroPVP._hp;

            Vector2 local_size = _pvp__hero_hp_gauge.localSize;
            local_size.x = 0;
            _pvp__hero_hp_gauge.width = (int)local_size.x;
        }
    }


    protected override void DoUpdate()
    {
        if (_narration)
            return;

        // After game over only the hero's HP display is touched. It is zeroed when the hero is in
        // the DIE state, and nothing else updates.
        if (StaticClass_InGame.IS_GAME_OVER)
        {
            if (MainGame.Inst.HeroMain.GetHeroState() == HERO_STATE.DIE)
            {
                _lb_hero_hp.text = 0 + "/" + MainGame.Inst.HeroMain._hp;

                _sp__hero_hp_gauge.width = 0;
            }

            return;
        }

        // Every mode except INFINITE counts down. INFINITE counts up and so never reaches the
        // timeout branch below from its start at 0.
        if (MainGame.Inst.Game_Mode != GAME_MODE.INFINITE)
        {
            _timer -= Time.deltaTime;
        }
        else
        {
            _timer += Time.deltaTime;
        }

        _sb_timer.Length = 0;

        _lb_hero_hp.text = Mathf.RoundToInt(MainGame.Inst.HeroMain._cur_hp) + "/" + MainGame.Inst.HeroMain._hp;

        Vector2 size = _sp__hero_hp_gauge.localSize;
        // The gauge is 200 wide at full HP and scales linearly. For example, 350 current of 1000
        // max gives 200 * 350 / 1000 = 70.
        size.x = 200f * MainGame.Inst.HeroMain._cur_hp / MainGame.Inst.HeroMain._hp;
        _sp__hero_hp_gauge.width = (int)size.x;

        if (_pvp_hero_info.activeSelf)
        {
            if (MainGame.Inst.HeroPVP != null)
            {
                _pvp_hero_hp.text = Mathf.RoundToInt(MainGame.Inst.HeroPVP._cur_hp) + "/" + MainGame.Inst.HeroPVP._hp;

                Vector2 local_size = _pvp__hero_hp_gauge.localSize;
                local_size.x = 200f * MainGame.Inst.HeroPVP._cur_hp / MainGame.Inst.HeroPVP._hp;
                _pvp__hero_hp_gauge.width = (int)local_size.x;
            }
        }

        if (_is_debuff_screen == false)
        {
            ///// HP 경고 스프라이트유무
            if (MainGame.Inst.HeroMain._cur_hp < MainGame.Inst.HeroMain._hp * 0.2f)
            {
                _sp_hp_warning.enabled = true;
            }
            else
            {
                _sp_hp_warning.enabled = false;
            }
        }

        // Formats as minutes and zero-padded seconds. For example, 125.7 gives (int)(125.7 / 60) =
        // 2 and (int)(125.7 % 60) = 5, shown as "2 : 05".
        if (_timer > 0)
        {
            _sb_timer.AppendFormat("{0} : {1:00}", (int)(_timer / 60), (int)(_timer % 60));
        }
        else
        {
            // 0초
            _sb_timer.AppendFormat("{0}", 0);

            // Timeout counts as a loss. The result popup is delayed 2 seconds through
            // DelayFunCallScale. Setting DIE and IS_GAME_OVER right after makes this branch run
            // only once, because later frames stop at the game-over check.
            SetWinOrLoseText(false);
            DelayFunCallScale.Inst.CallBack(2.0f, new DelayParam(), (_) =>
            {
                MinusUsedElemental();

                // The fail menu is loaded from the asset bundle on the first loss only. Later
                // losses reuse the same instance and just show it again.
                if (_menu_result_fail == null)
                {
                    StartCoroutine(AssetBundleInstance.Inst.InstantiateGameObjectAsync("ab_inst_ui", "ui_game_result_fail", OnResultFailMenu));
                }
                else
                {
                    SetResultValueFail(_menu_result_fail.gameObject);
                    _menu_result_fail.Show(true);
                    MainGame.Inst.AddPopup(PopupKind.Result_fail, _menu_result_fail.gameObject);
                }

                PlaymakerManager.Inst.ShowNumericCombo(false);
            });

            MainGame.Inst.HeroMain.ChangeState(HERO_STATE.DIE);
            StaticClass_InGame.IS_GAME_OVER = true;
            return;
        }

        _label_timer.text = _sb_timer.ToString();

        // FPS sampling runs only in debug mode, so _fps is processed only while its label is
        // visible.
        if (MainGame.Inst._is_debug)
        {
            _fps.Process();
            _sb_fps.Length = 0;
            _sb_fps.AppendFormat("FPS : {0:00}", _fps.GetFps());
            _label_fps.text = _sb_fps.ToString();
        }

        if (MainGame.Inst._is_debug)
        {
            // Shows what AddDebug collected since the last frame, then clears it so each frame
            // starts empty.
            _label_debug.text = _sb_debug.ToString();
            _sb_debug.Length = 0;
        }

        // Under auto control the attack button's enabled state is left to SetAutoBlink instead of
        // being checked every frame.
        if (!MainGame.Inst.HeroMain.IsAutoControl())
        {
            checkAttackBtnEnable();
        }

        // Drives the PvP tag button on every frame. The button exists in every mode, since DoAwake
        // always creates it; setGameUI_By_GameMode only changes whether it is shown.
        if (_btn_pvp_tag != null)
        {
            _btn_pvp_tag.Process();
        }
    }

    /// <summary>
    /// Shows free_btn on the fail popup only when the saved heart count is 4 or less.
    /// </summary>
    void SetResultValueFail(GameObject obj)
    {
        if (SavedData.Inst._user_stat.heart <= 4)
            obj.GetComponent<Menu_Game_Result_Fail>().free_btn.SetActive(true);
        else
            obj.GetComponent<Menu_Game_Result_Fail>().free_btn.SetActive(false);
    }

    /// <summary>
    /// Callback for the async asset-bundle load. It attaches the menu component, parents the object
    /// under UI layer 1 with its local transform reset, then sets up and registers the popup the
    /// same way the reuse path does.
    /// </summary>
    void OnResultFailMenu(GameObject obj, string asset_bundle_name, string asset_name)
    {
        _menu_result_fail = obj.AddComponent<Menu_Game_Result_Fail>();
        _menu_result_fail.Show(true);

        obj.transform.parent = MainGame.Inst._ui_root_layer_1.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;

        SetResultValueFail(obj);
        MainGame.Inst.AddPopup(PopupKind.Result_fail, obj);
    }

    /// <summary>
    /// Disables the attack button while the hero cannot act on attacks and enables it otherwise.
    /// Does nothing before SetSkillBtns has run.
    /// </summary>
    void checkAttackBtnEnable()
    {
        if (_skill_btn_1 == null)
        {
            return;
        }

        if (MainGame.Inst != null && MainGame.Inst.HeroMain != null)
        {
            if (MainGame.Inst.HeroMain.IsAttackOutOfControl())
            {
                SetButtonsEnable(false);
            }
            else
            {
                SetButtonsEnable(true);
            }
        }
    }

    /// <summary>
    /// 공격 버튼을 컨트롤 합니다.
    /// </summary>
    /// <param name="is_enable"></param>
    void SetButtonsEnable(bool is_enable)
    {
        // Despite the sentinel check on _skill_btn_1, only the attack button is changed. The check
        // means this does nothing until SetSkillBtns has run.
        if (_skill_btn_1 == null)
        {
            return;
        }

        _btn_attack.isEnabled = is_enable;
    }

    /// <summary>
    /// 스킬 버튼을 컨트롤 합니다.
    /// </summary>
    /// <param name="is_enable"></param>
    void SetSkillButtonEnable(bool is_enable)
    {
        // Covers skill buttons 1 to 4 only; button 5 is never enabled or disabled here.
        if (_skill_btn_1 == null)
        {
            return;
        }

        _skill_btn_1.EnableButton(is_enable);
        _skill_btn_2.EnableButton(is_enable);
        _skill_btn_3.EnableButton(is_enable);
        _skill_btn_4.EnableButton(is_enable);
    }

    /// <summary>
    /// 승리 패배 텍스트 설정합니다.
    /// </summary>
    /// <param name="is_win"></param>
    public void SetWinOrLoseText(bool is_win)
    {
        if (is_win)
        {
            _label_main.text = HelperClass.GetText(ENUM_TEXT.id_text_game_win);
        }
        else
        {
            _label_main.text = HelperClass.GetText(ENUM_TEXT.id_text_game_lose);
        }
    }

    /// <summary>
    /// Adds a newline after each call that leaves the buffer non-empty. An empty format on an empty
    /// buffer adds nothing.
    /// </summary>
    public void AddDebug(string format, params object[] args)
    {
        _sb_debug.AppendFormat(format, args);
        if (_sb_debug.Length > 0)
            _sb_debug.AppendFormat("\n");
    }

    // 스킬 버튼 클릭 
    /// <summary>
    /// 스킬 버튼 클릭에 대한 기능을 합니다.
    /// </summary>
    /// <param name="skill_btn_type"></param>
    /// <returns></returns>
    public bool Button_Skill_Click(SKILL_BTN_TYPE skill_btn_type)
    {
        // Buttons 1 to 4 call Use first. The fill checks below then decide the return value and
        // whether a cooldown starts. SKILL_5 does not call Use.
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_1)
        {
            _skill_btn_1.Use();
        }
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_2)
        {
            _skill_btn_2.Use();
        }
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_3)
        {
            _skill_btn_3.Use();
        }
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_4)
        {
            _skill_btn_4.Use();
        }

        // A button is ready only at full fill (1.0). If it is not full, the method returns false
        // and no cooldown starts. If it is full, the fill drops to 0 and refills at the given
        // speed per second: speed 5 takes 1 / 5 = 0.2 seconds, and speed 0.3 for button 5 takes
        // about 3.3 seconds.
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_1)
        {
            if (_skill_btn_1.GetFillAmount() < 1.0f)
                return false;

            _skill_btn_1.FillAmount(0.0f);

            StartCoroutine(Coroutine_Button_Cooltime_1(5.0f));
        }

        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_2)
        {
            if (_skill_btn_2.GetFillAmount() < 1.0f)
                return false;

            _skill_btn_2.FillAmount(0.0f);

            StartCoroutine(Coroutine_Button_Cooltime_2(5.0f));
        }

        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_3)
        {
            if (_skill_btn_3.GetFillAmount() < 1.0f)
                return false;

            _skill_btn_3.FillAmount(0.0f);

            StartCoroutine(Coroutine_Button_Cooltime_3(5.0f));
        }

        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_4)
        {
            if (_skill_btn_4.GetFillAmount() < 1.0f)
                return false;

            _skill_btn_4.FillAmount(0.0f);

            StartCoroutine(Coroutine_Button_Cooltime_4(5.0f));
        }

        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_5)
        {
            if (_skill_btn_5.GetFillAmount() < 1.0f)
                return false;

            _skill_btn_5.FillAmount(0.0f);

            StartCoroutine(Coroutine_Button_Cooltime_5(0.3f));
        }
        // Also returned for any type not matched above.
        return true;
    }

    /// <summary>
    /// 해당 스킬 버튼이 사용되는 중에는 true를 반환합니다.
    /// 이를 통해 다른 버튼을 누르는 것을 방지합니다.
    /// </summary>
    /// <param name="skill_btn_type"></param>
    /// <returns></returns>
    public bool IsSkillBtnOperation(SKILL_BTN_TYPE skill_btn_type)
    {
        // Defers to the chosen button's IsOperation. SKILL_5 and any other value return true,
        // which the summary above treats as busy.
        if (skill_btn_type == SKILL_BTN_TYPE.SKILL_1)
        {
            return _skill_btn_1.IsOperation();
        }
        else if (skill_btn_type == SKILL_BTN_TYPE.SKILL_2)
        {
            return _skill_btn_2.IsOperation();
        }
        else if (skill_btn_type == SKILL_BTN_TYPE.SKILL_3)
        {
            return _skill_btn_3.IsOperation();
        }
        else if (skill_btn_type == SKILL_BTN_TYPE.SKILL_4)
        {
            return _skill_btn_4.IsOperation();
        }
        return true;
    }
    /// <summary>
    /// Adds deltaTime * speed after each end of frame until the fill reaches 1. At 60 fps with
    /// speed 5, each frame adds about 0.083, so it ends after about 12 frames. The four coroutines
    /// below work the same way on their own buttons.
    /// </summary>
    IEnumerator Coroutine_Button_Cooltime_1(float speed)
    {
        while (_skill_btn_1.GetFillAmount() < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            float delta_time = Time.deltaTime * speed;

            _skill_btn_1.AddFillAmount(delta_time);
        }
    }

    IEnumerator Coroutine_Button_Cooltime_2(float speed)
    {
        while (_skill_btn_2.GetFillAmount() < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            float delta_time = Time.deltaTime * speed;

            _skill_btn_2.AddFillAmount(delta_time);
        }
    }

    IEnumerator Coroutine_Button_Cooltime_3(float speed)
    {
        while (_skill_btn_3.GetFillAmount() < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            float delta_time = Time.deltaTime * speed;

            _skill_btn_3.AddFillAmount(delta_time);
        }
    }

    IEnumerator Coroutine_Button_Cooltime_4(float speed)
    {
        while (_skill_btn_4.GetFillAmount() < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            float delta_time = Time.deltaTime * speed;

            _skill_btn_4.AddFillAmount(delta_time);
        }
    }

    IEnumerator Coroutine_Button_Cooltime_5(float speed)
    {
        while (_skill_btn_5.GetFillAmount() < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            float delta_time = Time.deltaTime * speed;

            _skill_btn_5.AddFillAmount(delta_time);
        }
    }

    /// <summary>
    /// Empties the attack button's fill and starts its refill coroutine.
    /// </summary>
    public void Button_Attack_Click()
    {
        _sp_btn_attack.fillAmount = 0.0f;

        StartCoroutine(Coroutine_Button_Attack_Cooltime());
    }

    IEnumerator Coroutine_Button_Attack_Cooltime()
    {
        while (_sp_btn_attack.fillAmount < 1.0f)
        {
            yield return new WaitForEndOfFrame();
            // Refills at 1 / 0.7 per second, so a full refill takes 0.7 seconds. At 60 fps that is
            // about 0.024 per frame.
            float delta_time = Time.deltaTime * 1.0f / 0.7f; // sec

            _sp_btn_attack.fillAmount += delta_time;
        }
    }

    /// <summary>
    /// 언제나 한번만 부르자
    /// </summary>
    public void setGameUI_By_GameMode()
    {
        // Called from DoStart. PVP shows the tag button and the enemy info panel. Every other mode
        // hides both, resets and shows the numeric combo, and records the starting spirit count.
        GAME_MODE game_mode = MainGame.Inst.Game_Mode;
        // The auto_lock child of the auto-skill button is hidden in every mode.
        _auto_skill_gameobject.transform.Find("auto_lock").gameObject.SetActive(false);

        if (game_mode == GAME_MODE.PVP)
        {
            _btn_pvp_tag.SetActive(true);

            _pvp_hero_info.SetActive(true);
        }
        else
        {
            _pvp_hero_info.SetActive(false);

            if (game_mode == GAME_MODE.STAGE)
            {
                bool is_play = StageStarSaveManager.Inst.GetStagePlay(StaticClass_InGame.MAP_INDEX, StaticClass_InGame.STAGE_INDEX_PLAY);

                // In STAGE mode the auto controller follows the saved user setting.
                if (SavedData.Inst._user_stat.is_auto_control)
                {
                    HelperClass.SetAutoController(true);
                }
                else
                {
                    HelperClass.SetAutoController(false);
                }
            }

            PlaymakerManager.Inst.ResetComboCount();
            PlaymakerManager.Inst.ShowNumericCombo(true);
            StaticClass_InGame.START_SPIRIT_COUNT = StaticClass_InGame.SPIRIT_COUNT; // 스테이지 시작 전 스피리트 카운트 중 사냥 모드 아닐 때 획득 -> 감소 시킬 수 잇는 변수
            _btn_pvp_tag.SetActive(false);
        }
    }

    /// <summary>
    /// NONE hides both arrows, and LEFT or RIGHT shows only that one. Any other DIR value leaves
    /// the arrows as they were.
    /// </summary>
    public void ArrowGuide(DIR dir)
    {
        if (dir == DIR.NONE)
        {
            _sp_left_arrow.enabled = false;
            _sp_right_arrow.enabled = false;
        }
        else if (dir == DIR.LEFT)
        {
            _sp_left_arrow.enabled = true;
            _sp_right_arrow.enabled = false;
        }
        else if (dir == DIR.RIGHT)
        {
            _sp_left_arrow.enabled = false;
            _sp_right_arrow.enabled = true;
        }
    }

    /// <summary>
    /// Builds all five skill buttons from the selected hero's skill ids, then locks buttons 1 to 4
    /// by skill_lock elements 1 to 4. A button locks when the required lv is greater than the
    /// zero-based level_index: with lv 3 and level_index 2 it is locked, and with level_index 3 it
    /// is open. Button 5 is always unlocked. This must run before any method that uses the skill
    /// buttons.
    /// </summary>
    public void SetSkillBtns()
    {
        HeroStat hero_stat = SavedData.Inst.GetCurSelectedHeroStat();
        Scriptable_HeroSkill sc_hero_skill = MainGame.Inst.GetScriptableObject("hero_skill") as Scriptable_HeroSkill;

        _skill_btn_1 = new Skill_Btn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_skill_01"), sc_hero_skill.GetElement(hero_stat.hero_skill_1));
        _skill_btn_2 = new Skill_Btn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_skill_02"), sc_hero_skill.GetElement(hero_stat.hero_skill_2));
        _skill_btn_3 = new Skill_Btn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_skill_03"), sc_hero_skill.GetElement(hero_stat.hero_skill_3));
        _skill_btn_4 = new Skill_Btn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_skill_04"), sc_hero_skill.GetElement(hero_stat.hero_skill_4));
        _skill_btn_5 = new Skill_Btn(DevCommon.FindHierachyTmByNameEquals(_transform, "btn_skill_05"), sc_hero_skill.GetElement(hero_stat.hero_skill_5));

        Scriptable_Skill_lock sc_skill = MainGame.Inst.GetScriptableObject("skill_lock") as Scriptable_Skill_lock;

        if (sc_skill.GetElement(1).lv > SavedData.Inst._cur_selected_hero.level_index)
            _skill_btn_1.SkillLock(true);
        else
            _skill_btn_1.SkillLock(false);

        if (sc_skill.GetElement(2).lv > SavedData.Inst._cur_selected_hero.level_index)
            _skill_btn_2.SkillLock(true);
        else
            _skill_btn_2.SkillLock(false);

        if (sc_skill.GetElement(3).lv > SavedData.Inst._cur_selected_hero.level_index)
            _skill_btn_3.SkillLock(true);
        else
            _skill_btn_3.SkillLock(false);

        if (sc_skill.GetElement(4).lv > SavedData.Inst._cur_selected_hero.level_index)
            _skill_btn_4.SkillLock(true);
        else
            _skill_btn_4.SkillLock(false);


        _skill_btn_5.SkillLock(false);
    }

    /// <summary>
    /// Called from the timeout callback in DoUpdate on buttons 1 to 4. It needs SetSkillBtns to
    /// have run, or the fields are null.
    /// </summary>
    public void MinusUsedElemental()
    {
        _skill_btn_1.MinusUsedElemental();
        _skill_btn_2.MinusUsedElemental();
        _skill_btn_3.MinusUsedElemental();
        _skill_btn_4.MinusUsedElemental();
    }

    /// <summary>
    /// Turns the blink tween and its sprite on or off together. Auto mode disables the attack
    /// button and leaving it enables the button, which has effect only once SetSkillBtns has run.
    /// IsAutoBlink reads the tween's enabled flag as the current state.
    /// </summary>
    public void SetAutoBlink(bool is_auto)
    {
        _auto_blink.GetComponent<UISprite>().enabled = is_auto;
        _auto_blink.enabled = is_auto;

        if (is_auto == true)
        {
            SetButtonsEnable(false);
        }
        else
        {
            SetButtonsEnable(true);
        }
    }

    public bool IsAutoBlink()
    {
        return _auto_blink.enabled;
    }

    /// <summary>
    /// Same pattern as SetAutoBlink, but it disables or enables skill buttons 1 to 4 instead of the
    /// attack button. IsAutoSkill reads the tween's enabled flag.
    /// </summary>
    public void SetAutoSkill(bool is_auto)
    {
        _auto_skill.GetComponent<UISprite>().enabled = is_auto;
        _auto_skill.enabled = is_auto;

        if (is_auto == true)
        {
            SetSkillButtonEnable(false);
        }
        else
        {
            SetSkillButtonEnable(true);
        }
    }

    public bool IsAutoSkill()
    {
        return _auto_skill.enabled;
    }

    /// <summary>
    /// Toggles the zoom indicator and forwards the same on/off value with camera_effect to
    /// Camera_Move. IsZoom reports the indicator tween's enabled flag.
    /// </summary>
    public void SetZoom(bool is_zoom, CAMERA_EFFECT camera_effect)
    {
        _zoom.GetComponent<UISprite>().enabled = is_zoom;
        _zoom.enabled = is_zoom;

        if (is_zoom == true)
        {
            Camera_Move.Inst.SetCameraZoom(true, camera_effect);
        }
        else
        {
            Camera_Move.Inst.SetCameraZoom(false, camera_effect);
        }
    }

    public bool IsZoom()
    {
        return _zoom.enabled;
    }
}
