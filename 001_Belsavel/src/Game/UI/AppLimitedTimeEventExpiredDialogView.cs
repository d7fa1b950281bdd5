/*
 * Fills the expired-event dialog from its controller's event and forwards the button press back to
 * it. Configure stores the controller and then sets the header, the body text and an
 * asynchronously loaded image from the event's expired strings.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game.UI
{
	public class AppLimitedTimeEventExpiredDialogView : MonoBehaviour, IConfigurable<AppLimitedTimeEventExpiredDialogViewController>
	{
		[SerializeField] private Image			_eventImage;
		[SerializeField] private FontController _eventHeader;
		[SerializeField] private FontController _dialogText;

		private AppLimitedTimeEventExpiredDialogViewController	_controller;

		public void Configure(AppLimitedTimeEventExpiredDialogViewController inputController)
		{
			_controller = inputController;
			SetupViews();
		}

		private void SetupViews()
		{
			// The first read of LimitedTimeEvent may resolve the controller's fallback event;
			// later reads return the cached one.
			_eventHeader.text = _controller.LimitedTimeEvent.EventExpiredHeader;
			_dialogText.text =  _controller.LimitedTimeEvent.EventExpiredLongString;

			_eventImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventExpiredImageFilenameString);
		}

		/// <summary>
		/// Wired to the dialog's main button; the controller hides the dialog and reports the OK
		/// press.
		/// </summary>
		public void OnMainButtonPressed()
		{
			_controller.PressedMainButton();
		}
	}

} // namespace Belsavel.Game.UI
