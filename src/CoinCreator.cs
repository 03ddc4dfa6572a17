/*
 * Stores one target sprite handed in from outside. Reset_Exit clears it, while Reset_Start leaves
 * it unchanged.
 */
using UnityEngine;

// 코인/스피릿이 날아갈 HUD 목표 (로비 버튼)
public class CoinCreator : MonoBehaviour
{
    public static CoinCreator Inst { get; private set; }

    UISprite _coin_target_sprite;

    void Awake()
    {
        Inst = this;
    }

    public void SetCoinTargetSprite(UISprite sprite)
    {
        _coin_target_sprite = sprite;
    }

    public void Reset_Start()
    {
    }

    public void Reset_Exit()
    {
        _coin_target_sprite = null;
    }
}
