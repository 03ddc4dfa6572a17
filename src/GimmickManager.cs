using UnityEngine;

// 스테이지 장치(함정 등). 지금 데이터의 스테이지에는 장치가 없어 거둘 것이 없다
public class GimmickManager : MonoBehaviour
{
    public static GimmickManager Inst { get; private set; }

    void Awake()
    {
        Inst = this;
    }

    public void RecycleAll()
    {
    }
}
