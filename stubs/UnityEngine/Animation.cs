// Stand-in for the Unity engine's legacy Animation: named clips that play for their length; a clip that no
// data names is a blank placeholder 1 s long.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float length = 1f;
        public float speed = 1f;
        public float time;
        internal bool _playing;
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name gets a new 1 s state here; Unity's indexer returns null for it.
                if (!_states.TryGetValue(name, out var state))
                {
                    state = new AnimationState { name = name };
                    _states[name] = state;
                }
                return state;
            }
        }

        public void AddClip(string name, float length) { this[name].length = length; }

        internal void CopyClips(Animation to)
        {
            foreach (var s in _states.Values) to.AddClip(s.name, s.length);
        }

        public bool Play(string animation)
        {
            Stop();
            var state = this[animation];
            state.time = 0f;
            state._playing = true;
            // Returns true even for an unknown clip; Unity returns false in that case.
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        public bool IsPlaying(string name) { return _states.TryGetValue(name, out var s) && s._playing; }

        public void Stop()
        {
            foreach (var s in _states.Values) s._playing = false;
        }

        void Update()
        {
            foreach (var s in _states.Values)
            {
                if (!s._playing) continue;
                s.time += Time.deltaTime * s.speed;
                if (s.time >= s.length) s._playing = false;
            }
        }
    }
}
