/*
 * Wraps one event's progress message and changes it in place. Finishing a task queues a change
 * event and advances the task index. Seeing a dialog ORs that dialog's bit into a flag and stamps
 * the time. The HasSeen queries test those bits, so each dialog kind is recorded on its own and
 * flags only build up.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.LimitedTimeEvents
{
	/// <summary>
	/// The player's progress through one event: the current task and the dialogs seen.
	/// </summary>
	public class LimitedTimeEventProgress
	{
		private readonly LimitedTimeEventProgressMessage _message;

		public LimitedTimeEventProgress(int eventId) : this(new LimitedTimeEventProgressMessage { eventId = eventId })
		{
		}

		public LimitedTimeEventProgress(LimitedTimeEventProgressMessage message)
		{
			_message = message;
		}

		public int EventId { get { return _message.eventId; } }

		public int CurrentTaskIndex { get { return _message.currentTaskId; } }

		public int EventDialogSeenFlag { get { return _message.eventDialogSeenFlag; } }

		public int LastEventDialogSeenTime { get { return _message.lastEventDialogSeenTime; } }

		/// <summary>
		/// Moves on to the next task and tells the server the current one is finished.
		/// </summary>
		public void FinishCurrentTask()
		{
			// The event is built from the index before the increment, so it names the task just
			// finished: at index 2 it reports task 2 and leaves the index at 3.
			ChangeEventController.Instance.AddChangeEvent(new EventTaskFinishedChangeEventMessage(EventId, _message.currentTaskId));
			_message.currentTaskId++;
		}

		public void UpdateDialogSeenState(LimitedTimeEventDialogSeenState seenState)
		{
			// OR keeps the bits set earlier; seeing the same dialog again changes only the time.
			_message.eventDialogSeenFlag |= (int)seenState;
			_message.lastEventDialogSeenTime = (int)TimeUtils.Now;
		}

		public bool HasSeenIntroDialog()
		{
			return HasSeen(LimitedTimeEventDialogSeenState.DialogSeenStateIntro);
		}

		public bool HasSeenCompleteDialog()
		{
			return HasSeen(LimitedTimeEventDialogSeenState.DialogSeenStateComplete);
		}

		public bool HasSeenAlmostExpiredDialog()
		{
			return HasSeen(LimitedTimeEventDialogSeenState.DialogSeenStateAlmostExpired);
		}

		public bool HasSeenExpiredDialog()
		{
			return HasSeen(LimitedTimeEventDialogSeenState.DialogSeenStateExpired);
		}

		private bool HasSeen(LimitedTimeEventDialogSeenState seenState)
		{
			return (_message.eventDialogSeenFlag & (int)seenState) != 0;
		}
	}
}
