// Stand-in for the Unity engine: Transform (parent/children, Find by path, local and world position).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> _children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// Adds the parent position to the local one and ignores parent rotation and scale, which
        /// Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public int childCount { get { return _children.Count; } }
        public Transform GetChild(int index) { return _children[index]; }
        public IEnumerator GetEnumerator() { return _children.ToArray().GetEnumerator(); }

        /// <summary>
        /// Keeps localPosition, so world position moves, unlike Unity, whose SetParent(parent)
        /// keeps world position by default.
        /// </summary>
        public void SetParent(Transform new_parent)
        {
            if (_parent == new_parent) return;
            bool was = gameObject.activeInHierarchy;
            if (_parent != null) _parent._children.Remove(this);
            _parent = new_parent;
            if (_parent != null) _parent._children.Add(this);
            if (!gameObject._in_scene) return;
            if (!was && gameObject.activeInHierarchy) Engine.Activate(gameObject);
            else if (was && !gameObject.activeInHierarchy) Engine.Deactivate(gameObject);
        }

        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (var child in cur._children)
                {
                    if (child.gameObject.name == part && !child._gameobject._destroyed) { next = child; break; }
                }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }
    }
}
