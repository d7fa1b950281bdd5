/*
 * Debug-only UI label that feeds a Text component to the shared VisualLogger. Its public methods
 * are meant for UI events: clearing logs and pausing or resuming by unregistering and
 * re-registering the same label.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Core
{
	/// <summary>
	/// Hook this up to a button's click event to clear the logs.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class VisualLoggerLabel : MonoBehaviour
	{
		private Text _label;

		private void Awake()
		{
			// Outside debug builds only this component is removed; the GameObject and Text remain.
			if(!UnityEngine.Debug.isDebugBuild)
			{
				Destroy(this);
				return;
			}

			_label = GetComponent<Text>();

			global::Singleton<VisualLogger>.Instance.RegisterLabel(_label);
		}

		public void ClearLogs()
		{
			global::Singleton<VisualLogger>.Instance.ClearLogs();
		}

		public void PauseLogging()
		{
			global::Singleton<VisualLogger>.Instance.UnregisterLabel(_label);
		}

		public void ResumeLogging()
		{
			global::Singleton<VisualLogger>.Instance.RegisterLabel(_label);
		}
	}
}
