/*
 * Runs queued one-shot callbacks after a delay counted in scaled frame time, so a time scale of 0
 * also freezes the countdown. Update counts every pending call down, moves the due ones out of the
 * list, then invokes them in scheduling order. A callback that throws is logged, and the remaining
 * callbacks still run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DevelopeCommon
{
    // Time.timeScale 이 적용된 시간으로 delay 초 뒤에 콜백을 한 번 호출
    public class DelayFunCallScale : MonoBehaviour
    {
        class DelayCall
        {
            public float remain;
            public DelayParam param;
            public Action<DelayParam> callback;
        }

        public static DelayFunCallScale Inst { get; private set; }

        /// <summary>
        /// Holds the calls still waiting, in the order they were scheduled.
        /// </summary>
        List<DelayCall> _list_call = new List<DelayCall>();
        /// <summary>
        /// Counter that ClearAll increments. Update compares against it so that due calls stop
        /// being dispatched once a callback clears everything.
        /// </summary>
        int _clear_count = 0;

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

        public void CallBack(float delay, DelayParam param, Action<DelayParam> callback)
        {
            _list_call.Add(new DelayCall { remain = delay, param = param, callback = callback });
        }

        public void CallBack(Action<DelayParam> callback, float delay)
        {
            CallBack(delay, null, callback);
        }

        public void ClearAll()
        {
            _list_call.Clear();
            _clear_count++;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            List<DelayCall> list_due = null;
            // The index advances only when nothing was removed, because RemoveAt shifts the next
            // element into slot i.
            for (int i = 0; i < _list_call.Count; )
            {
                DelayCall call = _list_call[i];
                call.remain -= dt;
                // A delay of 0 or less fires on the next Update. A delay of 0.3 seconds at 60 fps
                // fires after about 18 frames.
                if (call.remain <= 0.0001f) // float 누적 오차 허용
                {
                    if (list_due == null)
                    {
                        list_due = new List<DelayCall>();
                    }
                    list_due.Add(call);
                    _list_call.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }

            if (list_due == null)
            {
                return;
            }

            // 콜백 안에서 새로 예약한 것은 다음 프레임부터, 콜백 안에서 ClearAll 하면 남은 것도 취소
            int clear_count = _clear_count;
            for (int i = 0; i < list_due.Count && clear_count == _clear_count; ++i)
            {
                try
                {
                    list_due[i].callback(list_due[i].param);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }
}
