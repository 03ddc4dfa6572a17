// Stand-in for the Unity engine (UnityEngine.Object): names, destroy, instantiate, Unity's null checks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool _destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) { return (object)o == null || o._destroyed; }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Returns only the name, unlike Unity, which also appends the object's type in
        /// parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            if (obj) Engine.MarkDestroy(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(src, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.name = src.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent);
            Engine.Activate(copy);
            return original is Component ? (T)map[original] : copy as T;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            go._active_self = src._active_self;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            // Only local position and scale are copied, so clones keep rotation at identity,
            // unlike Unity, whose clones keep the source rotation.
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (var comp in src._components)
            {
                if (comp is Transform) continue;
                map[comp] = go.AddComponentRaw(comp.GetType());
            }
            foreach (Transform child in src.transform._children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
            if (from is Animation anim) anim.CopyClips((Animation)to);
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var item in list) copy.Add(item != null && map.TryGetValue(item, out object m) ? m : item);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
            }
        }
    }
}
