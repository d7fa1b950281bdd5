/*
 * Item-matchable event for harvesting a craft, broadcast under "HarvestCraft".
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class HarvestCraftEvent : IItemMatchable, IEvent
	{
		static HarvestCraftEvent _sharedEvent = null;

		public HarvestCraftEvent()
		{
		}

		public HarvestCraftEvent(int craftId)
		{
			CraftId = craftId;
		}

		static object _lock = new object();

		public int CraftId {
			get;
			set;
		}

		/// <summary>
		/// Read-only and returns CraftId, so item matching sees the craft id.
		/// </summary>
		public int ItemId {
			get {
				return CraftId;
			}
		}

		public static HarvestCraftEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Created once with CraftId, and so ItemId, at 0.
						_sharedEvent = new HarvestCraftEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "HarvestCraft";
		}
	}
}
