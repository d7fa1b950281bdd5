/*
 * Event for installing a binary, carrying BinaryId and broadcast under "InstallBinary".
 */
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class InstallBinaryEvent : IEvent
	{
		static InstallBinaryEvent _sharedEvent = null;

		public InstallBinaryEvent()
		{
		}

		public InstallBinaryEvent(int binaryId)
		{
			BinaryId = binaryId;
		}

		static object _lock = new object();

		public int BinaryId {
			get;
			set;
		}

		public static InstallBinaryEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Created once under the lock with BinaryId 0.
						_sharedEvent = new InstallBinaryEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "InstallBinary";
		}
	}
}
