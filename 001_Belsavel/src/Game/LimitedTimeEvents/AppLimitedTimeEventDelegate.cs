/*
 * Drives the app's limited-time event feature. The constructor starts a coroutine that calls
 * RefreshEventsAndNoticePeriodically every 0.8 seconds. Each tick rebuilds the
 * LimitedTimeEventManager's active, incoming and expired dictionaries from
 * LimitedTimeEventListFactory, picks the one event held in _currentEvent, completes tasks and
 * events, queues notice dialogs and broadcasts the HUD state. Most decisions rest on the seen
 * flags in each event's progress object (intro, almost expired, expired, complete), which the
 * dialog-seen callbacks write and queue as change events. Reward collection goes out as an API
 * request whose reply lands in OnAPIRequestSuccess or OnAPIRequestError, and a social sign-in user
 * change replaces this delegate with a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using Belsavel.Game;
using Belsavel.Game.UI;
using Belsavel.Levels;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.UI;

namespace Belsavel.Game.LimitedTimeEvents
{
    /// <summary>
    /// Many checks and dialog requests go through LimitedTimeEventManager.Instance rather than this
    /// instance's own methods. The step order in each tick matters, because each step reads the
    /// dictionaries and _currentEvent left by the step before.
    /// </summary>
    public class AppLimitedTimeEventDelegate : IAPIRequestObserver, ILimitedTimeEventDelegate
    {
        public delegate void AppLimitedTimeEventChanged(int eventId);
        public delegate void AppLimitedTimeEventUpdated(bool forceUpdate, LimitedTimeEventHUDState HUDState);

        /// <summary>
        /// Both events are static and start with an empty delegate, so Invoke needs no null check.
        /// Subscribers stay attached when HandleUserChanged swaps in a new delegate instance.
        /// </summary>
        public static event AppLimitedTimeEventUpdated OnLimitedTimeEventUpdated = delegate {};
        public static event AppLimitedTimeEventChanged OnLimitedTimeEventChanged = delegate {};

        /// <summary>
        /// The one event that the HUD, icon taps and the intro, main and almost-expired dialogs act
        /// on. Only RefreshActiveEvent sets or clears it, so it stays null until the first tick
        /// with events enabled.
        /// </summary>
        private ILimitedTimeEvent _currentEvent;
        private WorldMapController _worldMapController;
        /// <summary>
        /// Time of the last connection or event-complete dialog. It starts at 0, and
        /// HandleEventCompleted reads it to space out complete dialogs.
        /// </summary>
        private int         _lastTimeSeenConnectionDialog;
        /// <summary>
        /// Handle to the endless refresh loop; only Cleanup stops it.
        /// </summary>
        private CoroutineHelper _updateCoroutine;

        public AppLimitedTimeEventDelegate() : base() {
            // The loop begins at once, so the first refresh runs about 0.8 seconds after
            // construction.
            _updateCoroutine = CoroutineHelper.StartCoroutine(UpdateEventCoroutine());
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += HandleUserChanged;
        }
        /// <summary>
        /// Runs Cleanup again if HandleUserChanged already did. Removing an event handler that is
        /// no longer attached leaves the event unchanged.
        /// </summary>
        ~AppLimitedTimeEventDelegate()
        {
            Cleanup();
        }
        // ILimitedTimeEventDelegate Protocol Methods

        public ILimitedTimeEvent ActiveEventUserCanParticipateIn()
        {
            // Null when there is no current event, or when the user is below its MinLevel, has not
            // seen its intro, or has seen its expired dialog.
            return CanParticipateInEvent(_currentEvent) ? _currentEvent : null;
        }

        public ILimitedTimeEvent ActiveEventUserIsEligibleFor()
        {
            // Returns the first match in the factory's list order, not _currentEvent. Each item is
            // treated as a SpecialWorldEvent.
            foreach (ILimitedTimeEvent lEvent in LimitedTimeEventListFactory.GetEventsList())
            {
                var workingEvent = lEvent as SpecialWorldEvent;
                // Accepts an active event the user has started or still has time to start, or an
                // expired event that CanCompleteEvent still allows to finish.
                if (
                    (workingEvent.IsActiveEvent() && (workingEvent.HasUserStarted() || workingEvent.HasEnoughTimeToStartEventNow())) 
                    ||
                    (workingEvent.IsExpiredEvent() && CanCompleteEvent(workingEvent))
                )
                {
                    return lEvent;
                }
            }
            return null;
        }

        public void HandleTimerIconViewEndTimeReached(int eventId)
        {
            ILimitedTimeEvent lEvent = LimitedTimeEventListFactory.GetEventById(eventId);
            // Leaves the special world first, even when the event can still be completed.
            LeaveSpecialWorld();
            // The task step runs before CanCompleteEvent, which requires GetCurrentTask to return
            // null, so a task finished here can count toward completing the event.
            if (CanCompleteCurrentTaskOfEvent(lEvent))
            {
                LimitedTimeEventManager.Instance.HandleTaskCompletedInEvent(lEvent);
            }
            if (CanCompleteEvent(lEvent))
            {
                LimitedTimeEventManager.Instance.HandleEventCompleted(lEvent);
            }
            else
            {
                // Any event that cannot be completed gets the expired notice.
                // AddNoticeDialogForEvent still drops it if dialogs cannot be presented or the
                // icon cannot be shown.
                LimitedTimeEventManager.Instance.AddNoticeDialogForEvent(lEvent, LimitedTimeEventNoticeType.EventNoticeTypeExpired);
            }
        }

        /// <summary>
        /// Each tap picks one action in priority order. It leaves the special world, or enters the
        /// current event's world, or shows the intro to a user who meets the level but cannot
        /// participate, or otherwise shows the locked dialog.
        /// </summary>
        public void HandleTimerIconViewHudIconTapped(int eventId) 
        {
            if (AppLimitedTimeEventUtil.IsInSpecialWorld())
            {
                LeaveSpecialWorld();
            }
            else if (CanParticipateInEvent(_currentEvent))
            {
                EnterSpecialWorld(_currentEvent.EventId);
            }
            else if (EventEnabledForCurrentUserLevel(_currentEvent))
            {
                LimitedTimeEventManager.Instance.AddNoticeDialogForEvent(_currentEvent, LimitedTimeEventNoticeType.EventNoticeTypeIntro);
            }
            else
            {
                LimitedTimeEventManager.Instance.AddLockedDialogForEvent(_currentEvent);
            }
        }
        
        public void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType)
        {
            // Nothing is shown unless dialogs are presentable and CanShowEventIcon passes. Notice
            // types other than the four handled below are ignored.
            if (!AppLimitedTimeEventUtil.IsPresentableStateForDialogs() || !CanShowEventIcon(myEvent)) return;
            
            if (noticeType == LimitedTimeEventNoticeType.EventNoticeTypeIntro || noticeType == LimitedTimeEventNoticeType.EventNoticeTypeMainDialog)
            {
                // Intro and main notices share one controller, told apart by noticeType, and are
                // presented with ViewPresentation.Background.
                AppLimitedTimeEventDialogViewController.Present(new AppLimitedTimeEventDialogViewController(myEvent, noticeType), ViewPresentation.Background);
            }
            else if (noticeType == LimitedTimeEventNoticeType.EventNoticeTypeExpired)
            {
                AppLimitedTimeEventExpiredDialogViewController.Present(new AppLimitedTimeEventExpiredDialogViewController(myEvent));
            }
            else if (noticeType == LimitedTimeEventNoticeType.EventNoticeTypeAlmostExpired)
            {
                AppLimitedTimeEventExpiringDialogViewController.Present(new AppLimitedTimeEventExpiringDialogViewController(myEvent));   
            }
        }
        
        public void AddLockedDialogForEvent(ILimitedTimeEvent myEvent)
        {
            AppLimitedTimeEventLockedDialogViewController.Present(new AppLimitedTimeEventLockedDialogViewController(myEvent));
        }

        public void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent)
        {
        }

        public void AddEventCompleteDialogForEvent(ILimitedTimeEvent myEvent)
        {
            AppLimitedTimeEventCompleteDialogViewController.Present(new AppLimitedTimeEventCompleteDialogViewController(myEvent));
            // Sets the same time stamp as AddConnectionDialog, so HandleEventCompleted waits
            // SecondsForOfflineSuccess before asking for another complete dialog.
            _lastTimeSeenConnectionDialog = (int)TimeUtils.Now;
        }

        /// <summary>
        /// HandleUserChanged calls this before replacing the delegate, and the finalizer calls it
        /// again later.
        /// </summary>
        public void Cleanup() 
        {
            if(_updateCoroutine != null) 
            {
                _updateCoroutine.Stop();
            }
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn -= HandleUserChanged;
        }

        public void ResetOnLogin() 
        {
            
        }

        // Event Manager Methods

        public void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent)
        {
            // Only a current task that is a SpecialWorldEventTask and reports CanCompleteTask is
            // finished; otherwise progress is untouched.
            if (CanCompleteCurrentTaskOfEvent(myEvent))
            {
                myEvent.GetEventProgress().FinishCurrentTask();
            }
        }

        public void HandleEventCompleted(ILimitedTimeEvent myEvent)
        {
            if (CanCompleteEvent(myEvent))
            {
                var workingEvent = myEvent as SpecialWorldEvent;
                // Example: with the stamp at 1000 and SecondsForOfflineSuccess 30, time 1020 gives
                // 20 and no dialog, and time 1030 gives 30 and the dialog. While the stamp is
                // still 0, timeDiff is the raw current time.
                var timeDiff = (int)TimeUtils.Now - _lastTimeSeenConnectionDialog;
                if (timeDiff >= workingEvent.SecondsForOfflineSuccess)
                {
                    // Requested through the manager. This class's AddEventCompleteDialogForEvent
                    // is the method that resets the stamp.
                    LimitedTimeEventManager.Instance.AddEventCompleteDialogForEvent(myEvent);
                }
            }
        }

        public void CollectEventCompletedRewards(int eventId)
        {
            var eventById = LimitedTimeEventListFactory.GetEventById(eventId) as SpecialWorldEvent;
            // Returns before any request when there are no rewards, so no processing view is
            // opened.
            if (!eventById.HasRewards()) return;
            var request = new CollectEventCompletedRewardsMessage {eventId = eventId};
            // Passes this as the observer, so the reply arrives in OnAPIRequestSuccess or
            // OnAPIRequestError. The processing view opened next stays up until one of them
            // dismisses it.
            StormAPI.Instance.PerformRequest(request, this);
            ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
        }

        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            // A reply whose callResult.success is false is handled exactly like a request error.
            if (!response.callResult.success) 
            {
                OnAPIRequestError(request, response);
                return;
            }
            var returnMessage = response.callResult.returnMessage.GetContainedMessage() as CollectEventCompletedRewardsResponseMessage;
            // The event is looked up by the eventId echoed in the response, not by a stored id.
            var eventById = LimitedTimeEventListFactory.GetEventById(returnMessage.eventId) as SpecialWorldEvent;

            ProcessingViewController.Dismiss();
            // Falls back to the shared reward-success string when the event has no description of
            // its own.
            var description = eventById.RewardSuccessDescription ?? GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("EVENT:REWARD_SUCCESS_DESCRIPTION");
            MessageViewController.Present(new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("COMMON:SUCCESS"), 
                description, "MessageDialog", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:OKAY")));
        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            ProcessingViewController.Dismiss();
            // Shows the connection dialog for the first eligible event, which may be null. It also
            // stamps _lastTimeSeenConnectionDialog, which delays complete dialogs in
            // HandleEventCompleted.
            AddConnectionDialog(ActiveEventUserIsEligibleFor());
        }

        public void UpdateEventProgress(ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState) 
        {
            var progress = myEvent.GetEventProgress();
            progress.UpdateDialogSeenState(seenState);
            // Sends the combined EventDialogSeenFlag after the update, not just the single state
            // passed in.
            SendSeenStateChangeEventMessage(myEvent.EventId, progress.EventDialogSeenFlag);
        }

        public void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState) {
            var seenStateMessage = new EventStateFinishedChangeEventMessage(eventId, eventDialogSeenState);
            seenStateMessage.QueueEvent();
        }

        public void RefreshEventsAndNoticeOnGameContextUpdate()
        {
            // The forced refresh skips the early return in RefreshEvents. The extra HUD update
            // still runs when LimitedTimeEventsEnabled is false, a case where the periodic method
            // returns before touching the HUD.
            RefreshEventsAndNoticePeriodically(true);
            UpdateEventHUD(true);
        }

        public void RefreshEvents(bool forceUpdate)
        {
            // Unforced calls rebuild only when the current dictionaries hold an expired or active
            // event. With all dictionaries empty, both flags stay true and nothing is populated,
            // so the first fill needs forceUpdate true.
            if (forceUpdate == false)
            {
                bool hasNoExpiredEvents = true;
                foreach (ILimitedTimeEvent limitedTimeEvent in LimitedTimeEventManager.Instance.activeEvents.Values)
                {
                    if (limitedTimeEvent.IsExpiredEvent())
                    {
                        hasNoExpiredEvents = false;
                        break;
                    }
                }
 
                bool hasNoOutstandingEvents = true;
                foreach (ILimitedTimeEvent limitedTimeEvent in LimitedTimeEventManager.Instance.activeEvents.Values)
                {
                    if (limitedTimeEvent.IsActiveEvent())
                    {
                        hasNoOutstandingEvents = false;
                        break;
                    }
                }
 
                foreach (ILimitedTimeEvent limitedTimeEvent in LimitedTimeEventManager.Instance.incomingEvents.Values)
                {
                    if (limitedTimeEvent.IsActiveEvent())
                    {
                        hasNoOutstandingEvents = false;
                        break;
                    }
                }
 
                if (hasNoExpiredEvents && hasNoOutstandingEvents)
                {
                    return;
                }
            }
            // A full rebuild: all three dictionaries are cleared and refilled from the factory
            // list.
            LimitedTimeEventManager.Instance.activeEvents.Clear();
            LimitedTimeEventManager.Instance.incomingEvents.Clear();
            LimitedTimeEventManager.Instance.expiredWithDialogToShowEvents.Clear();
 
            foreach (ILimitedTimeEvent limtedTimeEvent in LimitedTimeEventListFactory.GetEventsList())
            {
                // The else-if chain puts each event in at most one dictionary, testing active,
                // then upcoming, then expired. Dictionary.Add throws on a repeated EventId.
                if (limtedTimeEvent.IsActiveEvent())
                {
                    LimitedTimeEventManager.Instance.activeEvents.Add(limtedTimeEvent.EventId, limtedTimeEvent);
                }
                else if (limtedTimeEvent.IsUpcomingEvent())
                {
                    LimitedTimeEventManager.Instance.incomingEvents.Add(limtedTimeEvent.EventId, limtedTimeEvent);
                }
                else if (limtedTimeEvent.IsExpiredEvent())
                {
                    LimitedTimeEventManager.Instance.expiredWithDialogToShowEvents.Add(limtedTimeEvent.EventId, limtedTimeEvent);
                }
            }
        }

        public void UpdateEventHUD(bool forceUpdate)
        {
            // States are checked in priority order, so an event whose icon cannot be shown reports
            // None even inside the special world.
            if (!CanShowEventIcon(_currentEvent))
            {
                OnLimitedTimeEventUpdated.Invoke(forceUpdate, LimitedTimeEventHUDState.None);
            }
            else if (AppLimitedTimeEventUtil.IsInSpecialWorld())
            {
                OnLimitedTimeEventUpdated.Invoke(forceUpdate, LimitedTimeEventHUDState.InSpecialWorld);
            }
            else if (CanParticipateInEvent(_currentEvent))
            {
                OnLimitedTimeEventUpdated.Invoke(forceUpdate, LimitedTimeEventHUDState.CanParticipate);
            }
            else
            {
                OnLimitedTimeEventUpdated.Invoke(forceUpdate, LimitedTimeEventHUDState.Locked);
            }
        }
        
        public void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent)
        {
            var progress = myEvent.GetEventProgress();
            var hasSeenExpiredDialog = progress.HasSeenExpiredDialog();
            // Reads the seen flags of myEvent but enters the world of _currentEvent. An unseen
            // expired dialog outside the special world enters it, a seen one inside leaves it, and
            // the other two combinations do nothing.
            if (!hasSeenExpiredDialog && !AppLimitedTimeEventUtil.IsInSpecialWorld())
            {
                EnterSpecialWorld(_currentEvent.EventId);
            }
            else if (hasSeenExpiredDialog && AppLimitedTimeEventUtil.IsInSpecialWorld())
            {
                LeaveSpecialWorld();
            }
        }
        
        public void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent)
        {
            var workingEvent = myEvent as SpecialWorldEvent;
            // Events that have rewards keep their complete seen state unchanged here.
            if (workingEvent != null && !workingEvent.HasRewards())
            {
                UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateComplete);
            }
        }
        public void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateIntro);
        }
        public void OnEventMainDialogSeen(ILimitedTimeEvent myEvent)
        {
            // Records the intro seen state, the same state OnEventIntroDialogSeen writes.
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateIntro);            
        }
        public void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateAlmostExpired);
        }
        public void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent)
        {
            UpdateEventProgress(myEvent, LimitedTimeEventDialogSeenState.DialogSeenStateExpired);
        }

        public bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent)
        {
            // A null event fails. Example: with MinLevel 20, a furthest normal-world level of 20
            // passes and 19 fails.
            return myEvent != null && GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance) >= myEvent.MinLevel;
        }

        /// <summary>
        /// True only when the user can participate, the complete dialog is unseen, and
        /// GetCurrentTask returns null.
        /// </summary>
        public bool CanCompleteEvent(ILimitedTimeEvent myEvent)
        {
            if (!CanParticipateInEvent(myEvent)) return false;
            if (myEvent.GetEventProgress().HasSeenCompleteDialog()) return false;
            return myEvent.GetCurrentTask() == null;
        }

        public bool IsEligibleForEvent(ILimitedTimeEvent myEvent)
        {
            if (myEvent == null) return false;
            var workingEvent = myEvent as SpecialWorldEvent;
            // Eligible while there is still time to start now, or after starting until the expired
            // dialog has been seen.
            return (workingEvent.HasEnoughTimeToStartEventNow() || (workingEvent.HasUserStarted() && !workingEvent.GetEventProgress().HasSeenExpiredDialog()));
        }

        public bool CanShowEventIcon(ILimitedTimeEvent myEvent)
        {
            if (myEvent == null) return false;
            var workingEvent = myEvent as SpecialWorldEvent;
            // Requires downloaded data as well as eligibility.
            bool hasRelevantDataDownloaded = workingEvent.HasRelevantDataDownLoaded();
            return hasRelevantDataDownloaded && IsEligibleForEvent(myEvent);
        }

        public bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent)
        {
            if (myEvent == null) return false;
            var workingTask = myEvent.GetCurrentTask() as SpecialWorldEventTask;
            // A task of any other type, or no task at all, counts as not completable.
            if (workingTask != null)
            {
                return myEvent.GetCurrentTask().CanCompleteTask();
            }
            return false;
        }

        public bool CanParticipateInEvent(ILimitedTimeEvent myEvent)
        {
            if (myEvent == null) return false;
            var workingProgress = myEvent.GetEventProgress();
            // The level check goes through the manager; both seen flags come from the event's own
            // progress.
            return LimitedTimeEventManager.Instance.EventEnabledForCurrentUserLevel(myEvent) && workingProgress.HasSeenIntroDialog() && !workingProgress.HasSeenExpiredDialog();
        }

        public ILimitedTimeEvent ActiveEventWithId(int eventId)
        {
            ILimitedTimeEvent lEvent = LimitedTimeEventListFactory.GetEventById(eventId);
            // Null when the user cannot participate in the event with that id.
            return LimitedTimeEventManager.Instance.CanParticipateInEvent(lEvent) ? lEvent : null;
        }

        private ILimitedTimeEvent GetActiveEvent()
        {
            // Expired events the user started come first, while their last dialog is unseen (the
            // complete dialog when completable, the expired one otherwise). The foreach casts each
            // value to SpecialWorldEvent.
            foreach (SpecialWorldEvent workingEvent in LimitedTimeEventManager.Instance.expiredWithDialogToShowEvents.Values)
            {
                if (workingEvent != null && workingEvent.HasUserStarted()) 
                {
                    var workingProgress = workingEvent.GetEventProgress();
                    var canComplete = CanCompleteEvent(workingEvent);
                    if ((canComplete && !workingProgress.HasSeenCompleteDialog()) || (!canComplete && !workingProgress.HasSeenExpiredDialog())) 
                    {
                        return workingEvent;                        
                    }
                }            
            }
 
            foreach (ILimitedTimeEvent limtedTimeEvent in LimitedTimeEventManager.Instance.activeEvents.Values)
            {
                // Otherwise takes whichever active event the dictionary enumerates first, or null
                // when none are active.
                return limtedTimeEvent;
            }
 
            return null;
        }

        private void EnterSpecialWorld(int eventId) 
        {
            // The event id is mapped to a world id before the world map is asked to open that
            // world.
            int eventWorldId = AppLimitedTimeEventUtil.GetLimitedTimeEventWorldId(eventId);
            ApplicationController.Instance.WorldMapController.OnSpecialEventWorldTapped(eventWorldId);
        }

        private void LeaveSpecialWorld()
        {
            ApplicationController.Instance.WorldMapController.OnLeaveSpecialEventWorldTapped();
        }
        
        private IEnumerator UpdateEventCoroutine() 
        {
            while(true) 
            {
                // WaitForSeconds uses scaled time, so the interval stretches or stops with
                // Time.timeScale. The loop never exits by itself and ends only when Cleanup stops
                // it.
                yield return new WaitForSeconds(0.8f);
                RefreshEventsAndNoticePeriodically();
            }
        }

        private void RefreshEventsAndNoticePeriodically(bool forceUpdate = false)
        {
            // With the feature switched off, nothing is refreshed and the HUD is not updated.
            if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.LimitedTimeEventsEnabled == false)
            {
                return;
            }
            // Order matters. Dictionaries come first, then _currentEvent is chosen from them.
            // Completion runs before the expired check so completable events get the complete
            // dialog instead. The HUD is updated last, from the final state.
            RefreshEvents (forceUpdate);
            RefreshActiveEvent();
            HandleCompleteEventsIfNecessary();
            AddEventExpiredDialogIfNecessary();
            AddEventAlmostExpiredDialogIfNecessary();
            AddEventIntroDialogIfNecessary();
            AddEventMainDialogIfNecessary();
            UpdateEventHUD(forceUpdate);
        }

        private void RefreshActiveEvent()
        {
            if (_currentEvent != null)
            {
                var workingProgress = _currentEvent.GetEventProgress();
                // An expired current event is dropped once its expired dialog is seen, or at once
                // if its intro was never seen. An expired event with the intro seen and the
                // expired dialog unseen stays selected.
                if (_currentEvent.IsExpiredEvent() && (workingProgress.HasSeenExpiredDialog() || !workingProgress.HasSeenIntroDialog()))
                {
                    _currentEvent = null;
                }
            }
            if (_currentEvent == null)
            {
                // Only fills an empty slot, so an event already chosen stays selected while it
                // remains valid.
                _currentEvent = GetActiveEvent();
            }
            if (_currentEvent != null)
            {
                // Fires on every tick that has a current event, not only when the id changes.
                OnLimitedTimeEventChanged.Invoke(_currentEvent.EventId);
            }
        }

        private bool ShouldShowIntroDialog()
        {
            if (_currentEvent != null)
            {
                var workingEvent = _currentEvent as SpecialWorldEvent;
                var workingProgress = workingEvent.GetEventProgress();
                // The intro needs an unseen intro, enough time left to start, downloaded data, and
                // the level requirement.
                return (
                    !workingProgress.HasSeenIntroDialog() &&
                    workingEvent.HasEnoughTimeToStartEventNow() &&
                    workingEvent.HasRelevantDataDownLoaded() &&
                    LimitedTimeEventManager.Instance.EventEnabledForCurrentUserLevel(workingEvent)
                );
            }
            return false;
        }
        // This will add the Intro Dialog if it should be Present
        private void AddEventIntroDialogIfNecessary() 
        {
            if (ShouldShowIntroDialog())
            {
                AddNoticeDialogForEvent(_currentEvent, LimitedTimeEventNoticeType.EventNoticeTypeIntro);   
            }
        }
        private void HandleCompleteEventsIfNecessary()
        {
            foreach (ILimitedTimeEvent limtedTimeEvent in LimitedTimeEventListFactory.GetEventsList())
            {
                // Upcoming events are skipped. Active and expired events whose complete dialog is
                // unseen get a task check and then an event-completion check.
                if (limtedTimeEvent.IsExpiredEvent() || limtedTimeEvent.IsActiveEvent())
                {
                    var workingProgress = limtedTimeEvent.GetEventProgress();
                    if (workingProgress.HasSeenCompleteDialog()) continue;
                    HandleTaskCompletedInEvent(limtedTimeEvent);
                    HandleEventCompleted(limtedTimeEvent);
                }
            }
        }

        private bool ShouldShowEventMainDialog()
        {
            if (_currentEvent != null)
            {
                var workingProgress = _currentEvent.GetEventProgress();

                /* Condition is that Dialog should be SHOWN if : 
                 * 1 - User has seen Intro Dialog 
                 * 2 - User has not seen the Complete Dialog 
                 * 3 - NOT Already in Special World 
                 * 
                 * 4 - User has never seen the Dialog, OR 
                 * 5 - Its time for the PopupCooldown to finish.  
                 */
                if (
                    workingProgress.HasSeenIntroDialog() && !workingProgress.HasSeenCompleteDialog() &&
                    !AppLimitedTimeEventUtil.IsInSpecialWorld() 
                )
                {
                    var currentTime = (int)TimeUtils.Now;
                    var lastDialogSeen = workingProgress.LastEventDialogSeenTime;
                    // Math.Abs means a clock earlier than the stored time also counts toward the
                    // cooldown.
                    var diff        = (long)Math.Abs(currentTime - lastDialogSeen);
                    var workingEvent = _currentEvent as SpecialWorldEvent;
                    var cooldown    = workingEvent.DialogPopupCooldown;
                    // Example: with a cooldown of 3600 and the dialog last seen at 1000, time 4500
                    // gives a diff of 3500 and no dialog, while 4600 gives 3600 and shows it. A
                    // never-seen dialog (stored as 0) shows at once, and a cooldown of 0 or less
                    // never shows it.
                    if(cooldown > 0) {
                        if(lastDialogSeen == 0 || diff >= cooldown)
                        {
                            return true;
                        }
                    }

                }
                
            }
            return false;
        }

        private void AddEventMainDialogIfNecessary()
        {
            if (_currentEvent != null && ShouldShowEventMainDialog())
            {
                AddNoticeDialogForEvent(_currentEvent, LimitedTimeEventNoticeType.EventNoticeTypeMainDialog);
            }
        }

        private bool ShouldShowEventAlmostExpiredDialog()
        {
            if (_currentEvent != null)
            {
                var workingProgress = _currentEvent.GetEventProgress();
                // Needs the intro seen, IsAlmostExpiredEvent true, and the expired, complete and
                // almost-expired dialogs all unseen. Once its seen state is recorded, the dialog
                // does not repeat.
                if (
                    workingProgress.HasSeenIntroDialog() && !workingProgress.HasSeenExpiredDialog() &&
                    !workingProgress.HasSeenCompleteDialog() && _currentEvent.IsAlmostExpiredEvent() &&
                    !workingProgress.HasSeenAlmostExpiredDialog()
                )
                {
                    return true;
                }
            }
 
            return false;
        }

        private void AddEventAlmostExpiredDialogIfNecessary()
        {
            if (ShouldShowEventAlmostExpiredDialog())
            {
                AddNoticeDialogForEvent(_currentEvent, LimitedTimeEventNoticeType.EventNoticeTypeAlmostExpired);
            }
        }

        private ILimitedTimeEvent EventToShowExpiredDialogFor()
        {
            foreach (ILimitedTimeEvent limtedTimeEvent in LimitedTimeEventListFactory.GetEventsList())
            {
                if (limtedTimeEvent.IsExpiredEvent())
                {
                    var workingProgress = limtedTimeEvent.GetEventProgress();
                    // Expired events that can still be completed are left to the completion path
                    // and get no expired dialog.
                    if (CanCompleteEvent(limtedTimeEvent) && !workingProgress.HasSeenCompleteDialog())
                        continue;
                    // Returns the first expired event in list order whose intro was seen and whose
                    // expired dialog was not; this may differ from _currentEvent.
                    if (workingProgress.HasSeenIntroDialog() &&
                        !workingProgress.HasSeenExpiredDialog())
                        return limtedTimeEvent;
                }
            }
 
            return null;
        }

        private void AddEventExpiredDialogIfNecessary()
        {
            ILimitedTimeEvent limitedTimeEvent = EventToShowExpiredDialogFor();
            if (limitedTimeEvent != null)
            {
                AddNoticeDialogForEvent(limitedTimeEvent, LimitedTimeEventNoticeType.EventNoticeTypeExpired);
            }
        }

        private void AddConnectionDialog(ILimitedTimeEvent myEvent)
        {
            AppLimitedTimeEventConnectionDialogViewController.Present(new AppLimitedTimeEventConnectionDialogViewController(myEvent));
            // This stamp delays HandleEventCompleted's complete dialog by
            // SecondsForOfflineSuccess.
            _lastTimeSeenConnectionDialog = (int)TimeUtils.Now;
        }

        private void HandleUserChanged()
        {
            Cleanup();
            // The new delegate starts its own refresh loop and subscription; this instance's
            // _currentEvent is not carried over.
            LimitedTimeEventManager.Instance.Configure(new AppLimitedTimeEventDelegate());
        }
    }

}
