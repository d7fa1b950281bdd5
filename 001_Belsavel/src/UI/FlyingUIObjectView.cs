/*
 * A recyclable view that flies one image from a start to a target position, with optional size
 * tweening, after a per-item delay. Configure sets the tween endpoints, duration, sprite and size,
 * and hides the view by zeroing its canvas group alpha. When the view begins showing, a coroutine
 * waits the delay, makes the view visible and plays the tween once. It then reports its index to
 * the completion callback and hides itself through ReusableView. Because pooled instances are
 * reconfigured, the tween values seen in Awake are cached and written back in OnStore, so each
 * reuse starts from the prefab's defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.UI
{
    /// <summary>
    /// Per-flight settings. Positions are always applied to the tweens; null duration or sizes and
    /// an empty imageUrl leave the values already on the view untouched.
    /// </summary>
    public class FlyingUIObjectViewConfig
    {
        public int index;
        public Vector2 startPosition;
        public Vector2 targetPosition;
        public float? duration;
        public float delay;
        public Vector2? startSize;
        public Vector2? targetSize;
        public string imageUrl;
        /// <summary>
        /// Called with index once this item's tween finishes, before the view hides.
        /// </summary>
        public Action<int> completionCallback;
    }

    [RequireComponent(typeof(ReusableView))]
    public class FlyingUIObjectView : MonoBehaviour, IRecyclable, IConfigurable<FlyingUIObjectViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] private Image _image;
        /// <summary>
        /// Start and target translation tweens may be the same component: the start tween's Source
        /// and the target tween's Target are what get set.
        /// </summary>
        [SerializeField] private TweenBase _translationTweenStart;
        [SerializeField] private TweenBase _translationTweenTarget;
        [SerializeField] private TweenBase _scalingTweenStart;
        [SerializeField] private TweenBase _scalingTweenTarget;

        private TweenController _tweenController;
        private CanvasGroup _canvasGroup;
        private ReusableView _reusableView;
        private Action<int> _completionCallback;
        private float _delay;
        private int _index;
        private float _originalDuration;
        /// <summary>
        /// Null means the matching tween was absent or not an ITargetable&lt;Vector3&gt; when
        /// cached, and restore then leaves it alone.
        /// </summary>
        private Vector3? _originalStartSize;
        private Vector3? _originalTargetSize;
        private Vector3? _originalStartPosition;
        private Vector3? _originalTargetPosition;

        #region Unity Lifecycle

        private void Awake()
        {
            _tweenController = this.GetOrAddComponent<TweenController>();
            _canvasGroup = this.GetOrAddComponent<CanvasGroup>();

            if (_image == null)
            {
                _image = this.GetOrAddComponent<Image>();
            }

            // The way this is currently setup results in at least one tween value needing to be specified in the inspector.
            // Tween values are cached in Awake and reset in OnStore.
            if (_translationTweenStart == null && _translationTweenTarget == null)
            {
                // With neither translation tween assigned, one TweenRectTranslationPoints serves
                // as both, so Source and Target land on the same component.
                _translationTweenStart = this.GetOrAddComponent<TweenRectTranslationPoints>();
                _translationTweenTarget = _translationTweenStart;
            }

            _reusableView = GetComponent<ReusableView>();

            // This subscription is what makes OnViewShowBegin run; OnDestroy removes it.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);

            // Must come after the fallback tween is created above, so that tween's values get
            // cached too.
            CacheInitialTweenValues();
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        private void CacheInitialTweenValues()
        {
            _originalDuration = _tweenController.DurationInSeconds;
            var start = _translationTweenStart as ITargetable<Vector3>;
            if (start != null)
            {
                _originalStartPosition = start.Source;
            }
            var target = _translationTweenTarget as ITargetable<Vector3>;
            if (target != null)
            {
                _originalTargetPosition = target.Target;
            }
            var scaleStart = _scalingTweenStart as ITargetable<Vector3>;
            if (scaleStart != null)
            {
                _originalStartSize = scaleStart.Source;
            }
            var scaleTarget = _scalingTweenTarget as ITargetable<Vector3>;
            if (scaleTarget != null)
            {
                _originalTargetSize = scaleTarget.Target;
            }
        }

        private void RestoreCachedTweenValues()
        {
            _tweenController.DurationInSeconds = _originalDuration;
            var start = _translationTweenStart as ITargetable<Vector3>;
            if (start != null && _originalStartPosition != null)
            {
                start.Source = (Vector3)_originalStartPosition;
            }
            var target = _translationTweenTarget as ITargetable<Vector3>;
            if (target != null && _originalTargetPosition != null)
            {
                target.Target = (Vector3)_originalTargetPosition;
            }
            var scaleStart = _scalingTweenStart as ITargetable<Vector3>;
            if (scaleStart != null && _originalStartSize != null)
            {
                scaleStart.Source = (Vector3)_originalStartSize;
            }
            var scaleTarget = _scalingTweenTarget as ITargetable<Vector3>;
            if (scaleTarget != null && _originalTargetSize != null)
            {
                scaleTarget.Target = (Vector3)_originalTargetSize;
            }
        }

        public void OnReuse()
        {
            // The tween values are re-initialized from the tween settings slightly after OnReuse,
            // so they can't be reset here. They are cached in Awake and reset in OnStore instead.
        }

        public void OnStore()
        {
            RestoreCachedTweenValues();
        }

        #endregion

        #region IConfigurable

        public void Configure(FlyingUIObjectViewConfig config)
        {
            _tweenController.ResetController();
            transform.localPosition = config.startPosition;

            var startTween = _translationTweenStart as ITargetable<Vector3>;
            if (startTween != null)
            {
                startTween.Source = config.startPosition;
            }
            var targetTween = _translationTweenTarget as ITargetable<Vector3>;
            if (targetTween != null)
            {
                targetTween.Target = config.targetPosition;
            }
            var scaleStart = _scalingTweenStart as ITargetable<Vector3>;
            if (scaleStart != null && config.startSize != null)
            {
                // Converting a Vector2 sets z to 0, so a size of (64, 64) becomes the scale-tween
                // endpoint (64, 64, 0).
                scaleStart.Source = (Vector3)config.startSize.Value;
            }
            var scaleTarget = _scalingTweenTarget as ITargetable<Vector3>;
            if (scaleTarget != null && config.targetSize != null)
            {
                scaleTarget.Target = (Vector3)config.targetSize.Value;
            }

            if (config.duration != null)
            {
                // Only an explicit duration overrides; otherwise the duration restored in OnStore,
                // or set in the inspector, stays.
                _tweenController.DurationInSeconds = (float)config.duration;
            }
            if (!string.IsNullOrEmpty(config.imageUrl))
            {
                _image.AsyncLoadSprite(config.imageUrl);
            }
            if (config.startSize != null)
            {
                // The image is snapped to the start size now, so the first visible frame matches
                // the scale tween's source.
                _image.rectTransform.sizeDelta = (Vector2)config.startSize;
            }

            _index = config.index;
            _delay = config.delay;
            _completionCallback = config.completionCallback;
            // Alpha 0 keeps the configured view invisible while PlayAfterDelay waits, so showing
            // it does not flash at the start spot.
            _canvasGroup.alpha = 0f;
        }

        #endregion

        // Animate each image one after the other starting after a delay. At the end fire the completion callback.
        public void OnViewShowBegin(GameObject view)
        {
            // _delay comes from the last Configure, so Configure must run before the view is
            // shown.
            StartCoroutine(PlayAfterDelay(_delay));
        }

        public IEnumerator PlayAfterDelay(float delay)
        {
            // WaitForSeconds uses scaled time, so a timeScale of 0 also holds back the flight.
            yield return new WaitForSeconds(delay);
            _canvasGroup.alpha = 1;
            _tweenController.PlayOneShot(() => {
                OnAnimationComplete();
            });
        }

        private void OnAnimationComplete()
        {
            if (_completionCallback != null)
            {
                // The index lets a caller that launched several views tell which one finished.
                _completionCallback(_index);
            }
            // Hide comes after the callback, so the callback runs while the view is still shown.
            _reusableView.Hide();
        }
    }
}
