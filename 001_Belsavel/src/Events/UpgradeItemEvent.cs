/*
 * Quest event "UpgradeItem" whose only data is a settable item id read through IItemMatchable.
 * GetSharedEvent lazily returns one shared instance, built under a lock, with ItemId starting at
 * zero.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
    internal class UpgradeItemEvent : IItemMatchable, IEvent
    {
		public UpgradeItemEvent() {
		}
		
		public UpgradeItemEvent(int itemId) {
			this.ItemId = itemId;
		}

        // Item id
        public int ItemId {
			get;
			set;
		}
		
		private static UpgradeItemEvent _sharedEvent;
		private static object _lock = new object();
		public static UpgradeItemEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new UpgradeItemEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "UpgradeItem";
		}
	}
}
