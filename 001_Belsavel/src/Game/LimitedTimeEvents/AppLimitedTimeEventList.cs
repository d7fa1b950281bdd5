/*
 * Holds the game's limited-time events keyed by event id and rebuilds them from each game context
 * data message. On Awake it registers itself with LimitedTimeEventListFactory, which the utility
 * lookups read from. Each data update clears the dictionary, wraps every message value in a
 * SpecialWorldEvent, and then asks the manager to refresh events and notices.
 */
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Game.LimitedTimeEvents
{
	public class AppLimitedTimeEventList : GameContextModel<AppLimitedTimeEventListMessage, AppLimitedTimeEventList>, ILimitedTimeEventList
	{
		Dictionary<int, SpecialWorldEvent> _eventDictionary = new Dictionary<int, SpecialWorldEvent>();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		void Awake()
		{
			LimitedTimeEventListFactory.SetEventsList(this);
		}

		public ILimitedTimeEvent GetEventById(int eventId)
		{
			// Returns null for an unknown id.
			return _eventDictionary.GetValueOrDefault(eventId);
		}

		protected override void HandleDataUpdated(AppLimitedTimeEventListMessage data)
		{
			// Because the dictionary is cleared first, a null message or null values leaves the
			// list empty and also skips the manager refresh.
			_eventDictionary.Clear();
			if (data == null || data.values == null)
			{
				return;
			}

			for (int i = 0; i < Data.values.Length; i++)
			{
				var newEvent = new SpecialWorldEvent(data.values[i]);
				// Dictionary.Add throws on a repeated EventId, so each value in a message needs a
				// distinct id.
				_eventDictionary.Add(newEvent.EventId, newEvent);
			}

			LimitedTimeEventManager.Instance.RefreshEventsAndNoticeOnGameContextUpdate();
		}

		public IEnumerator<ILimitedTimeEvent> GetEnumerator()
		{
			// Yields events in dictionary order, which is not guaranteed to be sorted by id.
			foreach (KeyValuePair<int, SpecialWorldEvent> iEvent in _eventDictionary)
			{
				yield return iEvent.Value;
			}
		}
	}

} // namespace Belsavel.Game.LimitedTimeEvents
