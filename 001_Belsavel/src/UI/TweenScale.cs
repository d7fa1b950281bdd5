/*
 * Sets local scale from curves evaluated at the clip time and multiplied by Magnitude: one curve
 * per axis when TweenXYZ is set, otherwise one uniform curve for all three axes.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenScale : TweenBase
    {
        #region Inspector
        public bool TweenXYZ = true;
        public AnimationCurve TweenCurveUniform = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve TweenCurveX = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve TweenCurveY = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve TweenCurveZ = AnimationCurve.Linear(0, 0, 1, 1);
        public float Magnitude = 1f;
        #endregion Inspector

        public override void UpdateTween(float clipTime)
        {
            var newScale = Vector3.zero;
            if (TweenXYZ)
            {
                newScale.x = TweenCurveX.Evaluate(clipTime) * Magnitude;
                newScale.y = TweenCurveY.Evaluate(clipTime) * Magnitude;
                newScale.z = TweenCurveZ.Evaluate(clipTime) * Magnitude;
            }
            else
            {
                // The scale is absolute, not relative to the starting scale; with the default
                // linear curve and Magnitude 2, clip time 0.25 gives (0.5, 0.5, 0.5).
                newScale.z = newScale.y = newScale.x = TweenCurveUniform.Evaluate(clipTime) * Magnitude;
            }
            this.transform.localScale = newScale;
        }
    }
}
