using UnityEngine;
using System.Collections;
using System;

namespace Belsavel.Core
{
	public class DelayedAction
	{
		private System.Action _action;
		public System.Action Action { get {return _action;} }

		private bool _wasStarted;
		public bool WasStarted { get {return _wasStarted;} }

		private float _delay;
		public float Delay { get {return _delay;} }

		public DelayedAction(System.Action action, float delay = 0.0f)
		{
			_action = action;
			_delay = delay;

			_wasStarted = false;
		}

		///<summary>Calls the action if it hasn't been started already.</summary>
		public void Process()
		{
			if (!_wasStarted) {
				_wasStarted = true;

				_action();
			}
		}

		///<summary>Calls the action after the specified delay if it hasn't been started already.</summary>
		public IEnumerator ProcessAfterDelay()
		{
			if (!_wasStarted) {
				_wasStarted = true;

				yield return new WaitForSeconds(_delay);

				_action();
			}
		}

		public override string ToString()
		{
			return string.Concat(_action.Target, ".", _action.Method.Name);
		}
	}
}
