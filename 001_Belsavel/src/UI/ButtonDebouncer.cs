/*
 * Blocks repeated taps across buttons. Every enabled debouncer registers with the shared
 * DebounceManager, and a tap on any of them calls TouchUp when DebounceDelay is above zero. When
 * the manager's event fires, this button's persistent onClick listeners are turned off at the end
 * of the frame and turned back on after DebounceDelay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.UI
{
	[RequireComponent (typeof(Button))]
	public class ButtonDebouncer : MonoBehaviour
	{
		Button _button;

		bool _bouncing = false;
		
		void Start()
		{
			_button = gameObject.GetRequiredComponent<Button>();
			_button.onClick.AddListener(Debounce);
		}

		void OnEnable()
		{
			Singleton<DebounceManager>.Instance.AddDebounceEvent(OnButtonDebounceEvent);
			
			// Deactivating the object stops its coroutines, so a re-enable in mid-bounce schedules
			// the restore again.
			if (_bouncing)
			{
				StartCoroutine(EnableListeners());
			}
		}
		
		void OnDisable()
		{
			Singleton<DebounceManager>.Instance.RemoveDebounceEvent(OnButtonDebounceEvent);
		}

		void OnButtonDebounceEvent()
		{
			StartCoroutine(DisableListeners());
			StartCoroutine(EnableListeners());
		}

		IEnumerator DisableListeners()
		{
			yield return new WaitForEndOfFrame();

			// Only persistent, Inspector-set listeners are toggled. The runtime Debounce listener
			// stays active.
			for (int buttonOnClickIndex = 0; buttonOnClickIndex < _button.onClick.GetPersistentEventCount(); buttonOnClickIndex++)
			{
				_button.onClick.SetPersistentListenerState(buttonOnClickIndex, UnityEngine.Events.UnityEventCallState.Off);
			}
			_bouncing = true;
		}

		IEnumerator EnableListeners()
		{
			yield return new WaitForSeconds(Singleton<DebounceManager>.Instance.DebounceDelay);

			for (int buttonOnClickIndex = 0; buttonOnClickIndex < _button.onClick.GetPersistentEventCount(); buttonOnClickIndex++)
			{
				// RuntimeOnly restores the listeners for play mode.
				_button.onClick.SetPersistentListenerState(buttonOnClickIndex, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
			}
			_bouncing = false;
		}

		void Debounce()
		{
			if (!_bouncing && gameObject != null && gameObject.activeInHierarchy && Singleton<DebounceManager>.Instance.DebounceDelay > 0)
			{
				Singleton<DebounceManager>.Instance.TouchUp();
			}
		}

	}
}
