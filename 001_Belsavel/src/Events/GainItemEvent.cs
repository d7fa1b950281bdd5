/*
 * Public item-matchable event for gaining items, holding an item id and a quantity, and broadcast
 * under "GainItem".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	public class GainItemEvent : IItemMatchable, IEvent
	{
		static GainItemEvent _sharedEvent = null;

		public GainItemEvent()
		{
		}

		/// <summary>
		/// The quantity defaults to 1 when not given.
		/// </summary>
		public GainItemEvent(int itemId, int quantity = 1)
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

		public static GainItemEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance has ItemId 0 and Quantity 0.
						_sharedEvent = new GainItemEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "GainItem";
		}
	}
}
