/*
 * Event that carries an item id and a callback taking the created WallDecoBlock, both read-only.
 */
using System;
using Belsavel.Events;

namespace Belsavel.Events
{
	public class InstantiateWallDecoItemEvent : IEvent
	{
		int _itemId;
		Action<Belsavel.CellBoard.WallDecoBlock> _creationCallback;
		static InstantiateWallDecoItemEvent _sharedEvent = null;

		/// <summary>
		/// Private, so only the shared instance lacks an item id and callback; it has ItemId 0 and
		/// a null callback.
		/// </summary>
		private InstantiateWallDecoItemEvent()
		{
		}

		public InstantiateWallDecoItemEvent(int itemId, Action<Belsavel.CellBoard.WallDecoBlock> creationCallback)
		{
			_itemId = itemId;
			_creationCallback = creationCallback;
		}

		static object _lock = new object();

		public static InstantiateWallDecoItemEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new InstantiateWallDecoItemEvent();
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

		public Action<Belsavel.CellBoard.WallDecoBlock> CreationCallback {
			get {
				return _creationCallback;
			}
		}

		public string GetEventIdentifier()
		{
			// This string, not the class name, is the Messenger channel for this event.
			return "EnterWallDecoEditMode";
		}
	}
}
