/*
 * Shows a timed progress bar for a ProgressBarViewController, and lets any code hide or show every
 * live bar at once through one shared disable counter. Each instance hooks the static enable and
 * disable events in Awake and unhooks them in OnDestroy. Configure hands the controller's
 * remaining time to a CountdownLabel. Each tick of that label writes TimeLeft back to the
 * controller and sets the slider from the controller's progress, and when the countdown finishes
 * it calls Complete. Disable and enable calls nest: the events fire only on the first disable and
 * on the enable that brings the count back to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.CellBoard
{
	public class ProgressBarView : MonoBehaviour, IConfigurable<ProgressBarViewController>
	{
		private ProgressBarViewController	_controller;

		[SerializeField] private Slider	  	_progressBar = null;
		[SerializeField] private CountdownLabel _progressTimer = null;
		[SerializeField] private bool		_drawUnderOtherUI;

		public const string kProgressBarViewLayer = "ProgressBars";

		private static event System.Action OnProgressBarsDisabled =()=> {}; // called when progress bars are disabled, only once

		private static event System.Action OnProgressBarsEnabled =()=> {}; // called when progress bars are enabled, only once

		/// <summary>
		/// Counts outstanding DisableProgressBars calls; bars count as disabled while this is above
		/// zero.
		/// </summary>
		private static SceneChangeResettableInt ProgressBarDisableCount = new SceneChangeResettableInt(0);

		public static void DisableProgressBars()
		{
			if(ProgressBarDisableCount.Value == 0)
			{
				OnProgressBarsDisabled();
			}

			ProgressBarDisableCount.Value++;
		}

		public static void EnableProgressBars()
		{
			// An enable with no matching disable keeps the count at zero, and the enabled event
			// fires again.
			ProgressBarDisableCount.Value = MathUtils.Clamp( ProgressBarDisableCount.Value - 1, 0, int.MaxValue);

			if(ProgressBarDisableCount.Value == 0)
			{
				OnProgressBarsEnabled();
			}
		}

		public static bool ProgressBarDisabled()
		{
			return ProgressBarDisableCount.Value > 0;
		}

		private void Awake()
		{
			OnProgressBarsDisabled += HandleOnProgressBarsDisabled;
			OnProgressBarsEnabled += HandleOnProgressBarsEnabled;
		}

		private void OnDestroy()
		{
			OnProgressBarsDisabled -= HandleOnProgressBarsDisabled;
			OnProgressBarsEnabled -= HandleOnProgressBarsEnabled;
		}

		private void HandleOnProgressBarsEnabled()
		{
			SetActive(true);
		}

		private void HandleOnProgressBarsDisabled()
		{
			SetActive(false);
		}


		public void Configure(ProgressBarViewController controller)
		{
			_controller = controller;

			// The tick callback keeps the controller's TimeLeft in step with the label, so
			// GetProgress reads the current value.
			_progressTimer.SetupCountdown(_controller.TimeLeft,null,UpdateProgressBar,()=>
			{
				_controller.Complete();
			});

			if ( controller.Pivot.HasValue )
				GetComponent<RectTransform>().pivot = controller.Pivot.Value;

			if ( controller.Scale.HasValue )
				transform.localScale = controller.Scale.Value;

			// Being first among its siblings, the bar is drawn before them, so sibling UI covers
			// it.
			if ( _drawUnderOtherUI )
				transform.SetAsFirstSibling();

		}

		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
			// A CanvasGroup, when present, also has its interactable flag follow the active state.
			if( !gameObject.HasComponent<CanvasGroup>() )
			{
				return;
			}
			gameObject.GetComponent<CanvasGroup>().interactable = active;
		}

		public void UpdateProgressBar( long timeRemaining )
		{
			_controller.TimeLeft = timeRemaining;
			// Example: TotalTime 100 and 25 remaining give 75 elapsed, so the slider value is
			// 0.75.
			_progressBar.value = _controller.GetProgress();
		}
	}
}
