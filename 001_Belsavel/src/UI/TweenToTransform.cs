/*
 * Moves the local position from a start point toward TargetTransform's local position by the clip
 * time, using one curve for all axes or one curve per axis when TweenXYZ is set. Both end points
 * are read again on every update, so moving the reference transforms mid-tween redirects the
 * motion.
 */
using UnityEngine;

namespace Belsavel.UI {
    public class TweenToTransform : TweenBase {
        #region Inspector
        public Transform StartTransform;
        public Transform TargetTransform;
        public AnimationCurve MoveCurve = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve MoveCurveX = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve MoveCurveY = AnimationCurve.Linear(0, 0, 1, 1);
        public AnimationCurve MoveCurveZ = AnimationCurve.Linear(0, 0, 1, 1);
        public bool TweenXYZ = false;
        #endregion Inspector
        #region Cache Variables
        private Vector3 _defaultPos;
        private Vector3 _targetPos;
        #endregion Cache Variables

        public override void UpdateTween(float clipTime) {
            // Without StartTransform the start is this object's current position, which the
            // previous update already moved, so each step blends from where the object is now;
            // without TargetTransform the target is the local origin.
            _defaultPos = StartTransform ? StartTransform.localPosition : this.transform.localPosition;
            _targetPos = TargetTransform ? TargetTransform.localPosition : Vector3.zero;

            if (TweenXYZ) {
                Vector3 newPos = Vector3.zero;
                newPos.x = LerpUnclamped(_defaultPos.x, _targetPos.x, MoveCurveX.Evaluate(clipTime));
                newPos.y = LerpUnclamped(_defaultPos.y, _targetPos.y, MoveCurveY.Evaluate(clipTime));
                newPos.z = LerpUnclamped(_defaultPos.z, _targetPos.z, MoveCurveZ.Evaluate(clipTime));
                this.transform.localPosition = newPos;
            } else {
                this.transform.localPosition = LerpUnclamped(_defaultPos, _targetPos, MoveCurve.Evaluate(clipTime));
            }
        }
    }
}
