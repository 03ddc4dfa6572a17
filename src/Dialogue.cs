/*
 * Confirm and yes/no dialogue built on the ui_dialogue view's root. Awake finds the two labels and
 * three buttons, wires each button to Answer with a fixed answer, and hides the object. Open fills
 * the text, shows the buttons that match the dialogue type, keeps the callback and shows the
 * dialogue. Answer hides it and hands the choice to the kept callback once.
 */
using System;
using UnityEngine;

// 확인 / 예-아니오 대화상자. 뷰 ui_dialogue 의 루트가 곧 팝업 (MainGame 이 이 gameObject 를 팝업 스택에 넣는다)
public class Dialogue : MonoBehaviour
{
    public static Dialogue Inst { get; private set; }

    UILabel _lb_title;
    UILabel _lb_message;
    GameObject _btn_yes;
    GameObject _btn_no;
    GameObject _btn_ok;
    int _font_size;
    Color _color;
    Action<bool> _callback;

    void Awake()
    {
        Inst = this;
        _lb_title = transform.Find("lb_title").GetComponent<UILabel>();
        _lb_message = transform.Find("lb_message").GetComponent<UILabel>();
        // These defaults come from the view. Open puts them back, so a SetInfo for one message
        // doesn't carry over to the next.
        _font_size = _lb_message.fontSize;
        _color = _lb_message.color;
        _btn_yes = Bind("btn_yes", true);
        _btn_no = Bind("btn_no", false);
        _btn_ok = Bind("btn_ok", true);
        gameObject.SetActive(false);
    }

    GameObject Bind(string name, bool answer)
    {
        UIButton btn = transform.Find(name).GetComponent<UIButton>();
        btn.Custom_OnClick += (go) => Answer(answer);
        return btn.gameObject;
    }

    public void Open(string title, string message, DIALOGUE_TYPE dialogue_type, Action<bool> callback)
    {
        _lb_title.text = title;
        _lb_message.text = message;
        SetInfo(_font_size, _color);
        _btn_yes.SetActive(dialogue_type == DIALOGUE_TYPE.YES_NO);
        _btn_no.SetActive(dialogue_type == DIALOGUE_TYPE.YES_NO);
        _btn_ok.SetActive(dialogue_type == DIALOGUE_TYPE.CONFIRM);
        _callback = callback;
        gameObject.SetActive(true);
    }

    public void SetInfo(int font_size, Color color)
    {
        _lb_message.fontSize = font_size;
        _lb_message.color = color;
    }

    public void Answer(bool answer)
    {
        gameObject.SetActive(false);
        // The callback is cleared before it runs. A callback that opens another dialogue therefore
        // keeps its new callback, and a later click with nothing pending calls nothing.
        Action<bool> callback = _callback;
        _callback = null;
        if (callback != null)
        {
            callback(answer);
        }
    }
}
