/*
 * Moves only the local Y coordinate from StartLocalPosition to a target picked once in Awake
 * between TargetLocalPositionMin and TargetLocalPositionMax, leaving X and Z unchanged; IsDisabled
 * stops the updates.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenTranslationRandomPointY : TweenBase
    {
        #region Cached
        private float TargetLocalPositionRandom;
        #endregion Cached
        #region Inspector
        public float StartLocalPosition;
        public float TargetLocalPositionMin;
        public float TargetLocalPositionMax;
        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);
        public bool IsDisabled;
        #endregion Inspector

        protected override void Awake()
        {
            base.Awake();
            TargetLocalPositionRandom = Random.Range(TargetLocalPositionMin, TargetLocalPositionMax);
        }

        public override void UpdateTween(float clipTime)
        {
            if (IsDisabled)
            {
                return;
            }
            
            float newBlendVal = TranslationCurve.Evaluate(clipTime);

            // An unclamped blend: start 2, random target 6 and curve value 0.5 give 0.5 * 2 + 0.5
            // * 6 = 4.
            var newY = (1 - newBlendVal) * StartLocalPosition + newBlendVal * TargetLocalPositionRandom;

            var localPosition = this.transform.localPosition;
            localPosition.y = newY;

            this.transform.localPosition = localPosition;
        }
    }
}
