/*
 * Item-matchable event for placing an item, broadcast under "PlaceItem", with a lazily created
 * shared instance.
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class PlaceItemEvent : IItemMatchable, IEvent
	{
		static PlaceItemEvent _sharedEvent = null;

		public PlaceItemEvent()
		{
		}

		public PlaceItemEvent(int itemId)
		{
			ItemId = itemId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static PlaceItemEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance starts with ItemId 0.
						_sharedEvent = new PlaceItemEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "PlaceItem";
		}
	}
}
