/*
 * Keeps its instance in Inst while alive. ReleaseLockAll stops every coroutine on this component
 * and restores a time scale of 1, which also resumes scaled countdowns.
 */
using UnityEngine;

namespace DevelopeCommon
{
    // 일시적인 Time.timeScale 변경 관리
    public class DelayFunCallTimeChange : MonoBehaviour
    {
        public static DelayFunCallTimeChange Inst { get; private set; }

        void Awake()
        {
            Inst = this;
        }

        void OnDestroy()
        {
            if (Inst == this)
            {
                Inst = null;
            }
        }

        // 모든 잠금을 풀고 정상 속도로 되돌린다
        public void ReleaseLockAll()
        {
            StopAllCoroutines();
            Time.timeScale = 1f;
        }
    }
}
