/*
 * Moves the local position between Source and Target through LerpUnclamped as TranslationCurve
 * maps the clip time. In Awake each end point can be replaced by a random point drawn per axis
 * from its own min and max box, and the target box can be taken relative to the source. When
 * _randomTargetRelative is set, changing Source shifts Target by the same amount. Every Target
 * assignment raises OnTargetChanged, including the one from Awake and those caused by Source
 * changes.
 */
using System;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.Events;

namespace Belsavel.UI
{
    public class TweenTranslationRandomPoints : TweenBase, ITargetable<Vector3>
    {
        // events

        [Serializable]
        public class OnTargetChangedEvent : UnityEvent<Vector3>
        {
        }

        // inspectors

        [SerializeField]
        private Vector3 _sourceLocalPosition;
        [SerializeField]
        private Vector3 _targetLocalPosition;
        [SerializeField]
        private Vector3 _sourceLocalPositionMin;
        [SerializeField]
        private Vector3 _sourceLocalPositionMax;
        [SerializeField]
        private Vector3 _targetLocalPositionMin;
        [SerializeField]
        private Vector3 _targetLocalPositionMax;

        [SerializeField]
        private bool _randomSource = false;
        [SerializeField]
        private bool _randomTarget = false;
        [SerializeField]
        private bool _randomTargetRelative = false;

        public OnTargetChangedEvent OnTargetChanged;

        /// <summary>
        /// The default curve begins at time 0.1, so at clip time 0 the blend weight is 0.1 and the
        /// object starts slightly past Source.
        /// </summary>
        public AnimationCurve TranslationCurve = AnimationCurve.Linear(0.1f, 0.1f, 1f, 1f);

        // ITargetable Implementation

        public Vector3 Source
        {
            get
            {
                return _sourceLocalPosition;
            }

            set
            {
                var originalSource = _sourceLocalPosition;
                _sourceLocalPosition = value;
                // Keeps the offset: with source (1,0,0) and target (3,0,0), setting source to
                // (2,0,0) gives target 3 - 1 + 2 = (4,0,0); assigning the same source again
                // changes nothing and raises no event.
                if (originalSource != _sourceLocalPosition && _randomTargetRelative)
                {
                    Target = Target - originalSource + value;
                }
            }
        }

        public Vector3 Target
        {
            get
            {
                return _targetLocalPosition;
            }

            set
            {
                _targetLocalPosition = value;
                // Raised on every assignment, even when the value is unchanged.
                OnTargetChanged.Invoke(value);
            }
        }

        // Unity Overrides

        protected override void Awake()
        {
            base.Awake();

            // The source is randomized before the target, so a relative target below is offset
            // from the already randomized source.
            if (_randomSource)
            {
                var x = UnityEngine.Random.Range(_sourceLocalPositionMin.x, _sourceLocalPositionMax.x);
                var y = UnityEngine.Random.Range(_sourceLocalPositionMin.y, _sourceLocalPositionMax.y);
                var z = UnityEngine.Random.Range(_sourceLocalPositionMin.z, _sourceLocalPositionMax.z);
                _sourceLocalPosition = new Vector3(x, y, z);
            }

            if (_randomTarget)
            {
                var x = UnityEngine.Random.Range(_targetLocalPositionMin.x, _targetLocalPositionMax.x);
                var y = UnityEngine.Random.Range(_targetLocalPositionMin.y, _targetLocalPositionMax.y);
                var z = UnityEngine.Random.Range(_targetLocalPositionMin.z, _targetLocalPositionMax.z);
                var targetVector = new Vector3(x, y, z);
                // Assigning through the Target property raises OnTargetChanged here in Awake; a
                // relative box of (-1,0,0) to (1,0,0) with source (5,0,0) yields an x between 4
                // and 6.
                if (_randomTargetRelative)
                {
                    Target = targetVector + _sourceLocalPosition;
                }
                else
                {
                    Target = targetVector;
                }
            }
        }

        // TweenBase Overrides

        public override void UpdateTween(float clipTime)
        {
            float newBlendVal = TranslationCurve.Evaluate(clipTime);

            this.transform.localPosition = LerpUnclamped(Source, Target, newBlendVal);
        }
    }
}
