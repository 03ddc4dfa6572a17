// Stand-in for NGUI (Tasharen Entertainment): widgets hold what is set on them; a button runs its onClick
// EventDelegates and the project's Custom_OnClick when NGUI's OnClick message reaches it and it is enabled;
// tweens move their value from `from` to `to` over `duration`.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
    [SerializeField] Color _color = Color.white;
    [SerializeField] int _width = 100;
    [SerializeField] int _height = 100;
    [SerializeField] float _alpha = 1f;

    public Color color { get { return _color; } set { _color = value; } }
    public int width { get { return _width; } set { _width = value; } }
    public float alpha { get { return _alpha; } set { _alpha = value; } }
    public int depth { get; set; }
    public Vector2 localSize { get { return new Vector2(_width, _height); } }
}

public abstract class UIBasicSprite : UIWidget
{
    [SerializeField] float _fill_amount = 1f;
    public float fillAmount { get { return _fill_amount; } set { _fill_amount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] string _sprite_name = "";
    public string spriteName { get { return _sprite_name; } set { _sprite_name = value; } }
}

public class UILabel : UIWidget
{
    [SerializeField] string _text = "";
    [SerializeField] int _font_size = 20;
    public string text { get { return _text; } set { _text = value ?? ""; } }
    public int fontSize { get { return _font_size; } set { _font_size = value; } }
}

public class UIPanel : UIRect
{
    [SerializeField] float _alpha = 1f;
    /// <summary>
    /// Only stored here; NGUI's panel alpha also fades the widgets under it.
    /// </summary>
    public float alpha { get { return _alpha; } set { _alpha = value; } }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }
    [SerializeField] State _state = State.Normal;
    public State state { get { return _state; } set { _state = value; } }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public Action<GameObject> Custom_OnClick;
    [SerializeField] bool _is_enabled = true;
    public string normalSprite { get; set; }
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    /// <summary>
    /// Here this is a stored flag; NGUI reads it from, and sets it on, the button's collider.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled && _is_enabled; }
        set
        {
            _is_enabled = value;
            state = value ? State.Normal : State.Disabled;
        }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        if (Custom_OnClick != null) Custom_OnClick(gameObject);
        EventDelegate.Execute(onClick);
    }
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = "";
}

public class UIScrollView : MonoBehaviour
{
    public Vector2 dragAmount;
    /// <summary>
    /// Only records the values; NGUI's also scrolls the view to them.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars) { dragAmount = new Vector2(x, y); }
}

public class UIGrid : UIWidgetContainer
{
    public float cellHeight = 100f;

    /// <summary>
    /// Stacks active children straight down by cellHeight only; NGUI's grid also uses arrangement,
    /// cellWidth, maxPerLine and sorting.
    /// </summary>
    public virtual void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf) child.localPosition = new Vector3(0f, -cellHeight * i++, 0f);
        }
    }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public Style style = Style.Once;
    public float duration = 1f;
    public float tweenFactor;
    float _direction = 1f;

    public void ResetToBeginning()
    {
        tweenFactor = _direction > 0f ? 0f : 1f;
        Sample(tweenFactor);
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        _direction = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>
    /// Always uses unscaled time and ignores delay and curves, unlike NGUI's tweens.
    /// </summary>
    void Update()
    {
        tweenFactor += _direction * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f);
        if (style == Style.Loop && tweenFactor > 1f) tweenFactor -= 1f;
        else if (style == Style.PingPong && (tweenFactor > 1f || tweenFactor < 0f))
        {
            tweenFactor = Mathf.Clamp01(tweenFactor);
            _direction = -_direction;
        }
        Sample(Mathf.Clamp01(tweenFactor));
        if (style == Style.Once && (tweenFactor >= 1f || tweenFactor <= 0f)) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value;

    protected override void Sample(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = value;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = value;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
    protected override void Sample(float factor) { value = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override void Sample(float factor) { value = Vector3.Lerp(from, to, factor); }
}

public class EventDelegate
{
    public class Parameter
    {
        public object value;
        public Parameter() { }
        public Parameter(object val) { value = val; }
    }

    readonly MonoBehaviour _target;
    readonly MethodInfo _method;
    public Parameter[] parameters { get; private set; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        _target = target;
        _method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        parameters = new Parameter[_method.GetParameters().Length];
        for (int i = 0; i < parameters.Length; ++i) parameters[i] = new Parameter();
    }

    public void Execute()
    {
        if (!_target) return;
        _method.Invoke(_target, Array.ConvertAll(parameters, p => p.value));
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { list.Add(ev); }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate ev in list.ToArray()) ev.Execute();
    }
}

public static class NGUIMath
{
    public static Color HexToColor(uint val)
    {
        return new Color(((val >> 24) & 0xFF) / 255f, ((val >> 16) & 0xFF) / 255f, ((val >> 8) & 0xFF) / 255f, (val & 0xFF) / 255f);
    }
}
