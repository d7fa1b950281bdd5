/*
 * Fills the connection dialog with the event's header, its offline-completion text and its
 * connect-to-win image. It leaves the prefab content when no event is found and forwards the main
 * button to the controller, which hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game.UI
{
    public class AppLimitedTimeEventConnectionDialogView : MonoBehaviour,IConfigurable<AppLimitedTimeEventConnectionDialogViewController>
    {
        private AppLimitedTimeEventConnectionDialogViewController _controller;
        [SerializeField]
        private Image _eventImage;
        [SerializeField]
        private FontController _eventHeader;
        [SerializeField]
        private FontController _dialogText;

        public void Configure(AppLimitedTimeEventConnectionDialogViewController inputController)
        {
            _controller = inputController;
            // Reading the property lets the controller fall back to the active event.
            if(_controller.LimitedTimeEvent != null) {
                _eventHeader.text = _controller.LimitedTimeEvent.EventConnectionHeaderString;
                _dialogText.text = _controller.LimitedTimeEvent.EventCompletedOfflineString;
                _eventImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventConnectToGainPrizeImageFilenameString);
            }
        }

        public void OnMainButtonPressed()
        {
            _controller.PressedMainButton();
        }
    }
}
