/*
 * Item-matchable event for expanding a block, with the expansion id in ItemId, broadcast under
 * "ExpandBlock".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class ExpandBlockEvent : IItemMatchable, IEvent
	{
		static ExpandBlockEvent _sharedEvent = null;

		public ExpandBlockEvent()
		{
		}

		public ExpandBlockEvent(int expansionId)
		{
			ItemId = expansionId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static ExpandBlockEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance has ItemId 0; the setter is public, so a value
						// written to it is seen by every caller.
						_sharedEvent = new ExpandBlockEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "ExpandBlock";
		}
	}
}
