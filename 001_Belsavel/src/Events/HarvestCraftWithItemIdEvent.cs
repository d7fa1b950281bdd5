/*
 * Item-matchable event for a craft harvest carrying an item id. It is broadcast under
 * "HarvestedCraftWithItemId", which is not the class name.
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class HarvestCraftWithItemIdEvent : IItemMatchable, IEvent
	{
		static HarvestCraftWithItemIdEvent _sharedEvent = null;

		public HarvestCraftWithItemIdEvent()
		{
		}

		public HarvestCraftWithItemIdEvent(int itemId)
		{
			ItemId = itemId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static HarvestCraftWithItemIdEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new HarvestCraftWithItemIdEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			// Listeners and broadcasts meet on this exact string.
			return "HarvestedCraftWithItemId";
		}
	}
}
