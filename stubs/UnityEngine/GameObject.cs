// Stand-in for the Unity engine: GameObject (active state, layer, components, Find by path, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active_self = true;
        internal readonly bool _in_scene;
        readonly Transform _transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            _in_scene = !AssetBundle.s_loading;
            _transform = (Transform)AddComponentRaw(typeof(Transform));
            if (_in_scene) Engine.s_objects.Add(this);
        }

        public Transform transform { get { return _transform; } }
        /// <summary>
        /// This stub accepts any int, while Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return _active_self; } }
        public bool activeInHierarchy
        {
            get { return _active_self && !_destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_active_self == value) return;
            bool was = activeInHierarchy;
            _active_self = value;
            if (!_in_scene) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        internal Component AddComponentRaw(Type type)
        {
            var comp = (Component)Activator.CreateInstance(type, true);
            comp._gameobject = this;
            _components.Add(comp);
            return comp;
        }

        public Component AddComponent(Type type)
        {
            var comp = AddComponentRaw(type);
            if (_in_scene && activeInHierarchy) Engine.Wake(comp);
            return comp;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (var c in _components) if (c is T t && !c._destroyed) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(this, list, includeInactive);
            return list.ToArray();
        }

        static void collect<T>(GameObject go, List<T> list, bool include_inactive)
        {
            if (!include_inactive && !go.activeInHierarchy) return;
            foreach (var c in go._components) if (c is T t && !c._destroyed) list.Add(t);
            foreach (Transform child in go._transform._children) collect(child.gameObject, list, include_inactive);
        }

        public void SendMessage(string method, object arg = null)
        {
            // When no component has the method, nothing happens here, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (var c in _components.ToArray())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null || c._destroyed) continue;
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (var go in Engine.s_objects.ToArray())
            {
                if (go.transform.parent != null || go.name != parts[0] || !go.activeInHierarchy) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(path.Trim('/').Substring(parts[0].Length + 1));
                if (t != null) return t.gameObject;
            }
            if (parts.Length == 1)
            {
                foreach (var go in Engine.s_objects) if (go.name == path && go.activeInHierarchy) return go;
            }
            return null;
        }
    }
}
