using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenTranslationPoints : TweenBase, ITargetable<Vector3>
    {
        public Vector3 StartLocalPosition;
        public Vector3 TargetLocalPosition;
        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);
        public bool IsDisabled;

        public override void UpdateTween(float clipTime)
        {
            // some classes inherit from this one but don't want to call their base's Update fn.
            // so instead of messing with inheritance, we put a check here.
            base.UpdateTween(clipTime);

            if (IsDisabled)
            {
                return;
            }

            float newBlendVal = TranslationCurve.Evaluate(clipTime);

            this.transform.localPosition = LerpUnclamped(StartLocalPosition, TargetLocalPosition, newBlendVal);
        }

        #region ITargetable
        public Vector3 Source
        {
            get
            {
                return StartLocalPosition;
            }
            set
            {
                StartLocalPosition = value;
            }
        }

        public Vector3 Target
        {
            get
            {
                return TargetLocalPosition;
            }
            set
            {
                TargetLocalPosition = value;
            }
        }
        #endregion ITargetable
    }
}
