/*
 * Item-matchable event for a received gift, with an item id and a quantity that defaults to 1,
 * broadcast under "GiftReceive".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class GiftReceiveEvent : IItemMatchable, IEvent
	{
		static GiftReceiveEvent _sharedEvent = null;

		public GiftReceiveEvent()
		{
		}

		public GiftReceiveEvent(int itemId, int quantity = 1)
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

		public static GiftReceiveEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance is created once with both values at 0.
						_sharedEvent = new GiftReceiveEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "GiftReceive";
		}
	}
}
