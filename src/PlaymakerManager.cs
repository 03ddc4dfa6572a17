/*
 * Shows, hides and pulses the numeric combo widget, which it finds lazily under the UI root. It
 * remembers whether the widget should be visible, so hits while it is hidden do nothing.
 */
using UnityEngine;

// 숫자 콤보 UI (UI Root_Layer3/combo_back 의 Menu_Game_NumericCombo) 를 다룬다
public class PlaymakerManager : MonoBehaviour
{
    public static PlaymakerManager Inst { get; private set; }

    Menu_Game_NumericCombo _numeric_combo;
    bool _is_show;

    void Awake()
    {
        Inst = this;
    }

    // 로비에서는 숨긴다 (게임이 시작할 때 Menu_Game 이 보인다)
    void Start()
    {
        ShowNumericCombo(false);
    }

    Menu_Game_NumericCombo getNumericCombo()
    {
        // Unity's null check also catches a destroyed widget, so the search runs again if the
        // widget was destroyed.
        if (!_numeric_combo)
        {
            GameObject root = GameObject.Find("UI Root_Layer3");
            Transform tm = root ? root.transform.Find("combo_back") : null;
            _numeric_combo = tm ? tm.GetComponent<Menu_Game_NumericCombo>() : null;
        }
        return _numeric_combo;
    }

    // 한 번 맞힐 때마다
    public void AddComboCount()
    {
        if (_is_show && getNumericCombo())
            _numeric_combo.ActiveComboUI();
    }

    public void ShowNumericCombo(bool is_show)
    {
        _is_show = is_show;
        if (getNumericCombo())
            _numeric_combo.gameObject.SetActive(is_show);
    }

    public void ResetComboCount()
    {
        // Clears the widget's static counters, which persist whether the widget is shown or not.
        Menu_Game_NumericCombo.combo_count = 0;
        Menu_Game_NumericCombo.max_combo_count = 0;
    }
}
