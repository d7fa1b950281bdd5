/*
 * Gives a non-dialog view a show and hide life cycle through a ViewShowHideHelper added in Awake,
 * and recycles the view instead of destroying it. When the hide ends, OnViewHideEnd dismisses the
 * helper and passes the view to its parent ViewManager's reuse store, keyed by the view's name.
 */
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class ReusableView : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        private ViewShowHideHelper _viewShowHideHelper;
        private ViewManager _parentViewManager;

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

        public void Show()
        {
            _viewShowHideHelper.DoShowView();
        }

        public void Hide()
        {
            _viewShowHideHelper.DoHideView();
        }

        #region internal

        public void OnViewHideEnd(GameObject view)
        {
            _viewShowHideHelper.ViewDismiss();
			// The view's GameObject name is the key it is stored under; the view is kept, not
			// destroyed.
			ParentViewManager.StoreForReuse(view, view.name);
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
				if(_parentViewManager == null)
				{
					// Resolved on first use from the transform and cached; a destroyed manager
					// compares equal to null in Unity, so it is looked up again.
					_parentViewManager = ViewManager.GetParentViewManager(transform);
				}
				return _parentViewManager;
			}
		}
    }
}
