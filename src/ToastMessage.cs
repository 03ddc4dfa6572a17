using UnityEngine;

// 잠깐 보이는 알림 (뷰 ui_toast, UI Root_Layer3). 일시정지 중에도 닫히도록 unscaled 시간 사용
public class ToastMessage : MonoBehaviour
{
    public static ToastMessage Inst { get; private set; }

    const float SHOW_TIME = 2f;

    UILabel _lb_toast;
    float _close_time;

    void Awake()
    {
        Inst = this;
        _lb_toast = transform.Find("lb_toast").GetComponent<UILabel>();
        _lb_toast.gameObject.SetActive(false);
    }

    // title 은 표시하지 않는다 (호출부는 모두 빈 문자열, flag 는 모두 true = 자동 닫힘)
    public void Open(string title, string message, bool flag)
    {
        _lb_toast.text = message;
        _lb_toast.gameObject.SetActive(true);
        _close_time = Time.unscaledTime + SHOW_TIME;
    }

    void Update()
    {
        if (_lb_toast.gameObject.activeSelf && Time.unscaledTime >= _close_time)
        {
            _lb_toast.gameObject.SetActive(false);
        }
    }
}
