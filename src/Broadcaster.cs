/*
 * Routes named events to registered callbacks, with one static registry for events without an
 * argument and one for each argument type T. Registering the same delegate twice under a name
 * keeps one copy. Sending walks a snapshot of the list, so listeners can register or unregister
 * during dispatch. A listener removed mid-send is skipped, and one whose target is a destroyed
 * Unity object is dropped from the list instead of being called.
 */
using System;
using System.Collections.Generic;

namespace DevelopeCommon
{
    // 이름으로 구분하는 이벤트 (인자 없음)
    public static class Broadcaster
    {
        /// <summary>
        /// Maps each event name to its listeners in registration order. A name's key stays in the
        /// dictionary even after its list becomes empty.
        /// </summary>
        static Dictionary<string, List<Action>> _dic_listener = new Dictionary<string, List<Action>>();

        public static void EnableListener(string event_name, Action listener)
        {
            List<Action> list;
            if (false == _dic_listener.TryGetValue(event_name, out list))
            {
                list = new List<Action>();
                _dic_listener.Add(event_name, list);
            }
            if (false == list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public static void SendEvent(string event_name)
        {
            List<Action> list;
            if (false == _dic_listener.TryGetValue(event_name, out list))
            {
                return;
            }
            foreach (Action listener in list.ToArray())
            {
                // 보내는 도중 해제된 것, 파괴된 오브젝트의 것은 건너뛴다
                if (list.Contains(listener) && false == IsDestroyed(listener.Target, list, listener))
                {
                    listener();
                }
            }
        }

        /// <summary>
        /// A destroyed Unity object is not a null C# reference, but it converts to false. A static
        /// listener or a non-Unity target counts as alive. Returning true also removes the listener
        /// from the list as a side effect.
        /// </summary>
        internal static bool IsDestroyed<D>(object target, List<D> list, D listener)
        {
            UnityEngine.Object obj = target as UnityEngine.Object;
            // The `is null` test checks the real reference and bypasses Unity's overloaded
            // equality. The bare `obj` uses Unity's bool conversion, which is false for destroyed
            // objects.
            if (obj is null || obj)
            {
                return false;
            }
            list.Remove(listener);
            return true;
        }
    }

    // 이름으로 구분하는 이벤트 (인자 T)
    public static class Broadcaster<T>
    {
        static Dictionary<string, List<Action<T>>> _dic_listener = new Dictionary<string, List<Action<T>>>();

        public static void EnableListener(string event_name, Action<T> listener)
        {
            List<Action<T>> list;
            if (false == _dic_listener.TryGetValue(event_name, out list))
            {
                list = new List<Action<T>>();
                _dic_listener.Add(event_name, list);
            }
            if (false == list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public static void DisableListener(string event_name, Action<T> listener)
        {
            List<Action<T>> list;
            if (_dic_listener.TryGetValue(event_name, out list))
            {
                list.Remove(listener);
            }
        }

        public static void SendEvent(string event_name, T arg)
        {
            List<Action<T>> list;
            if (false == _dic_listener.TryGetValue(event_name, out list))
            {
                return;
            }
            foreach (Action<T> listener in list.ToArray())
            {
                if (list.Contains(listener) && false == Broadcaster.IsDestroyed(listener.Target, list, listener))
                {
                    listener(arg);
                }
            }
        }
    }
}
