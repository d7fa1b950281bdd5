/*
 * Acts as a lazily created, process-wide singleton that forwards nearly every call about
 * time-limited events to one ILimitedTimeEventDelegate set through Configure. Until Configure
 * runs, or after it is given null, boolean queries answer false, lookups answer null and actions
 * do nothing, so callers see an inert system rather than an exception. Only EventWithId bypasses
 * the handler and reads from LimitedTimeEventListFactory instead. Callers should therefore call
 * Configure before relying on eligibility answers, dialog queuing or reward collection.
 */
using System;
using System.Collections.Generic;
using S8;
using UnityEngine;

namespace Belsavel.LimitedTimeEvents
{
  public class LimitedTimeEventManager
  {
    /// <summary>
    /// The one handler that all forwarded calls go to. Every method checks it for null first, which
    /// is what makes an unconfigured manager inert.
    /// </summary>
    private ILimitedTimeEventDelegate _delegate;
    private static LimitedTimeEventManager _instance;

    public Dictionary<int, ILimitedTimeEvent> activeEvents = new Dictionary<int, ILimitedTimeEvent> ();
    public Dictionary<int, ILimitedTimeEvent> incomingEvents = new Dictionary<int, ILimitedTimeEvent> ();
    public Dictionary<int, ILimitedTimeEvent> expiredWithDialogToShowEvents = new Dictionary<int, ILimitedTimeEvent> ();

    /// <summary>
    /// Creates the manager on first access and returns that same object afterwards. The new
    /// instance has no handler, so it stays inert until Configure is called.
    /// </summary>
    public static LimitedTimeEventManager Instance {
      get {
        if (_instance == null) {
          _instance = new LimitedTimeEventManager ();
        }
        return _instance;
      }
    }
    
    public void Configure (ILimitedTimeEventDelegate limitedTimeEventDelegate) 
    {
      // The outgoing handler is cleaned up only when it differs by reference from the new one.
      // Calling Configure twice with the same handler keeps its state, while passing null cleans
      // up the old handler and leaves the manager inert.
      if (_delegate != null && !ReferenceEquals(_delegate, limitedTimeEventDelegate))
      {
        _delegate.Cleanup();
      }
      _delegate = limitedTimeEventDelegate;
    }
    
    //
    // Timer Icon View
    //

    public void HandleTimerIconViewEndTimeReached(int eventId) {
      if (_delegate != null) {
        _delegate.HandleTimerIconViewEndTimeReached (eventId);
      }
    }

    public void HandleTimerIconViewHudIconTapped(int eventId) {
      if (_delegate != null) {
        _delegate.HandleTimerIconViewHudIconTapped (eventId);
      }
    }
    
    //
    // Events
    //
    
    public ILimitedTimeEvent EventWithId (int eventId)
    {
        // Reads straight from LimitedTimeEventListFactory, so it answers even before Configure is
        // called.
        return LimitedTimeEventListFactory.GetEventById (eventId);
    }

    public bool CanParticipateInEvent(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        return _delegate.CanParticipateInEvent(myEvent);
      }

      // Without a handler no one may participate, and the other boolean checks below use the same
      // false fallback.
      return false;
    }

    public bool IsEligibleForEvent(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        return _delegate.IsEligibleForEvent (myEvent);
      }

