/*
 * Shared by every ButtonDebouncer: a tap on one debounced button (TouchUp) tells all registered
 * buttons to ignore taps for DebounceDelay seconds. A delay of zero turns debouncing off.
 */
using System;

namespace Belsavel.UI
{
	public class DebounceManager : Singleton<DebounceManager>
	{
		public float DebounceDelay = 0.5f;

		private event Action _debounceEvent = () => { };

		public void AddDebounceEvent(Action debounceEvent)
		{
			_debounceEvent += debounceEvent;
		}

		public void RemoveDebounceEvent(Action debounceEvent)
		{
			_debounceEvent -= debounceEvent;
		}

		public void TouchUp()
		{
			_debounceEvent();
		}
	}
}
