/*
 * Swaps root views within a ViewManager. ReplaceRoot places this view directly above the first
 * managed root and hides that root; when there is none, it moves this view to the bottom. It then
 * shows this view through the ViewShowHideHelper set up in Awake. When a hide ends,
 * destroyAfterHiding decides whether the view is dismissed, unmanaged and destroyed, or left in
 * place.
 */
using UnityEngine;
using Belsavel.Core;
using System;

namespace Belsavel.UI
{
    public class RootView : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        private ViewShowHideHelper _viewShowHideHelper;
        private ViewManager _parentViewManager;

        #region Configuration

        /// <summary>
        /// When false, a finished hide leaves the view managed and in the hierarchy, so a later
        /// ReplaceRoot can show it again.
        /// </summary>
        public bool destroyAfterHiding = true;

        #endregion

        #region Unity Events

        private void Awake()
        {
            _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            _viewShowHideHelper.ViewDismiss();
            UnsubscribeToViewEvents(this);
        }

        #endregion

        #region public

        public void ReplaceRoot()
        {
            // Only the first root returned is moved under and hidden; any others stay as they are.
            RootView[] roots = ParentViewManager.GetViewComponents<RootView>();
            bool hasActiveRoot = roots.Length > 0;
            if (hasActiveRoot)
            {
                RootView activeRoot = roots[0];
                ParentViewManager.MoveAboveView(gameObject, activeRoot.gameObject);
                activeRoot.Hide();
            }
            else
            {
                // With no managed root, the new root goes to the bottom of the manager's order.
                ParentViewManager.MoveToBottom(gameObject);
            }

            Show();
        }

        /// <summary>
        /// Show is private, so a root is shown only through ReplaceRoot.
        /// </summary>
        private void Show()
        {
            _viewShowHideHelper.DoShowView();
        }

        public void Hide()
        {
            _viewShowHideHelper.DoHideView();
        }

        public void MoveAboveRoot(GameObject viewToMove)
        {
            // Puts another view directly above this root in the parent manager's order.
            ParentViewManager.MoveAboveView(viewToMove, gameObject);
        }

        #endregion

        #region internal

        public void OnViewHideEnd(GameObject view)
        {
            if (destroyAfterHiding)
            {
                _viewShowHideHelper.ViewDismiss();
                ParentViewManager.UnmanageView(view);               // needs to be done before destroying, since the view could have pushed its other names into the view manager then it will try and unmanage that too
                UnityEngine.Object.Destroy(view);
            }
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

        private ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }
                return _parentViewManager;
            }
        }
    }
}
