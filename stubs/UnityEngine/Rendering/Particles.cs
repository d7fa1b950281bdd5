// Stand-in for the Unity engine: ParticleSystem. No particles are made; it keeps its settings, and
// plays for its duration plus start delay and particle lifetime in game time (Time.time).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem m_ParticleSystem;

            public bool enabled
            {
                get { return m_ParticleSystem.m_EmissionEnabled; }
                set { m_ParticleSystem.m_EmissionEnabled = value; }
            }
        }

        private bool m_EmissionEnabled = true;
        private bool m_Playing;
        private bool m_Emitting;
        private float m_PlayTime;
        private float m_StopTime;

        public float duration { get; set; } = 5f;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;

        public EmissionModule emission { get { return new EmissionModule { m_ParticleSystem = this }; } }

        public bool isPlaying { get { return m_Playing && IsAlive(); } }

        // Alive while it emits, and for a particle's lifetime after it stops emitting.
        public bool IsAlive()
        {
            if (!m_Playing)
                return false;
            float now = Time.time;
            float emitEnd = m_Emitting ? (loop ? float.PositiveInfinity : m_PlayTime + startDelay + duration) : m_StopTime;
            return now < emitEnd + startLifetime;
        }

        public void Play()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                ps.PlaySelf();
        }

        private void PlaySelf()
        {
            if (m_Playing && m_Emitting)
                return;
            m_Playing = m_Emitting = true;
            m_PlayTime = Time.time;
        }

        // Removes the live particles: what was emitted is gone, emission goes on.
        public void Clear()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                if (ps.m_Playing && !ps.m_Emitting)
                    ps.m_Playing = false;
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
                if (ps.m_Emitting)
                {
                    ps.m_Emitting = false;
                    ps.m_StopTime = Time.time;
                }
        }
    }
}
