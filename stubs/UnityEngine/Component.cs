// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines; messages are sent by Engine).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameobject;
        public GameObject gameObject { get { return _gameobject; } }
        public Transform transform { get { return _gameobject.transform; } }
        public override string name { get { return _gameobject.name; } set { _gameobject.name = value; } }
        public T GetComponent<T>() { return _gameobject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameobject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameobject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string method, object arg = null) { _gameobject.SendMessage(method, arg); }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        internal bool _awoken;
        internal bool _started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (_awoken && _gameobject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && _gameobject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unlike Unity, this runs the first step at once even on an inactive object, where Unity
        /// logs an error and starts nothing; later steps stop at the next runCoroutines pass.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Engine.s_coroutines.Add(co);
            co.Step(false);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine._done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in Engine.s_coroutines) if (co._owner == this) co._done = true;
        }
    }
}
