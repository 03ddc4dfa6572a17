/*
 * Base MonoBehaviour for UI menus. Awake caches components, runs the subclass hook DoAwake, routes
 * every child UIButton click to OnButtonUp, collects the TweenScale/TweenPosition on this object
 * and subscribes to REFRESH_UI_ALL. Show sets the fade direction and duration, and Update then
 * moves _alpha toward 1 or below 0 and pushes it to the UIPanel. When a fade-out finishes, Update
 * deactivates the object. Each enable resets alpha and restarts the tweens, either automatically
 * in OnEnable or, when _is_menu_tween_manual_control is set, only through ManualEnable. The empty
 * Do* virtuals are the extension points for subclasses.
 */
using UnityEngine;
using System.Timers;
using System.Collections.Generic;

using DevelopeCommon;

public class Menu : MonoBehaviour
{
    private UIPanel _local_ui_panel = null;
    
    protected GameObject    _gameobject;    
    protected Transform     _transform;

    protected State         _parent_state = null;

    /// <summary>
    /// Zero means no fade, and Update then never touches alpha.
    /// </summary>
    private float           _show_time;     // show 시간
    private bool            _is_show = true;  // 보이기, 숨기기     
    private float           _alpha = 1.0f;
    
    private bool            _is_enabled = false;
    
    private List<UITweener> _list_tween = new List<UITweener>();
    protected bool          _is_menu_tween_manual_control = false; // 팝업이 따로 툭장렸어? : true
    private bool            _is_menu_manual_show = false; // ManualEnable인로 보여지고 있는 팝업? : true
    
    void Awake()    
    {   
        _gameobject = gameObject;
        _transform  = transform;
        _local_ui_panel = GetComponent<UIPanel>();

        DoAwake();

        foreach (UIButton each_btn in _transform.GetComponentsInChildren<UIButton>())
        {
            EventDelegate on_click = new EventDelegate(this, "OnButtonUp");
            // Binding the button's GameObject as the first parameter lets OnButtonUp know which
            // button was clicked.
            on_click.parameters[0] = new EventDelegate.Parameter(each_btn.gameObject);
            EventDelegate.Add(each_btn.onClick, on_click);
        }

        {
            var child_tween_scale = GetComponent<TweenScale>();
            if (child_tween_scale != null) _list_tween.Add(child_tween_scale);

            var child_tween_position = GetComponent<TweenPosition>();
            if (child_tween_position != null) _list_tween.Add(child_tween_position);

            // This subscription is removed again in OnDestroy.
            Broadcaster<string>.EnableListener(GAME_EVENT.REFRESH_UI_ALL, OnRefreshUIAll);
        }
    }   
    
    void OnDestroy()
    {
        Broadcaster<string>.DisableListener(GAME_EVENT.REFRESH_UI_ALL, OnRefreshUIAll);
    }
    
    void OnRefreshUIAll(string event_name)
    {
        RefreshUI(event_name);
    }

    void Start()
    {
        DoStart();
    }

    void Update()
    {   
        // The subclass hook runs every frame, even when no fade is active.
        DoUpdate();

        if (_is_enabled == false) return;
        if (_show_time == 0)    return;

        if (_is_menu_tween_manual_control == true)
        {
            // In manual mode, fading only runs after ManualEnable. setMenuAlpha clears the flag
            // again once a fade-out ends.
            if (_is_menu_manual_show == false) return;
            
            setMenuAlpha();
        }
        else
        {
            setMenuAlpha();
        }
    }
    
    void setMenuAlpha()
    {       
        if (_is_show == true)
        {
            // The rate is 1/_show_time per second. With 0.3 s at 60 fps, each frame adds about
            // 0.056, so a full fade-in takes about 0.3 s before clamping at 1.
            _alpha += Time.deltaTime / _show_time;
            _alpha = Mathf.Min(_alpha, 1.0f);
        }
        else
        {
            _alpha -= Time.deltaTime / _show_time;
            // The fade overshoots to -0.1 before deactivating, so a fade-out lasts about 1.1 ×
            // _show_time. Once the object is inactive, Update stops running.
            if (_alpha < -0.1f)
            {
                _gameobject.SetActive(false);
                _is_menu_manual_show = false;
            }
        }

        if (_local_ui_panel != null)
        {
            _local_ui_panel.alpha = _alpha;         
        }
    }

    void OnEnable()
    {
        // Manually controlled menus do not start a fade on activation; a subclass must call
        // ManualEnable.
        if (_is_menu_tween_manual_control == true) return;

        setEnable();
    }

    protected void ManualEnable()
    {
        _is_menu_manual_show = true;
        setEnable();
    }
    
    private void setEnable()
    {
        _is_enabled = true;

        // With no fade time the menu appears at full alpha at once. Otherwise it starts
        // transparent and Update fades it in.
        if (_show_time == 0f)
        {
            _alpha = 1.0f;
        }
        else
        {
            _alpha = 0.0f;
        }


        for (int i = 0; i < _list_tween.Count ; ++i)
        {
            var each_tween = _list_tween[i];
            // Every enable replays each collected tween from its start value.
            each_tween.ResetToBeginning();
            each_tween.PlayForward();
        }
    }
    
    public void LinkStateToMenu(State parent_state)
    {
        _parent_state = parent_state;
        DoLinkStateToMenu();
    }

    public void RefreshUI(string event_name)
    {
        DoRefreshUI(event_name);
    }   

    public void Show(bool is_show, float time = 0f)
    {
        _is_show = is_show;
        // _show_time must be set before SetActive below, because the OnEnable it triggers reads
        // this value. If the object is already active, OnEnable does not fire and alpha is not
        // reset.
        _show_time = time;

        if (_is_show == true)
        {
            _gameobject.SetActive(is_show);
            DoShow();            
        }
        else
        {
            // An instant hide zeroes alpha and deactivates now. A timed hide starts from 1 and
            // leaves deactivation to setMenuAlpha.
            if (time == 0.0f)
            {
                _alpha = 0.0f;
                _gameobject.SetActive(is_show);
            }
            else
            {
                _alpha = 1.0f;
            }
        }

        if (_local_ui_panel != null)
        {
            _local_ui_panel.alpha = _alpha;         
        }
    }

    //---------------------------------------------------------------------------
    //! UI event
    //---------------------------------------------------------------------------
    public void OnButtonUp(GameObject go)
    {
        // MainGame handles the click first, then the subclass hook runs.
        if (MainGame.Inst != null)
        {
            MainGame.Inst.OnButtonUp(go);
        }

        DoOnButtonUp(go);
    }

    public void OnInputSubmit(GameObject go)
    {
        // Forwards the input field's current text along with its GameObject.
        UIInput input = go.GetComponent<UIInput>();
        if (MainGame.Inst != null)
        {
            MainGame.Inst.OnInputSubmit(go, input.value);
        }
    }

    public void OnInputChanged(GameObject go)
    {
        if (MainGame.Inst != null)
        {
            MainGame.Inst.OnInputChanged(go);
        }
    }

    protected virtual void DoAwake() { }
    protected virtual void DoStart() { }
    protected virtual void DoShow() { }
    protected virtual void DoUpdate() { }

    protected virtual void DoOnButtonUp(GameObject go) { }  
    protected virtual void DoLinkStateToMenu() { }  
    protected virtual void DoRefreshUI(string event_name) { }
}
