// Stand-in for the Unity engine: audio. No sound is made; an AudioSource plays through its clip in game time
// (Time.time), so time, timeSamples and isPlaying move as in the engine.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;
        private float m_StartTime;   // game time at which the clip position was m_Offset
        private float m_Offset;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }

        private float Elapsed { get { return m_Playing ? m_Offset + Mathf.Max(0f, Time.time - m_StartTime) : m_Offset; } }

        public bool isPlaying { get { return m_Playing && clip != null && (loop || Elapsed < clip.length); } }

        public float time
        {
            get
            {
                float t = Elapsed;
                if (clip == null || clip.length <= 0f)
                    return 0f;
                return loop ? Mathf.Repeat(t, clip.length) : Mathf.Min(t, clip.length);
            }
            set { m_Offset = value; m_StartTime = Time.time; }
        }

        public int timeSamples
        {
            get { return clip == null ? 0 : (int)(time * clip.frequency); }
            set { time = clip == null || clip.frequency == 0 ? 0f : (float)value / clip.frequency; }
        }

        public void Play() { PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            // A stopped or paused source starts from its time; a playing or finished one from the start.
            if (m_Playing)
                m_Offset = 0f;
            m_Playing = true;
            m_StartTime = Time.time + delay;
        }

        public void Pause()
        {
            m_Offset = Elapsed;
            m_Playing = false;
        }

        public void Stop()
        {
            m_Playing = false;
            m_Offset = 0f;
        }
    }
}
