/*
 * One task in an event, with its index and checks for downloaded data and completability.
 */
namespace Belsavel.LimitedTimeEvents
{
	public interface ILimitedTimeEventTask
	{
		int TaskIndex { get ; }
		bool HasRelevantDataDownloaded();
		bool CanCompleteTask();
	}
}
