/*
 * Places the object along a BaseCurve by sampling _curve.GetPoint at the clip time after reshaping
 * it with _timingCurve, and exposes the curve's end points through ITargetable so callers can
 * retarget the path.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenTranslationCurve : TweenBase, ITargetable<Vector3>
    {
        #region Inspector
        [SerializeField]
        private BaseCurve _curve;
        [SerializeField]
        private AnimationCurve _timingCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        #endregion Inspector

        protected override void Awake()
        {
            base.Awake();
        }

        public override void UpdateTween(float clipTime)
        {
            if (_curve == null)
            {
                return;
            }

            float currentTime = this._timingCurve.Evaluate(clipTime);

            this.transform.localPosition = _curve.GetPoint(currentTime);
        }

        #region ITargetable
        public Vector3 Source
        {
            // Source and Target read and write straight through to the assigned curve, so they
            // need _curve set, whereas UpdateTween returns early when it is null.
            get
            {
                return this._curve.Source;
            }
            set
            {
                this._curve.Source = value;
            }
        }

        public Vector3 Target
        {
            get
            {
                return this._curve.Target;
            }
            set
            {
                this._curve.Target = value;
            }
        }
        #endregion ITargetable
    }
}
