/*
 * Quest event "StartedCraftWithItemId" carrying a settable item id for IItemMatchable. Unlike the
 * craft-id event, it stores the item id directly. GetSharedEvent lazily returns one shared
 * instance whose ItemId starts at zero.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class StartCraftWithItemIdEvent : IItemMatchable, IEvent {
		public StartCraftWithItemIdEvent() {
		}
		
		public StartCraftWithItemIdEvent(int itemId) {
			this.ItemId = itemId;
		}

        //Item id
        public int ItemId {
			get;
			set;
		}


		private static StartCraftWithItemIdEvent _sharedEvent;
		private static object _lock = new object();
		public static StartCraftWithItemIdEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new StartCraftWithItemIdEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "StartedCraftWithItemId";
		}
	}
}
