/*
 * Shows a tooltip next to a target RectTransform and hides it on touch input. ShowOnView stores
 * the target and an optional Direction, points a FollowRectTransformUIObject at the target, makes
 * the CanvasGroup transparent and starts the show. Each Update then computes the follow offset,
 * flips it on any axis where the tooltip hits the canvas edge, nudges it back inside and, on its
 * first pass, makes it visible. Touch handlers hooked to TouchInput's static events call Hide
 * according to the hide flags, with ignore areas exempted. When the hide ends, the view is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.Assertions;
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.UI
{
    [RequireComponent(typeof(CanvasGroup))]
    public class Tooltip : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        /// <summary>
        /// These are serialized defaults; SetHideFlags overwrites all four at runtime.
        /// </summary>
        [SerializeField]
        private bool _hideOnTouchOutside = true;
        [SerializeField]
        private bool _hideOnTouchUp;
        [SerializeField]
        private bool _hideOnTouchDown;
        [SerializeField]
        private bool _hideOnDrag;
        /// <summary>
        /// How far a touch must move from its down position before _hideOnDrag hides the tooltip,
        /// in the screen coordinates TouchInput reports.
        /// </summary>
        [SerializeField]
        private float _dragThreshold = 50.0f;

        /// <summary>
        /// Set by Hide and cleared by ShowOnView. While it is set, Update stops repositioning and
        /// repeated hide requests do nothing.
        /// </summary>
        private bool _isHiding = false;
        /// <summary>
        /// Stays false until the first Update after ShowOnView has placed the tooltip, which keeps
        /// the tooltip transparent until then.
        /// </summary>
        private bool _hasShown = false;

        /// <summary>
        /// Screen position of the latest touch down, used by the drag, outside-touch and
        /// ignore-area checks.
        /// </summary>
        private Vector3 _touchDownPosition = Vector3.zero;
        /// <summary>
        /// Areas where a touch down triggers neither the touch-down hide nor the touch-outside
        /// hide.
        /// </summary>
        private List<RectTransform> _ignoreTouchAreas = new List<RectTransform>();
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Extra offset added to the direction-based offset before the edge correction.
        /// </summary>
        public Vector2 Offset { get; set; }
        /// <summary>
        /// Null means no side is chosen, so only Offset places the tooltip relative to the target.
        /// </summary>
        private Direction? _direction;
        private RectTransform _targetView;

        private RectTransform _rectTransform;
        RectTransform RectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = GetComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        private FollowRectTransformUIObject _followBehaviour;
        FollowRectTransformUIObject FollowBehaviour
        {
            get
            {
                if (_followBehaviour == null)
                {
                    // Added on demand, so the tooltip works even when the follow component is not
                    // already on the object.
                    _followBehaviour = this.GetOrAddComponent<FollowRectTransformUIObject>();
                }
                return _followBehaviour;
            }
        }

        private Canvas _parentCanvas;
        Canvas ParentCanvas
        {
            get
            {
                if (_parentCanvas == null)
                {
                    // Nearest Canvas up the hierarchy. Its RectTransform bounds the edge test and
                    // its worldCamera maps touch positions.
                    _parentCanvas = GetComponentInParent<Canvas>();
                }
                return _parentCanvas;
            }
        }

        private CanvasGroup _canvasGroup;
        CanvasGroup CanvasGroup
        {
            get
            {
                if (_canvasGroup == null)
                {
                    _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
                }
                return _canvasGroup;
            }
        }

		private ViewManager _parentViewManager;
		private ViewManager ParentViewManager
		{
			get
			{
				if(_parentViewManager == null)
				{
					_parentViewManager = ViewManager.GetParentViewManager(transform);
				}
				return _parentViewManager;
			}
		}

        #region Unity Events

        private void Awake()
        {
            _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            SubscribeToViewEvents(this);

            // Track down position so we know where to check for touch outside. If touch outside is
            // enabled, the Down Position does not get updated anymore
            if (TouchInput.IsTouching)
            {
                // Records a touch already in progress when the tooltip is created, so drag
                // distance is measured from that touch's position rather than from the origin.
                _touchDownPosition = TouchInput.TouchPosition;
            }

            // The events are static, so OnDestroy has to remove these handlers or TouchInput keeps
            // calling a destroyed tooltip.
            TouchInput.UnvalidatedTouchBegin += OnTouchBegin;
            TouchInput.UnvalidatedTouchMove += OnTouchMove;
            TouchInput.UnvalidatedTouchEnd += OnTouchEnd;
        }

        private void Update()
        {
            if (_isHiding)
            {
                // The position is frozen once hiding starts.
                return;
            }

            Vector2 targetViewOffset = Vector2.zero;
            Vector2 offsetAdjustments = Vector2.zero;

            // Compute what the position of the tooltip should ideally be with regards to the target Node
            if (_direction != null)
            {
                Vector3 scaleFactor = ParentCanvas.transform.localScale;
                targetViewOffset = RectTransform.GetAdjacentPositionInDirection(_targetView, _direction.Value);
                // Scales the adjacent offset per axis by the canvas's local scale; for example,
                // (0, 60) on a canvas scaled 0.5 becomes (0, 30).
                targetViewOffset = new Vector2(targetViewOffset.x * scaleFactor.x, targetViewOffset.y * scaleFactor.y);
            }

            Vector2 followOffset = targetViewOffset + Offset;

            // Move the tooltip to where it should ideally be first
            FollowBehaviour.Offset = followOffset;

            // Find if the pottential position is being clipped by the canvas: a negative value indicates left/down, a positive value right/up
            RectExtensions.CollisionResult collision = RectTransform.TestWorldCollision((ParentCanvas.transform as RectTransform), ref offsetAdjustments);

            // if at the bottom, move it to the top
            if (collision.HasFlag(RectExtensions.CollisionResult.Bottom) ||
                collision.HasFlag(RectExtensions.CollisionResult.Top))
            {
                // Example: a tooltip placed 40 above its target that hits the top edge gets a y
                // offset of -40, which mirrors it below the target; x is handled the same way.
                followOffset.y *= -1;
            }

            // if at the left, move it it the right
            if (collision.HasFlag(RectExtensions.CollisionResult.Left) ||
                collision.HasFlag(RectExtensions.CollisionResult.Right))
            {
                followOffset.x *= -1;
            }

            FollowBehaviour.Offset = followOffset;

            // A second test after flipping catches edges that are still crossed. The adjustment it
            // reports is added to the flipped offset to pull the tooltip inside the canvas.
            collision = RectTransform.TestWorldCollision((ParentCanvas.transform as RectTransform), ref offsetAdjustments);
            FollowBehaviour.Offset = followOffset + offsetAdjustments;

            if (!_hasShown)
            {
                _hasShown = true;
                // Alpha was set to 0 in ShowOnView and turns to 1 only after this first placement
                // pass.
                CanvasGroup.alpha = 1.0f;
            }
        }

        private void OnDestroy()
        {
            _viewShowHideHelper.ViewDismiss();
            UnsubscribeToViewEvents(this);
            TouchInput.UnvalidatedTouchBegin -= OnTouchBegin;
            TouchInput.UnvalidatedTouchMove -= OnTouchMove;
            TouchInput.UnvalidatedTouchEnd -= OnTouchEnd;
        }

        #endregion

        public void ShowOnView(RectTransform targetView, Direction? direction = null)
        {
            if (targetView == null)
            {
                Debug.LogError("Attempting to show a tooltip on a null view.");
                // A null target destroys the tooltip instead of showing it.
                Destroy(gameObject);
                return;
            }

            _isHiding = false;
            _direction = direction;
            _targetView = targetView;

            FollowBehaviour.TargetTransform = _targetView;

            // Resetting these lets Update reveal the tooltip only after it has positioned it for
            // the new target.
            _hasShown = false;
            CanvasGroup.alpha = 0.0f;
            _viewShowHideHelper.DoShowView();
        }

        public void Hide()
        {
            // The _isHiding guard means repeated touches call DoHideView only once per show.
            if (!_isHiding)
            {
                _isHiding = true;
                _viewShowHideHelper.DoHideView();
            }
        }

        public void AddIgnoreTouchArea(RectTransform rectTransform)
        {
            // Areas build up for the tooltip's lifetime; nothing in this class removes them.
            _ignoreTouchAreas.Add(rectTransform);
        }

        public void SetHideFlags(bool hideOnDrag, bool hideOnTouchDown, bool hideOnTouchUp, bool hideOnTouchOutside)
        {
            _hideOnDrag = hideOnDrag;
            _hideOnTouchDown = hideOnTouchDown;
            _hideOnTouchUp = hideOnTouchUp;
            _hideOnTouchOutside = hideOnTouchOutside;
        }

        #region internal

        public void OnViewHideEnd(GameObject view)
        {
            _viewShowHideHelper.ViewDismiss();
            // The view leaves the manager before it is destroyed.
            ParentViewManager.UnmanageView(view);
            UnityEngine.Object.Destroy(view);
        }

        private void OnTouchBegin(TouchInput.TouchEventData data)
        {
            // The down position is recorded before the ignore check, so even an ignored touch
            // becomes the origin for drag checks.
            _touchDownPosition = TouchInput.TouchPosition;
            if (IsTouchInIgnoredArea(data))
            {
                return;
            }

            // The touch-down hide takes priority; the touch-outside test runs only when it is off.
            if (_hideOnTouchDown)
            {
                Hide();
            }
            else if (_hideOnTouchOutside)
            {
                // Determine if touch is near tooltip
                Vector2 localTouchPosition = new Vector2();
                // Converts the screen point into the tooltip's local space using the canvas
                // camera, then tests it against the tooltip's own rect.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(RectTransform, _touchDownPosition, ParentCanvas.worldCamera, out localTouchPosition);
                if (!RectTransform.rect.Contains(localTouchPosition))
                {
                    Hide();
                }
            }
        }

        private void OnTouchMove(TouchInput.TouchEventData data)
        {
            // Example: with the default threshold of 50, a touch down at (100, 100) that moves to
            // (130, 140) is exactly 50 away and does not hide; at (140, 140) it is about 56.6 away
            // and hides.
            if (_hideOnDrag && Vector3.Distance(_touchDownPosition, data.TouchPosition) > _dragThreshold)
            {
                Hide();
            }
        }

        private void OnTouchEnd(TouchInput.TouchEventData data)
        {
            // Touch end hides regardless of position or ignore areas.
            if (_hideOnTouchUp)
            {
                Hide();
            }
        }

        private bool IsTouchInIgnoredArea(TouchInput.TouchEventData data)
        {
            Vector2 localTouchPosition = new Vector2();
            for (int i = 0; i < _ignoreTouchAreas.Count; ++i)
            {
                // Uses the stored down position, not the position in data; the first area that
                // contains it returns true.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(_ignoreTouchAreas[i], _touchDownPosition, ParentCanvas.worldCamera, out localTouchPosition);
                if (_ignoreTouchAreas[i].rect.Contains(localTouchPosition))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region IViewEventSubscriber

        public void SubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            _viewShowHideHelper.Subscribe(subscriber);
        }

        public void UnsubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            _viewShowHideHelper.Unsubscribe(subscriber);
        }

        #endregion
    }
}