      return false;
    }

    public bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        return _delegate.EventEnabledForCurrentUserLevel (myEvent);
      }

      return false;
    }

    public bool CanCompleteEvent(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null) {
        return _delegate.CanCompleteEvent(myEvent);
      }

      return false;
    }

    public bool IsEventExpiredWithDialogToShow(int eventId)
    {
      // Returns false for every eventId, and neither the handler nor expiredWithDialogToShowEvents
      // is consulted.
      return false;
    }

    public bool CanShowEventIcon(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        return _delegate.CanShowEventIcon (myEvent);
      }

      return false;
    }
    
    public ILimitedTimeEvent ActiveEventUserCanParticipateIn() {
      if (_delegate != null) {
        return _delegate.ActiveEventUserCanParticipateIn();
      }

      // Null means there is no handler or the handler found no event, so callers must test for it.
      return null;
    }
    

    public ILimitedTimeEvent ActiveEventUserIsEligibleFor() {
      if (_delegate != null) {
        return _delegate.ActiveEventUserIsEligibleFor();
      }

      return null;
    }

    public Dictionary<int, ILimitedTimeEvent> allEventsAndExpiredEvents ()
    {
      // Returns null on every call, so callers must not enumerate the result without a null check.
      return null;
    }

    public void ResetOnLogin ()
    {
      // The handler's forced refresh always runs before its own login reset. With no handler, both
      // steps are skipped.
      RefreshEvent(true);
      if (_delegate != null) {
        _delegate.ResetOnLogin ();
      }
    }

    public void RefreshEventsAndNoticeOnGameContextUpdate()
    {
      if (_delegate != null) {
        _delegate.RefreshEventsAndNoticeOnGameContextUpdate();
      }
    }

    public void RefreshEvent(bool forceUpdate) {
      if (_delegate != null) {
        _delegate.RefreshEvents(forceUpdate);
      }
    }
    
    /// <summary>
    /// The seen state arrives here as a plain int, unlike UpdateEventProgress, which takes the
    /// LimitedTimeEventDialogSeenState enum.
    /// </summary>
    public void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState) {
      if (_delegate != null) {
        _delegate.SendSeenStateChangeEventMessage(eventId, eventDialogSeenState);
      }
    }

    //
    // Adding Dialogs to the Queue
    //

    public void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType)
    {
      if (_delegate != null) {
        _delegate.AddNoticeDialogForEvent(myEvent, noticeType);
      }
    }
    
    //
    // Dialog Callbacks
    //
    
    public void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        _delegate.OnEventNoticeOKButtonPressed(myEvent);
      }
    }
    
    public void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        _delegate.OnEventIntroDialogSeen(myEvent);
      }
    }

    public void OnEventMainDialogSeen(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.OnEventMainDialogSeen(myEvent);
      }
    }

    public void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.OnEventAlmostExpiredDialogSeen(myEvent);
      }
    }

    public void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.OnEventExpiredDialogSeen(myEvent);
      }
    }

    public void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.OnEventCompleteDialogSeen(myEvent);
      }
    }

    public void AddLockedDialogForEvent(ILimitedTimeEvent myEvent) {
      if (_delegate != null) {
        _delegate.AddLockedDialogForEvent(myEvent);
      }
    }

    public void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.AddTaskCompleteDialogForEvent(myEvent);
      }
    }
    
    public void AddEventCompleteDialogForEvent (ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.AddEventCompleteDialogForEvent(myEvent);
      }
    }

    // Update Event Progress
    public void UpdateEventProgress (ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState)
    {
      // Passes the enum seen state together with the event to the handler, and nothing is recorded
      // here when no handler is set.
      if (_delegate != null)
      {
        _delegate.UpdateEventProgress(myEvent, seenState);
      }
    }
    
    public	void	UpdateEventHUD	(bool forceUpdate)
    {
      if (_delegate != null)
      {
        _delegate.UpdateEventHUD(forceUpdate);
      }
    }

    public void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.HandleTaskCompletedInEvent(myEvent);
      }
    }

    public void HandleEventCompleted(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null)
      {
        _delegate.HandleEventCompleted(myEvent);
      }
    }

    public bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent)
    {
      if (_delegate != null) {
        return _delegate.CanCompleteCurrentTaskOfEvent(myEvent);
      }

      return false;
    }

    /// <summary>
    /// Takes an event id rather than an event object, so the handler must resolve it. Without a
    /// handler the collect request is dropped.
    /// </summary>
    public void CollectEventCompletedRewards(int eventId) {
      if (_delegate != null) {
        _delegate.CollectEventCompletedRewards (eventId);
      }
    }
  }
}
