using System;
using DevelopeCommon;

// delay 초(게임 시간) 뒤에 callback 을 한 번 호출
public static class DelayCallbackManager
{
    public static void DelayCallback(float delay, Action callback)
    {
        DelayFunCallScale.Inst.CallBack(delay, null, (param) => callback());
    }
}
