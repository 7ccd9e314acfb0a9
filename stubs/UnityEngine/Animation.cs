// Stand-in for Unity's legacy animation and sound (Animation, AnimationState, AnimationClip,
// AudioSource, ParticleSystem): clips are named states with a clock; nothing plays aloud.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AnimationState
    {
        public float speed = 1f;
        public float normalizedTime;
        public bool playing;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

        public void AddClip(string name)
        {
            states[name] = new AnimationState();
            clip ??= new AnimationClip { name = name };
        }

        public bool IsPlaying(string name) => this[name]?.playing == true;

        public void CrossFade(string name, float fadeLength)
        {
            foreach (var s in states.Values) s.playing = false;
            var st = this[name];
            st.playing = true;
            st.normalizedTime = 0f;
        }

        public void Stop() { foreach (var s in states.Values) s.playing = false; }
        public void Stop(string name) => this[name].playing = false;

        /// <summary>A clip lasts 1 s: the host advances the playing one each frame; a clip that reaches its end stops.</summary>
        public void Advance(float dt)
        {
            foreach (var s in states.Values)
                if (s.playing)
                {
                    s.normalizedTime += dt * s.speed;
                    if (s.normalizedTime >= 1f) { s.playing = false; s.normalizedTime = 0f; }
                }
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public void Stop() => isPlaying = false;
    }
}
