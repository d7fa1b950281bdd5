/*
 * Quest event "StartedCraft" holding the id of a started craft. ItemId reports that same craft id,
 * so IItemMatchable consumers compare against it. GetSharedEvent lazily returns one shared
 * instance whose CraftId starts at zero.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class StartCraftEvent : IItemMatchable, IEvent {
		public StartCraftEvent() {
		}
		
		public StartCraftEvent(int craftId) {
			this.CraftId = craftId;
		}

		//Contains the id of the craft triggered.
		public int CraftId {
			get;
			set;
		}

        //Item id. Returns the same value as CraftId
        public int ItemId {
            // ItemId has no setter of its own, so it changes only when CraftId changes.
            get {
                return CraftId;
            }
        }


		private static StartCraftEvent _sharedEvent;
		private static object _lock = new object();
		public static StartCraftEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new StartCraftEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "StartedCraft";
		}
	}
}
