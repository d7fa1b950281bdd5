/*
 * Quest event identified as "SpendInventoryItemOnQuestEvent", recording an item id, its quantity,
 * the quest id and the task index in public fields set by the four-argument constructor. It
 * exposes the item id through IItemMatchable. GetSharedEvent lazily returns one shared instance
 * whose fields start at zero.
 */
using Belsavel.Core;

namespace Belsavel.Events
{
	internal class SpendInventoryItemOnQuestEvent : IItemMatchable, IEvent {
		public SpendInventoryItemOnQuestEvent() {
		}
		
		public SpendInventoryItemOnQuestEvent(int itemId, int itemQuantity, int questId, int taskIndex) {
			this.itemId = itemId;
			this.itemQuantity = itemQuantity;
            this.questId = questId;
            this.taskIndex = taskIndex;
		}


		//Item id
		public int itemId;

		//Quantity of inventory item.
		public int itemQuantity;

        public int questId;

        public int taskIndex;

		//DO NOT DELETE. The interface IItemMatchable needs this.
        public int ItemId {
            // Reads the itemId field on each call, so assigning the field later changes what item
            // matching sees.
            get {
                return itemId;
            }
        }
		
		private static SpendInventoryItemOnQuestEvent _sharedEvent;
		private static object _lock = new object();
		public static SpendInventoryItemOnQuestEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new SpendInventoryItemOnQuestEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "SpendInventoryItemOnQuestEvent";
		}
	}
}
