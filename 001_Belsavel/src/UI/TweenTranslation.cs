/*
 * Offsets the local position from where it was at Start by three per-axis curves scaled by
 * ScaleCurve, so the curves describe displacement rather than absolute position.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenTranslation : TweenBase
    {
        #region Cached
        private Vector3 _nominalPosition;
        #endregion Cached
        #region Inspector
        /// <summary>
        /// The default curves begin at time 0.1, so clip time 0 still gives an offset of 0.1 times
        /// ScaleCurve on each axis.
        /// </summary>
        public AnimationCurve CurveX = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);
        public AnimationCurve CurveY = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);
        public AnimationCurve CurveZ = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);
        public float ScaleCurve = 1f;
        #endregion Inspector

        private void Start()
        {
            _nominalPosition = this.transform.localPosition;
        }

        public override void UpdateTween(float clipTime)
        {
            Vector3 newPos = Vector3.zero;
            newPos.x = _nominalPosition.x + CurveX.Evaluate(clipTime) * ScaleCurve;
            newPos.y = _nominalPosition.y + CurveY.Evaluate(clipTime) * ScaleCurve;
            newPos.z = _nominalPosition.z + CurveZ.Evaluate(clipTime) * ScaleCurve;
            this.transform.localPosition = newPos;
        }
    }
}
