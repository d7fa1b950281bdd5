/*
 * Drives a UI Slider's value from Source to Target as the clip time advances, with _timingCurve
 * reshaping the time before blending. The properties let other code change the range or slider at
 * runtime, and the update does nothing while no slider is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class TweenSliderValue : TweenBase
    {
        #region Inspector
        [SerializeField]
        private float _source = 0f;
        [SerializeField]
        private Slider _targetSlider;
        [SerializeField]
        private AnimationCurve _timingCurve = AnimationCurve.Linear(0.0f, 0.0f, 1f, 1f);
        [SerializeField]
        private float _target = 1f;
        #endregion Inspector

        #region Accessors
        public float Source {
            get {
                return this._source;
            }
            set {
                this._source = value;
            }
        }
        public float Target {
            get {
                return this._target;
            }
            set {
                this._target = value;
            }
        }
        public Slider TargetSlider {
            get {
                return this._targetSlider;
            }
            set {
                this._targetSlider = value;
            }
        }
        #endregion Accessors

        #region TweenBase
        public override void UpdateTween(float clipTime)
        {
            if (this._targetSlider == null)
            {
                return;
            }

            // The curve output, not the raw clip time, becomes the blend weight passed to
            // LerpUnclamped, so an ease curve changes the pacing without changing the end values.
            float currentTime = this._timingCurve.Evaluate(clipTime);

            float newValue = LerpUnclamped(this.Source, this.Target, currentTime);
            // Slider.value clamps what it is given to the slider's own minimum and maximum.
            this._targetSlider.value = newValue;
        }
        #endregion TweenBase
    }
}
