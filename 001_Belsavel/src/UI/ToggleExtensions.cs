using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public static class ToggleExtensions
	{
		/// <summary>
		/// Whether the toggle's change came from the player: a toggle the player presses becomes
		/// the event system's selected object, while one set from code does not.
		/// </summary>
		public static bool WasTouched(this Toggle toggle)
		{
			EventSystem eventSystem = EventSystem.current;
			return eventSystem != null && eventSystem.currentSelectedGameObject == toggle.gameObject;
		}

		/// <summary>
		/// Sets the toggle from code, to show a state: its listeners are not called, as they are for the player's change.
		/// </summary>
		public static void SetIsOn(this Toggle toggle, bool isOn)
		{
			toggle.SetIsOnWithoutNotify(isOn);
		}
	}
}
