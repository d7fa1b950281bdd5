/*
 * Item-matchable event for a sent gift, with an item id and a quantity that defaults to 1,
 * broadcast under "GiftSend".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class GiftSendEvent : IItemMatchable, IEvent
	{
		static GiftSendEvent _sharedEvent = null;

		public GiftSendEvent()
		{
		}

		public GiftSendEvent(int itemId, int quantity = 1)
		{
			ItemId = itemId;
			Quantity = quantity;
		}

		static object _lock = new object();

		public int ItemId {
			get;
			set;
		}

		public int Quantity {
			get;
			set;
		}

		public static GiftSendEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance is created once with both values at 0.
						_sharedEvent = new GiftSendEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "GiftSend";
		}
	}
}
