/*
 * Public item-matchable event for an item being added to or removed from the board, broadcast
 * under "ItemAddedOrRemovedFromBoard".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	public class ItemAddedOrRemovedFromBoardEvent : IItemMatchable, IEvent
	{
		static ItemAddedOrRemovedFromBoardEvent _sharedEvent = null;

		public ItemAddedOrRemovedFromBoardEvent()
		{
		}

		public ItemAddedOrRemovedFromBoardEvent(int itemId)
		{
			ItemId = itemId;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public static ItemAddedOrRemovedFromBoardEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance has ItemId 0 and is created only once.
						_sharedEvent = new ItemAddedOrRemovedFromBoardEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "ItemAddedOrRemovedFromBoard";
		}
	}
}
