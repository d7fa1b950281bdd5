/*
 * Coordinates limited-time events. It picks the active event a user can join or is eligible for,
 * and queues notice, locked, task-complete and event-complete dialogs. It also reacts to HUD timer
 * icon taps and end times, records which dialogs were seen, and collects completion rewards. The
 * refresh and HUD methods take a forceUpdate flag. ResetOnLogin must be called whenever the game
 * context updates.
 */
namespace Belsavel.LimitedTimeEvents
{
	public interface ILimitedTimeEventDelegate
	{
		ILimitedTimeEvent ActiveEventUserCanParticipateIn();
		
		ILimitedTimeEvent ActiveEventUserIsEligibleFor();

		void HandleTimerIconViewHudIconTapped(int eventId);

		void HandleTimerIconViewEndTimeReached(int eventId);

		void AddNoticeDialogForEvent(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType);
		void AddLockedDialogForEvent(ILimitedTimeEvent myEvent);

		void AddTaskCompleteDialogForEvent(ILimitedTimeEvent myEvent);

		void AddEventCompleteDialogForEvent(ILimitedTimeEvent myEvent);
	
		void Cleanup();
		
		// Needs to be called by the delegate when game context is updated.
		void ResetOnLogin();

		void HandleEventCompleted(ILimitedTimeEvent myEvent);

		void HandleTaskCompletedInEvent(ILimitedTimeEvent myEvent);

		void CollectEventCompletedRewards(int eventId);

		void UpdateEventProgress(ILimitedTimeEvent myEvent, LimitedTimeEventDialogSeenState seenState);

		/// <summary>
		/// Takes the seen state as an int, unlike UpdateEventProgress, which takes the
		/// LimitedTimeEventDialogSeenState enum, so callers convert before sending.
		/// </summary>
		void SendSeenStateChangeEventMessage(int eventId, int eventDialogSeenState);

		void RefreshEventsAndNoticeOnGameContextUpdate();

		void RefreshEvents(bool forceUpdate);

		void UpdateEventHUD(bool forceUpdate);

		void OnEventNoticeOKButtonPressed(ILimitedTimeEvent myEvent);

		void OnEventIntroDialogSeen(ILimitedTimeEvent myEvent);

		void OnEventMainDialogSeen(ILimitedTimeEvent myEvent);

		void OnEventAlmostExpiredDialogSeen(ILimitedTimeEvent myEvent);

		void OnEventExpiredDialogSeen(ILimitedTimeEvent myEvent);

		void OnEventCompleteDialogSeen(ILimitedTimeEvent myEvent);
		
		bool CanParticipateInEvent(ILimitedTimeEvent myEvent);
		
		bool CanCompleteEvent(ILimitedTimeEvent myEvent);

		bool CanShowEventIcon(ILimitedTimeEvent myEvent);

		bool CanCompleteCurrentTaskOfEvent(ILimitedTimeEvent myEvent);

		bool IsEligibleForEvent(ILimitedTimeEvent myEvent);

		bool EventEnabledForCurrentUserLevel(ILimitedTimeEvent myEvent);
	}
}
