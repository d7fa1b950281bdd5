/*
 * Starts or stops one particle system from an inspector-assigned array, picked by index; both
 * methods return without effect when the array is unset.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class SimpleAnimEventPS : MonoBehaviour
    {
        public ParticleSystem[] TargetEffect;

        public void PlayEffect(int effectIndex)
        {
            if (TargetEffect == null)
                return;

            TargetEffect[effectIndex].Play();
        }

        public void StopEffect(int effectIndex)
        {
            if (TargetEffect == null)
                return;

            TargetEffect[effectIndex].Stop();
        }
    }
}
