/*
 * Quest event "UpdateHaveItem" carrying a settable item id for IItemMatchable matching.
 * GetSharedEvent lazily returns one shared instance, created once under a lock, whose ItemId
 * starts at zero.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class UpdateHaveItemEvent : IItemMatchable, IEvent {
		public UpdateHaveItemEvent() {
		}
		
		public UpdateHaveItemEvent(int itemId) {
			this.ItemId = itemId;
		}


		//Item id
        public int ItemId {
			get;
			set;
		}


		private static UpdateHaveItemEvent _sharedEvent;
		private static object _lock = new object();
		public static UpdateHaveItemEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new UpdateHaveItemEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "UpdateHaveItem";
		}
	}
}
