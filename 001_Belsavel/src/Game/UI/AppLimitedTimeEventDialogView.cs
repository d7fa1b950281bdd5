/*
 * Fills an event dialog from its controller. Configure stores the controller and immediately sets
 * the header, body text, event image and button label from the controller's LimitedTimeEvent, and
 * the button handler sends presses back to that controller.
 */
using UnityEngine.UI;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.UI
{
    public class AppLimitedTimeEventDialogView : MonoBehaviour, IConfigurable<AppLimitedTimeEventDialogViewController>
    {
        [SerializeField] Image _eventImage;
        [SerializeField] FontController _eventHeader;
        [SerializeField] FontController _dialogText;
        [SerializeField] GameObject _timerViewHolder;
        [SerializeField] FontController _buttonText;

        private AppLimitedTimeEventDialogViewController _controller;

        public void Configure(AppLimitedTimeEventDialogViewController inputController)
        {
            _controller = inputController;
            SetupViews();
        }

        private void SetupViews()
        {
            _eventHeader.text = _controller.LimitedTimeEvent.EventIntroHeaderString;
            _dialogText.text = _controller.LimitedTimeEvent.EventIntroString;
            _eventImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventRegionImageFilenameString);
            // The label reads OKAY inside a special world and PLAY_NOW outside it, chosen once
            // when the dialog is configured.
            if (ApplicationController.Instance.WorldMapController.IsInSpecialWorld())
            {
                _buttonText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:OKAY");
            }
            else
            {
                _buttonText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:PLAY_NOW");
            }
        }

        public void OnMainButtonPressed()
        {
            // Relies on Configure having run first, since _controller is set only there.
            _controller.PressedMainButton();
        }
    }
}
