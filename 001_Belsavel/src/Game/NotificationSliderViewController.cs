/*
 * Shows a timed notice: Present picks the energy prefab for the energy type and the gems prefab
 * for every other type. It reuses or creates that view, shows it, and starts a coroutine that
 * hides it after the controller's duration in seconds.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// A notice that slides in at the top for a few seconds, such as "energy refilled".
	/// </summary>
	public class NotificationSliderViewController
	{
		private readonly NotificationSliderType _type;
		private readonly float _duration;

		public NotificationSliderViewController(NotificationSliderType type, float duration)
		{
			_type = type;
			_duration = duration;
		}

		public static void Present(NotificationSliderViewController controller)
		{
			string prefabName = controller._type == NotificationSliderType.NotificationSliderTypeEnergy ? "NotificationSliderEnergy" : "NotificationSliderGems";
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>(prefabName, (ReusableView view) => {
				view.Show();
				CoroutineHelper.StartCoroutine(HideAfter(view, controller._duration));
			});
		}

		private static IEnumerator HideAfter(ReusableView view, float duration)
		{
			// The duration is scaled game time, so the wait stretches while the time scale is
			// lowered.
			yield return new WaitForSeconds(duration);
			view.Hide();
		}
	}
}
