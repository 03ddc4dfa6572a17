// Stand-in for the Unity engine's player loop, driven by the host: Engine.Step(dt) runs one frame
// (Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys) as Unity orders them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Object> s_to_destroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool s_in_end_of_frame;

        public static bool IsQuit { get; internal set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return s_objects.FindAll(go => go.transform.parent == null && !go._destroyed); }
        }

        public static void PressKey(KeyCode key) { Input.s_pending.Add(key); }

        public static void Reset()
        {
            foreach (var go in s_objects.ToArray()) if (go.transform.parent == null) destroyNow(go);
            s_objects.Clear();
            s_coroutines.Clear();
            s_to_destroy.Clear();
            Time.Reset();
            Input.s_pending.Clear();
            Input.s_down.Clear();
            PlayerPrefs.s_data = null;
            Camera.main = null;
            IsQuit = false;
        }

        /// <summary>
        /// Unlike Unity's player loop, this runs no FixedUpdate, physics, rendering or OnGUI pass;
        /// a key given to PressKey counts as down for exactly the next Step.
        /// </summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.s_down.Clear();
            Input.s_down.UnionWith(Input.s_pending);
            Input.s_pending.Clear();

            var behaviours = activeBehaviours();
            foreach (var b in behaviours)
            {
                if (!b._started && b.isActiveAndEnabled && !b._destroyed) { b._started = true; Send(b, "Start"); }
            }
            foreach (var b in behaviours)
            {
                if (b._started && b.isActiveAndEnabled && !b._destroyed) Send(b, "Update");
            }
            runCoroutines(false);
            foreach (var b in behaviours)
            {
                if (b._started && b.isActiveAndEnabled && !b._destroyed) Send(b, "LateUpdate");
            }
            s_in_end_of_frame = true;
            runCoroutines(true);
            s_in_end_of_frame = false;
            flushDestroy();
            Input.s_down.Clear();
        }

        static List<Behaviour> activeBehaviours()
        {
            var list = new List<Behaviour>();
            foreach (var go in s_objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go._components) if (c is Behaviour b && b._awoken) list.Add(b);
            }
            return list;
        }

        static void runCoroutines(bool end_of_frame)
        {
            foreach (var co in s_coroutines.ToArray())
            {
                if (co._done || co._owner._destroyed || !co._owner.gameObject.activeInHierarchy) { co._done = true; continue; }
                if (co.Ready(end_of_frame)) co.Step(end_of_frame);
            }
            s_coroutines.RemoveAll(co => co._done);
        }

        internal static void Quit()
        {
            foreach (var b in activeBehaviours()) Send(b, "OnApplicationQuit");
            IsQuit = true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (s_methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            s_methods[(type, name)] = m;
            return m;
        }

        internal static void Send(Component c, string message)
        {
            var m = Method(c.GetType(), message);
            if (m == null) return;
            try
            {
                // The return value is dropped, so a Start declared as IEnumerator never runs its
                // body here, where Unity would run it as a coroutine.
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(message + " of " + c.GetType().Name + " on " + c.gameObject.name + ": " + e.InnerException);
            }
        }

        // Awake and OnEnable of one component that joins an active object.
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b._awoken) return;
            b._awoken = true;
            Send(b, "Awake");
            if (b._enabled && !b._destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            if (!go._in_scene || !go.activeInHierarchy) return;
            foreach (var c in go._components.ToArray())
            {
                if (!(c is Behaviour b) || c._destroyed || !go.activeInHierarchy) continue;
                if (!b._awoken) Wake(b);
                else if (b._enabled) Send(b, "OnEnable");
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject._active_self) Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go._components.ToArray())
            {
                if (c is Behaviour b && b._awoken && b._enabled) Send(b, "OnDisable");
            }
            foreach (var co in s_coroutines) if (co._owner.gameObject == go) co._done = true;
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject._active_self) Deactivate(child.gameObject);
            }
        }

        internal static void MarkDestroy(Object obj)
        {
            if (!s_to_destroy.Contains(obj)) s_to_destroy.Add(obj);
        }

        static void flushDestroy()
        {
            var list = s_to_destroy.ToArray();
            s_to_destroy.Clear();
            foreach (var obj in list) destroyNow(obj);
        }

        static void destroyNow(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                destroyTree(go);
                go.transform.SetParent(null);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b._awoken && b._enabled && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
                if (c is Behaviour b2 && b2._awoken) Send(c, "OnDestroy");
                c._destroyed = true;
                c.gameObject._components.Remove(c);
            }
            else obj._destroyed = true;
        }

        static void destroyTree(GameObject go)
        {
            foreach (Transform child in go.transform._children.ToArray()) destroyTree(child.gameObject);
            foreach (var c in go._components.ToArray())
            {
                if (c is Behaviour b && b._awoken) Send(c, "OnDestroy");
                c._destroyed = true;
            }
            go._destroyed = true;
            s_objects.Remove(go);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal bool _done;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        object _wait;
        int _yield_frame;
        bool _yield_in_end_of_frame;
        float _until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        internal bool Ready(bool end_of_frame)
        {
            if (_wait is WaitForEndOfFrame)
            {
                return end_of_frame && (Time.frameCount > _yield_frame || !_yield_in_end_of_frame);
            }
            if (end_of_frame || Time.frameCount <= _yield_frame) return false;
            if (_wait is WaitForSeconds) return Time.time >= _until;
            if (_wait is Coroutine co) return co._done;
            return true;
        }

        internal void Step(bool end_of_frame)
        {
            while (_stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                _wait = cur;
                _yield_frame = Time.frameCount;
                _yield_in_end_of_frame = end_of_frame || Engine.s_in_end_of_frame;
                if (cur is WaitForSeconds w) _until = Time.time + w._seconds;
                return;
            }
            _done = true;
        }
    }
}
