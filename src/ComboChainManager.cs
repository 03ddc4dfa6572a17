using UnityEngine;

// 콤보 체인: 게임마다 HUD 의 ComboChainUI 를 받는다
public class ComboChainManager : MonoBehaviour
{
    public static ComboChainManager Inst { get; private set; }

    public ComboChainUI Combo_Chain_UI_Ref { get; set; }

    void Awake()
    {
        Inst = this;
    }

    public void Reset_Start()
    {
    }

    public void Reset_Exit()
    {
        Combo_Chain_UI_Ref = null;
    }
}
