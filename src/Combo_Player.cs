using UnityEngine;

// 콤보 숫자 라벨: 사라지는 연출(0.5초)이 끝나면 end, 숫자 오브젝트를 숨긴다
public class Combo_Player : MonoBehaviour
{
    const float PLAY_TIME = 0.5f;

    public bool end;
    float _time;

    void OnEnable()
    {
        _time = 0f;
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (end == false && _time < PLAY_TIME)
            return;
        end = true;
        transform.parent.gameObject.SetActive(false);
    }
}
