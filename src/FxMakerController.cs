using UnityEngine;

// 이펙트 하나 (빈 자리표시 이펙트: 재생하고 멈춘다)
public class FxMakerController : MonoBehaviour
{
    float _life_time;
    float _time;

    // life_time <= 0 : Stop 할 때까지 재생
    public void Play(Vector3 position, float life_time = 1f)
    {
        gameObject.SetActive(true);
        transform.position = position;
        _life_time = life_time;
        _time = 0f;
    }

    // 풀로 돌아간다 (is_clear: 남은 파티클까지 즉시 지움; 자리표시라 같다)
    public void Stop(bool is_clear)
    {
        gameObject.SetActive(false);
        if (FxEffectManager.Inst)
            transform.parent = FxEffectManager.Inst.transform;
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (_life_time > 0f && _time >= _life_time)
            Stop(true);
    }
}
