/*
 * Acts as a dialog in the same way as Dialog, with the same one-frame-delayed underlay refresh on
 * show and a refresh when hiding starts, but keeps its view for reuse. When the hide ends, the
 * helper is dismissed, the view is unmanaged and then handed to the parent ViewManager's reuse
 * store under the view's name instead of being destroyed. DialogViewState reports the helper's
 * state, so DialogUnderlay can skip this dialog while it is hiding, hidden or dismissed.
 */
using UnityEngine;
using Belsavel.Core;
using System;

namespace Belsavel.UI
{
    public class ReusableDialog : MonoBehaviour, IDialog, IViewEventSubscriber, IViewHideBeginSubscriber, IViewHideEndSubscriber
    {
        private ViewShowHideHelper _viewShowHideHelper;
        private ViewManager _parentViewManager;

        #region IViewHideBeginSubscriber implementations

        void IViewHideBeginSubscriber.OnViewHideBegin(GameObject view)
        {
            // Refreshes the underlay as soon as hiding begins instead of after the hide finishes.
            DialogUnderlay.UpdateUnderlay(ParentViewManager, true);
        }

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

        public ViewShowHideHelper.ViewState DialogViewState()
        {
            return _viewShowHideHelper.CurrentState;
        }

        public void Show()
        {
            _viewShowHideHelper.DoShowView();
            StartCoroutine(ShowInternal());
        }

        public void Hide()
        {
            _viewShowHideHelper.DoHideView();
        }

        #region internal

        private System.Collections.IEnumerator ShowInternal()
        {
            // One frame passes before the refresh, so it follows DoShowView rather than running
            // inside Show.
            yield return null;
            DialogUnderlay.UpdateUnderlay(ParentViewManager, false);
        }


        public void OnViewHideEnd(GameObject view)
        {
            _viewShowHideHelper.ViewDismiss();
            ParentViewManager.UnmanageView(view);
            // The GameObject's name is the reuse key, so a renamed instance is stored under its
            // new name.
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

        public ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    // Looked up once from the transform and cached; Unity's null check repeats the
                    // lookup if the cached manager was destroyed.
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }
                return _parentViewManager;
            }
        }
    }
}
