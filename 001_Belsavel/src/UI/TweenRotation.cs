/*
 * Sets local rotation by lerping Euler angles from StartRotation to TargetRotation per component,
 * weighted by RotationCurve, so 0 to 270 degrees passes 135 halfway.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenRotation : TweenBase
    {
        public Vector3 StartRotation;
        public Vector3 TargetRotation;
        public AnimationCurve RotationCurve = AnimationCurve.Linear(0, 0, 1, 1);

        public override void UpdateTween(float clipTime)
        {
            float newBlendVal = RotationCurve.Evaluate(clipTime);

            Vector3 newRotation = Vector3.Lerp(StartRotation, TargetRotation, newBlendVal);
            this.transform.localRotation = Quaternion.Euler(newRotation);
        }
    }
}
