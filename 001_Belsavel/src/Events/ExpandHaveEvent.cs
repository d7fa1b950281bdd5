/*
 * Item-matchable event that holds an expansion id in ItemId and is broadcast under "ExpandHave".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class ExpandHaveEvent : IItemMatchable, IEvent
	{
		static ExpandHaveEvent _sharedEvent = null;

		public ExpandHaveEvent()
		{
		}

		public ExpandHaveEvent(int expansionId)
		{
			ItemId = expansionId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static ExpandHaveEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Created once under the lock with ItemId 0 and handed to every caller.
						_sharedEvent = new ExpandHaveEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "ExpandHave";
		}
	}
}
