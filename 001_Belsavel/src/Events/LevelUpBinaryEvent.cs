/*
 * Event carrying a binary id and its new level.
 */
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class LevelUpBinaryEvent : IEvent
	{
		static LevelUpBinaryEvent _sharedEvent = null;

		public LevelUpBinaryEvent()
		{
		}

		public LevelUpBinaryEvent(int binaryId, int binaryLevel)
		{
			BinaryId = binaryId;
			BinaryLevel = binaryLevel;
		}

		static object _lock = new object();

		public int BinaryId {
			get;
			set;
		}

		public int BinaryLevel {
			get;
			set;
		}

		public static LevelUpBinaryEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Created once under the lock with both values at 0.
						_sharedEvent = new LevelUpBinaryEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			// Listeners and broadcasts meet on this exact string.
			return "LeveUpBinary";
		}
	}
}
