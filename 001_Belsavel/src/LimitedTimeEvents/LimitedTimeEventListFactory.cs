using System.Collections.Generic;

namespace Belsavel.LimitedTimeEvents
{
	/// <summary>
	/// Holds the app's list of limited-time events, set by the list when it wakes.
	/// </summary>
	public static class LimitedTimeEventListFactory
	{
		private static ILimitedTimeEventList _eventsList;

		public static void SetEventsList(ILimitedTimeEventList eventsList)
		{
			_eventsList = eventsList;
		}

		public static IEnumerable<ILimitedTimeEvent> GetEventsList()
		{
			return _eventsList ?? (IEnumerable<ILimitedTimeEvent>)new ILimitedTimeEvent[0];
		}

		public static ILimitedTimeEvent GetEventById(int eventId)
		{
			return _eventsList == null ? null : _eventsList.GetEventById(eventId);
		}
	}
}
