/*
 * Item-matchable event for harvesting a global craft product. The product's item id is stored in
 * ItemId, and the event is broadcast under "HarvestGlobalCraftProduct".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class HarvestGlobalCraftProductEvent : IItemMatchable, IEvent
	{
		static HarvestGlobalCraftProductEvent _sharedEvent = null;

		public HarvestGlobalCraftProductEvent()
		{
		}

		public HarvestGlobalCraftProductEvent(int productItemId)
		{
			ItemId = productItemId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static HarvestGlobalCraftProductEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance is created once with ItemId 0.
						_sharedEvent = new HarvestGlobalCraftProductEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "HarvestGlobalCraftProduct";
		}
	}
}
