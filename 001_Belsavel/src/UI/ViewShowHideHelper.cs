/*
 * Drives one view's show and hide lifecycle and tells subscribers about each step. DoShowView
 * attaches the GameObject to its parent ViewManager, fires show-begin, then runs ShowInternal a
 * frame later, which hands off to an IViewShowHideDelegate on the same object or completes at
 * once. DoHideView cancels any pending show, fires hide-begin and either starts the delegate's
 * hide or completes at once, detaching the view. Interaction through the CanvasGroup is off
 * between begin and completion. Subscribers are kept in one list per event interface.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI {
    
    public class ViewShowHideHelper : MonoBehaviour {
    
        /// <summary>
        /// Represents the current state of the view.
        /// </summary>
        public enum ViewState {
            /// <summary>
            /// Declaration order matters, because HasStateCompleted compares these values
            /// numerically.
            /// </summary>
            ViewStateStarted,
            ViewStateShowing,
            ViewStateIdle,
            ViewStateHiding,
            ViewStateHidden,
            ViewStateDismissed
        }
        
        public ViewState CurrentState {
            get { return _currentState; }
        }

        public bool HasStateCompleted(ViewState state) {
            // A state counts as completed only once a later one is reached: with CurrentState at
            // ViewStateIdle, HasStateCompleted(ViewStateShowing) is true and
            // HasStateCompleted(ViewStateIdle) is false.
            return CurrentState > state;
        }

        private void Awake() {
            // One enumerator is kept so DoHideView can stop it; it is replaced after each hide, so
            // the next show starts from its first step.
            _showInternalCoroutine = ShowInternal();
        }

        private void Start()
        {
            _currentState = ViewState.ViewStateStarted;
            
            // Callbacks are wired only if a delegate component exists when Start runs.
            if (ViewShowHideDelegate != null) {
                SetupViewShowHideDelegateCallbacks();
            }
        }

        private void OnApplicationQuit()
        {
            _subscribers.Clear();
        }
        
        /// <summary>
        /// This function should only be called by <see cref="ViewManager.ShowView"/>.  Do not call it manually.
        /// </summary>
        public void DoShowView()
        {
            // Attaching comes first, because DoHideView later checks IsViewAttached to choose
            // between the delegate hide and an immediate hide.
            ParentViewManager.AttachView(gameObject);

            ViewShowBegin();

            // Unity cannot start a coroutine on an inactive object, so in that case no
            // show-complete step comes from this call.
            if (isActiveAndEnabled) {
                StartCoroutine(_showInternalCoroutine);
            }
        }

        /// <summary>
        /// This function should only be called by <see cref="ViewManager.DismissViews()"/>.  Do not call it manually.
        /// </summary>
        public void DoHideView()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // hide on a destroyed view does nothing.
            if (this == null) {
            		return;
            }
            
            if (_showInternalCoroutine != null) {
                StopCoroutine(_showInternalCoroutine);
            }
            
            // A fresh enumerator is needed because a stopped or finished one would resume mid-way
            // or do nothing on the next show.
            _showInternalCoroutine = ShowInternal();
            
            ViewHideBegin();

            SetInteractable(false);
            
            // Without a delegate, or when the view is not attached, hide-end fires before this
            // method returns.
            if (ViewShowHideDelegate != null &&  ParentViewManager != null && ParentViewManager.IsViewAttached(gameObject)) {
                ViewShowHideDelegate.BeginViewDelegateHide();
            }
            else {
                OnHideComplete();
            }
        }
        
        public void Subscribe(IViewEventSubscriber subscriber)
        {
            // A subscriber that implements several event interfaces lands in each matching list,
            // and subscribing twice adds it twice, so it is notified twice.
            if (subscriber is IViewShowBeginSubscriber)
                SubscribeViewEvent<IViewShowBeginSubscriber>(subscriber);

            if (subscriber is IViewShowEndSubscriber)
                SubscribeViewEvent<IViewShowEndSubscriber>(subscriber);

            if (subscriber is IViewHideBeginSubscriber)
                SubscribeViewEvent<IViewHideBeginSubscriber>(subscriber);

            if (subscriber is IViewHideEndSubscriber)
                SubscribeViewEvent<IViewHideEndSubscriber>(subscriber);

            if (subscriber is IViewDismissSubscriber)
                SubscribeViewEvent<IViewDismissSubscriber>(subscriber);
        }

        public void Unsubscribe(IViewEventSubscriber subscriber)
        {
            // Removal runs over every event list, and List.Remove drops only one occurrence per
            // list.
            if (subscriber == null) return;

            // Remove will return false if the item didn't exist, we can't really do anything about it.
            foreach (var subscriberList in _subscribers.Values)
                subscriberList.Remove(subscriber);
        }
        
        private void SetupViewShowHideDelegateCallbacks() {
            // The callbacks are assigned rather than added, so they replace any that were set
            // before.
            ViewShowHideDelegate.OnViewDelegateShowComplete = OnShowComplete;
            ViewShowHideDelegate.OnViewDelegateHideComplete = OnHideComplete;
        }
        
        private IEnumerator ShowInternal() {
            // Yielding null defers the show by one frame after DoShowView.
            yield return null;
            
            SetInteractable(false);
             
            if (ViewShowHideDelegate != null) {
                ViewShowHideDelegate.BeginViewDelegateShow();
            }
            else {
                OnShowComplete();
            }
        }
        
        private void OnShowComplete() {
            SetInteractable(true);
            ViewShowEnd();
            
            CrashReporterController.Instance.LeaveBreadcrumb("Showing: " + gameObject.name);
        }
        
        private void OnHideComplete() {
            // The view is detached before hide-end fires, so hide-end subscribers see it already
            // detached.
            ParentViewManager.DetachView(gameObject);
            ViewHideEnd();
            
            CrashReporterController.Instance.LeaveBreadcrumb("Hide: " + gameObject.name);
        }

        private void SetInteractable(bool interactable) {
            if (CanvasGroup) {
                CanvasGroup.interactable = interactable;
            }
        }

        private List<IViewEventSubscriber> GetViewEventSubscribers<TViewEvent>() where TViewEvent : IViewEventSubscriber
        {
            List<IViewEventSubscriber> subscribers;

            // Lists are created lazily, so each event type is added to the dictionary only once.
            if (!_subscribers.TryGetValue(typeof(TViewEvent), out subscribers))
            {
                subscribers = new List<IViewEventSubscriber>();
                _subscribers.Add(typeof(TViewEvent), subscribers);
            }

            return subscribers;
        }

        private void SubscribeViewEvent<TViewEvent>(IViewEventSubscriber observer) where TViewEvent : IViewEventSubscriber
        {
            var subscribers = GetViewEventSubscribers<TViewEvent>();
            subscribers.Add(observer);
        }

        private void ViewShowBegin()
        {
            _currentState = ViewState.ViewStateShowing;

            List<IViewEventSubscriber> subscribers;
            // The array snapshot lets a subscriber unsubscribe during its callback without
            // breaking the loop.
            if (_subscribers.TryGetValue(typeof(IViewShowBeginSubscriber), out subscribers))
                foreach (IViewShowBeginSubscriber subscriber in subscribers.ToArray()) subscriber.OnViewShowBegin(gameObject);
        }

        private void ViewShowEnd()
        {
            _currentState = ViewState.ViewStateIdle;

            List<IViewEventSubscriber> subscribers;
            if (_subscribers.TryGetValue(typeof(IViewShowEndSubscriber), out subscribers))
                foreach (IViewShowEndSubscriber subscriber in subscribers.ToArray()) subscriber.OnViewShowEnd(gameObject);
        }

        private void ViewHideBegin()
        {
            _currentState = ViewState.ViewStateHiding;

            List<IViewEventSubscriber> subscribers;
            if (_subscribers.TryGetValue(typeof(IViewHideBeginSubscriber), out subscribers))
                foreach (IViewHideBeginSubscriber subscriber in subscribers.ToArray()) subscriber.OnViewHideBegin(gameObject);
        }

        private void ViewHideEnd()
        {
            _currentState = ViewState.ViewStateHidden;

            List<IViewEventSubscriber> subscribers;
            if (_subscribers.TryGetValue(typeof(IViewHideEndSubscriber), out subscribers))
                foreach (IViewHideEndSubscriber subscriber in subscribers.ToArray()) subscriber.OnViewHideEnd(gameObject);
        }

        /// <summary>
        /// Nothing in this class calls this method; it moves the view to ViewStateDismissed, the
        /// last state.
        /// </summary>
        public void ViewDismiss()
        {
            _currentState = ViewState.ViewStateDismissed;

            List<IViewEventSubscriber> subscribers;
            if (_subscribers.TryGetValue(typeof(IViewDismissSubscriber), out subscribers))
                foreach (IViewDismissSubscriber subscriber in subscribers.ToArray()) subscriber.OnViewDismiss(gameObject);
        }

        IViewShowHideDelegate ViewShowHideDelegate {
            // This is looked up on every access and never cached.
            get { return gameObject.GetComponent<IViewShowHideDelegate>(); }
        }
        
        private CanvasGroup CanvasGroup {
            // A CanvasGroup that is found is cached; if none exists, the lookup repeats on each
            // access and SetInteractable does nothing.
            get { if (_canvasGroup == null && gameObject != null) { _canvasGroup = gameObject.GetComponent<CanvasGroup>(); }; return _canvasGroup; }
        }
        
        // Find the ViewManager that belongs to the closest Canvas.
        // Views are always a descendant of the manager they belong to, so this works.
        ViewManager ParentViewManager {
            // The ViewManager is looked up once and then reused for later calls.
            get { if (_parentViewManager == null) { _parentViewManager = ViewManager.GetParentViewManager(transform); }  return _parentViewManager; }
        }
        
        private CanvasGroup _canvasGroup;
        private ViewManager _parentViewManager;
        private ViewState _currentState;
        private IEnumerator _showInternalCoroutine;

        /// <summary>
        /// Each key is the event interface type, mapped to the subscribers for that event.
        /// </summary>
        private Dictionary<System.Type, List<IViewEventSubscriber>> _subscribers = new Dictionary<System.Type, List<IViewEventSubscriber>>();
    }
}
