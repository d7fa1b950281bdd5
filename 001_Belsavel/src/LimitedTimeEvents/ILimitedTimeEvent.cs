/*
 * One limited-time event: id, start and end times as ints, minimum level, lifecycle state checks,
 * current task and progress.
 */
namespace Belsavel.LimitedTimeEvents
{
	public interface ILimitedTimeEvent
	{
		int EventId { get ; }
		int StartTime { get ; }
		int EndTime { get ; }
		int MinLevel { get ; }
		
		bool IsUpcomingEvent();
		bool IsActiveEvent();
		bool IsExpiredEvent();
		bool IsAlmostExpiredEvent();
		
		ILimitedTimeEventTask GetCurrentTask();
		
		LimitedTimeEventProgress GetEventProgress();
	}
}
