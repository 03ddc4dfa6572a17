using UnityEngine;

namespace DevelopeCommon
{
    public static class DevDebug
    {
        // 기기 빌드에서도 남기는 로그
        public static void LogDevice(string message)
        {
            Debug.Log(message);
        }

        // 조건이 거짓이면 에러 로그만 남기고 계속 진행
        public static void Assert(bool condition, string format, params object[] args)
        {
            if (false == condition)
            {
                Debug.LogError(string.Format(format, args));
            }
        }
    }
}
