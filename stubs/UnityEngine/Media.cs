// Stand-in for the Unity engine: animation, audio, particles and navigation components. Nothing plays; they keep
// the values the scripts set, and Animation records the name of the clip last played.
using System.Collections;

namespace UnityEngine
{
    public enum WrapMode
    {
        /// <summary>
        /// Only Loop is defined here; Unity's WrapMode also has Default, Once, Clamp, PingPong and
        /// ClampForever.
        /// </summary>
        Loop = 2,
    }

    public sealed class AnimationClip : Object
    {
        /// <summary>A blank clip lasts 0 seconds.</summary>
        public float length { get { return 0f; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        /// <summary>A blank clip of length 0 stands for the missing animation.</summary>
        [SerializeField] AnimationClip defaultClip = new AnimationClip { name = "default" };
        [SerializeField] WrapMode wrap;
        internal string lastPlayed;

        public AnimationClip clip { get { return defaultClip; } }
        public WrapMode wrapMode { get { return wrap; } set { wrap = value; } }

        public bool Play()
        {
            if (ReferenceEquals(defaultClip, null)) return false;
            lastPlayed = defaultClip.name;
            return true;
        }

        /// <summary>
        /// Records any name, with no fade and no check that such a clip exists; Unity plays nothing
        /// for an unknown name.
        /// </summary>
        public void CrossFade(string animation) { lastPlayed = animation; }

        /// <summary>No animation states.</summary>
        public IEnumerator GetEnumerator() { return new object[0].GetEnumerator(); }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip clipValue;
        [SerializeField] bool loopValue;
        [SerializeField] float volumeValue = 1f;

        public AudioClip clip { get { return clipValue; } set { clipValue = value; } }
        public bool loop { get { return loopValue; } set { loopValue = value; } }
        public float volume { get { return volumeValue; } set { volumeValue = value; } }
    }

    public sealed class ParticleEmitter : Component
    {
        [SerializeField] bool emitValue = true;
        [SerializeField] float minEmissionValue, maxEmissionValue, minSizeValue, maxSizeValue;

        public bool emit { get { return emitValue; } set { emitValue = value; } }
        public float minEmission { get { return minEmissionValue; } set { minEmissionValue = value; } }
        public float maxEmission { get { return maxEmissionValue; } set { maxEmissionValue = value; } }
        public float minSize { get { return minSizeValue; } set { minSizeValue = value; } }
        public float maxSize { get { return maxSizeValue; } set { maxSizeValue = value; } }
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] float startSizeValue = 1f;

        public float startSize { get { return startSizeValue; } set { startSizeValue = value; } }

        public void Play() { }
    }

    public sealed class NavMeshAgent : Behaviour
    {
    }
}
