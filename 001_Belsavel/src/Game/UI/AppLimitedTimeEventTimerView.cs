/*
 * Shows a days, hours, minutes and seconds countdown to the end of the active limited-time event.
 * Start configures it with the manager's active event, or hides the object when there is none.
 * Configure loads the background, draws once and starts a coroutine that redraws every half
 * second. Each redraw reads the remaining time by event id through AppLimitedTimeEventUtil, and
 * OnDestroy stops the coroutine.
 */
using Belsavel.Core;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
	public class AppLimitedTimeEventTimerView : MonoBehaviour, IConfigurable<SpecialWorldEvent>
	{
		
		[SerializeField] private Image			_timerBackground;
		[SerializeField] private FontController _daysLabel;
		[SerializeField] private FontController _hoursLabel;
		[SerializeField] private FontController _minutesLabel;
		[SerializeField] private FontController _secsLabel;

		/// <summary>
		/// A value of 0 or below means there is no usable event; Refresh and SetupTimer then do
		/// nothing.
		/// </summary>
		private int			   _eventId;
		private CoroutineHelper _timerCoroutineHelper;

		private void Start()
		{
			var limitedTimeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;
			if (limitedTimeEvent != null)
			{
				Configure(limitedTimeEvent);

				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}

		private void OnDestroy()
		{
			DestroyTimer();
		}

		public void Configure(SpecialWorldEvent specialEvent)
		{
			// Hides the view when the event id is not positive, so an event without an id never
			// starts a countdown.
			_eventId = specialEvent.EventId;
			if (_eventId > 0)
			{
				var filenameString = specialEvent.EventTimerBackgroundImageFilenameString;
				_timerBackground.AsyncLoadSprite(filenameString);
				Refresh();
				SetupTimer();
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		private void SetupTimer()
		{
			// The null check keeps a second Configure call from starting a second coroutine.
			if (_eventId > 0 && _timerCoroutineHelper == null)
			{
				_timerCoroutineHelper = CoroutineHelper.StartCoroutine(UpdateTimer());
			}
		}

		private void DestroyTimer()
		{
			if (_timerCoroutineHelper != null)
			{
				_timerCoroutineHelper.Stop();
				// Clearing the handle lets SetupTimer start a fresh coroutine later.
				_timerCoroutineHelper = null;
			}
		}

		IEnumerator UpdateTimer()
		{
			while (true)
			{
				// The half-second wait keeps the seconds label at most about half a second behind.
				yield return new WaitForSeconds(0.5f);
				Refresh();
			}
		}

		private void Refresh()
		{
			if (_eventId > 0)
			{
				// Remaining time below 0 after expiry is clamped to 0, so every label reads 00.
				// Example: 93784 seconds gives 01 days, 02 hours, 03 minutes and 04 seconds, and
				// 100 or more days print three digits.
				var remainingTime = Math.Max(AppLimitedTimeEventUtil.GetRemainingTimeForEvent(_eventId), 0);
				var span = TimeSpan.FromSeconds(remainingTime);
				_daysLabel.text = span.Days.ToString("00");
				_hoursLabel.text = span.Hours.ToString("00");
				_minutesLabel.text = span.Minutes.ToString("00");
				_secsLabel.text = span.Seconds.ToString("00");
			}
		}
	}

} // namespace Belsavel.Game.UI
