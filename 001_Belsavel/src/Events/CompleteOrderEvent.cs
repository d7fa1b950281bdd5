/*
 * Event for finished orders that carries OrdersComplete and is registered and broadcast under the
 * identifier "CompleteOrder".
 */
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class CompleteOrderEvent : IEvent
	{
		static CompleteOrderEvent _sharedEvent = null;

		public CompleteOrderEvent()
		{
		}

		public CompleteOrderEvent(float delta)
		{
			OrdersComplete = delta;
		}

		static object _lock = new object();

		public float OrdersComplete {
			get;
			set;
		}

		public static CompleteOrderEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Unlike the parameterless constructor, which leaves the count at 0, the
						// shared instance starts with OrdersComplete 1.
						_sharedEvent = new CompleteOrderEvent(1.0f);
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "CompleteOrder";
		}
	}
}
