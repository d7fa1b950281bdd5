/*
 * Event for coins earned, registered and broadcast under "EarnCoins", with the amount in a public
 * field.
 */
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class EarnCoinsEvent : IEvent
	{
		static EarnCoinsEvent _sharedEvent = null;
		public float CoinsEarned;

		public EarnCoinsEvent()
		{
		}

		public EarnCoinsEvent(float delta)
		{
			CoinsEarned = delta;
		}

		static object _lock = new object();

		public static EarnCoinsEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The shared instance starts with CoinsEarned 0; since the field is
						// public, a change to it is seen by every holder.
						_sharedEvent = new EarnCoinsEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "EarnCoins";
		}
	}
}
