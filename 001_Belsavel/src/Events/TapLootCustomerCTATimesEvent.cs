/*
 * Quest event "TapLootCustomerCTATimes" carrying a settable item id, exposed through
 * IItemMatchable and filled by the one-argument constructor. GetSharedEvent lazily returns one
 * shared instance whose ItemId starts at zero and can be set before reuse.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class TapLootCustomerCTATimesEvent : IItemMatchable, IEvent {
		public TapLootCustomerCTATimesEvent() {
		}
		
		public TapLootCustomerCTATimesEvent(int itemId) {
			this.ItemId = itemId;
		}
        //Tap item id
        public int ItemId {
			get;
			set;
		}


		private static TapLootCustomerCTATimesEvent _sharedEvent;
		private static object _lock = new object();
		public static TapLootCustomerCTATimesEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new TapLootCustomerCTATimesEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "TapLootCustomerCTATimes";
		}
	}
}
