/*
 * Each time the object is enabled, schedules its removal after the longest child particle system's
 * duration plus start delay plus start lifetime. It then goes back to ObjectPool when shouldPool
 * is set and AddObject accepts it, and is destroyed otherwise.
 */
using UnityEngine;

namespace Belsavel.Core
{
    // A component that will play particles once and then destroy itself
    public class OneShotParticle : MonoBehaviour
    {
        // For object pooling
        public string prefabName;
        public int limit;
        public bool shouldPool;

        void OnEnable()
        {
            ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();

            // With no child particle systems this stays 0, and removal is scheduled with no delay.
            float maxTime = 0f;
            for (int i=0; i<particles.Length; ++i)
            {
                maxTime = Mathf.Max(particles[i].duration + particles[i].startDelay + particles[i].startLifetime, maxTime);
            }

            Invoke("DestroyThisObject", maxTime);
        }
        
        void DestroyThisObject()
        {
            if(shouldPool)
            {
                if (!ObjectPool.Instance.AddObject(gameObject, prefabName, limit))
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
