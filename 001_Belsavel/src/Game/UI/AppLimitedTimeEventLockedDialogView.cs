/*
 * Configures the locked-event dialog and relays its button to the controller. The texts and image
 * are set from the controller's event only when one is found; otherwise the dialog opens with
 * whatever content its prefab already has. Pressing the button just hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Core;

namespace Belsavel.Game.UI
{
	public class AppLimitedTimeEventLockedDialogView : MonoBehaviour, IConfigurable<AppLimitedTimeEventLockedDialogViewController>
	{
		private AppLimitedTimeEventLockedDialogViewController	_controller;

		[SerializeField] private Image 			_eventLockedImage;
		[SerializeField] private FontController _eventLockedHeader;
		[SerializeField] private FontController _dialogText;

		public void Configure(AppLimitedTimeEventLockedDialogViewController inputController)
		{
			_controller = inputController;

			// With no event, the header, text and image keep their prefab values and the dialog
			// still shows.
			if( _controller.LimitedTimeEvent != null)
			{
				_eventLockedHeader.text = _controller.LimitedTimeEvent.EventLockedHeaderString;
				_dialogText.text = _controller.LimitedTimeEvent.EventLockedDescriptionString; 
				_eventLockedImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventLockedImageFilenameString);
			}
		}

		public void OnMainButtonPressed()
		{
			// The controller only hides the dialog; no manager callback follows for the locked
			// notice.
			_controller.PressedMainButton();
		}
	}

} // namespace Belsavel.Game.UI
