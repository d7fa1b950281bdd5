/*
 * Hides its view through ViewShowHideHelper when the back key is pressed while the view is up.
 * Awake registers with the helper for view events. When the show begins, it subscribes to the
 * back-button manager, and it unsubscribes on dismiss or destroy. A press that arrives during the
 * show animation is remembered and carried out when the show ends.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class AndroidBackDefaultHideBehavior : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Set by a press that arrives while hiding is not allowed; OnViewShowEnd replays the press
        /// if this is set.
        /// </summary>
        private bool _delayedClose;
        /// <summary>
        /// True from the end of the show until the first hide request, so a second press cannot
        /// hide twice.
        /// </summary>
        private bool _canPress;

        private void Awake()
        {
            SubscribeToViewEvents();
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents();
            if(AndroidBackButtonManager.Instance != null)
            {
                AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
            }
        }

        private void OnBackButtonPressed()
        {
            if(_canPress)
            {
                GetComponent<ViewShowHideHelper>().DoHideView();
                _canPress = false;    
            }
            else 
            {
                _delayedClose = true;
            }
        }

        public void OnViewShowBegin(GameObject view)
        {
            _delayedClose = false;
            _canPress = false;
            // Subscribing at show time, not in Awake, makes this the newest handler, so it gets
            // the back press while the view is shown unless something subscribes after it.
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
        }

        public void OnViewShowEnd(GameObject view)
        {
            _canPress = true;
            if(_delayedClose)
            {
                // Replays the press that arrived during the show; since _canPress is now true,
                // this hides the view.
                OnBackButtonPressed();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            if(AndroidBackButtonManager.Instance != null)
            {
                AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
            } 
        }

        private void SubscribeToViewEvents()
        {
            var helper = GetComponent<ViewShowHideHelper>();
            if (helper != null)
            {
                helper.Subscribe(this);
            }
        }

        private void UnsubscribeToViewEvents()
        {
            var helper = GetComponent<ViewShowHideHelper>();
            if (helper != null)
            {
                helper.Unsubscribe(this);
            }
        }
    }
}
