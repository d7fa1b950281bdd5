/*
 * Fills the expiring-event dialog and passes its button press to the controller. Configure must
 * run before the button is usable, since it stores the controller that OnMainButtonPressed calls.
 * The texts and the image come from the event's expiring strings and are read once, at configure
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;

namespace Belsavel.Game.UI
{
	public class AppLimitedTimeEventExpiringDialogView : MonoBehaviour, IConfigurable<AppLimitedTimeEventExpiringDialogViewController>
	{
		[SerializeField] private Image			_eventImage;
		[SerializeField] private FontController _eventHeader;
		[SerializeField] private FontController _dialogText;
		[SerializeField] private GameObject		_timerViewHolder;

		private AppLimitedTimeEventExpiringDialogViewController	_controller;

		public void Configure(AppLimitedTimeEventExpiringDialogViewController inputController)
		{
			_controller = inputController;
			SetupViews();
		}

		private void SetupViews()
		{
			// Reading LimitedTimeEvent here may trigger the controller's fallback lookup and cache
			// its result.
			_eventHeader.text = _controller.LimitedTimeEvent.EventExpiringHeaderString;
			_dialogText.text =  _controller.LimitedTimeEvent.EventExpiringString;

			_eventImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventExpiringImageFilenameString);
		}

		/// <summary>
		/// Forwards to the controller, which hides the dialog and then notifies the manager of the
		/// OK press.
		/// </summary>
		public void OnMainButtonPressed()
		{
			_controller.PressedMainButton();
		}
	}

} // namespace Belsavel.Game.UI
