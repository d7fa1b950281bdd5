/*
 * Event for entering wall edit mode that carries a read-only item id, broadcast under
 * "EnterWallEditMode".
 */
using Belsavel.Events;

namespace Belsavel.Events
{
	public class EnterWallEditModeEvent : IEvent
	{
		int _itemId;
		static EnterWallEditModeEvent _sharedEvent = null;

		/// <summary>
		/// Private, so only GetSharedEvent can create an instance without an item id; that instance
		/// reports ItemId 0.
		/// </summary>
		private EnterWallEditModeEvent()
		{
		}

		public EnterWallEditModeEvent(int itemId)
		{
			_itemId = itemId;
		}

		static object _lock = new object();

		public static EnterWallEditModeEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new EnterWallEditModeEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public int ItemId {
			get {
				return _itemId;
			}
		}

		public string GetEventIdentifier()
		{
			return "EnterWallEditMode";
		}
	}
}
