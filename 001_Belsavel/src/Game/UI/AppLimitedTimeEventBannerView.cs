/*
 * Shows the timer banner on the HUD for the active special world event. Start subscribes to two
 * static event-delegate callbacks and refreshes once, and OnDestroy unsubscribes. A refresh
 * happens when the HUD state changes or is forced, or when the event id changes. The refresh shows
 * the banner only inside a special world and configures its timer from the active event, and
 * tapping the banner opens the event's main dialog.
 */
using UnityEngine;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;

namespace Belsavel.Game.UI
{
    public class AppLimitedTimeEventBannerView : MonoBehaviour
    {
        [SerializeField] private AppLimitedTimeEventTimerView _timerView;
        LimitedTimeEventHUDState _currentState;
        /// <summary>
        /// Starts at 0, so an EventChanged call with id 0 causes no refresh.
        /// </summary>
        private int _currentEventId = 0;

        public void Start()
        {
            AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated += EventUpdated;
            AppLimitedTimeEventDelegate.OnLimitedTimeEventChanged += EventChanged;
            OnUpdate();
        }

        public void OnDestroy()
        {
            AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated -= EventUpdated;
            AppLimitedTimeEventDelegate.OnLimitedTimeEventChanged -= EventChanged;
        }

        private void EventUpdated(bool forceUpdate, LimitedTimeEventHUDState showState)
        {
            if (_currentState != showState || forceUpdate)
            {
                _currentState = showState;
                OnUpdate();
            }
        }

        private void EventChanged(int eventId)
        {
            if(_currentEventId != eventId)
            {
                _currentEventId = eventId;
                OnUpdate();
            }
        }

        private void OnUpdate()
        {
            bool showSlider = Singleton<ApplicationController>.Instance.WorldMapController.IsInSpecialWorld();
            // Deactivating the banner does not unsubscribe it, so later callbacks can still turn
            // it back on.
            gameObject.SetActive(showSlider);
            var activeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;
            if(showSlider && activeEvent != null)
            {
                _timerView.Configure(activeEvent);
            }
        }

        public void HUDInfoTapped()
        {
            var activeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;

            if(activeEvent != null)
            {
                var viewcontroller = new AppLimitedTimeEventDialogViewController(activeEvent, LimitedTimeEventNoticeType.EventNoticeTypeMainDialog);
        
                AppLimitedTimeEventDialogViewController.Present(viewcontroller, ViewPresentation.Immediate);
            }
        }
    }
}
