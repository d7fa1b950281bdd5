/*
 * Fills the completed-event dialog from the controller's event and forwards its main button to the
 * controller. Configure sets the header and body text, loads the reward image, and shows the left
 * and right side images only when their filenames are present. The button reads Collect when the
 * event has rewards and Okay otherwise.
 */
using UnityEngine;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.UI;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game.UI
{
    public class AppLimitedTimeEventCompletedDialogView : MonoBehaviour, IConfigurable<AppLimitedTimeEventCompleteDialogViewController>
    {
        private AppLimitedTimeEventCompleteDialogViewController _controller;
        [SerializeField]
        private Image _mainImage;

        [SerializeField]
        private Image _leftImage;
        [SerializeField]
        private Image _rightImage;
        
        [SerializeField]
        private FontController _eventHeader;
        [SerializeField]
        private FontController _dialogText;
        [SerializeField]
        private FontController _buttonText;

        public void Configure(AppLimitedTimeEventCompleteDialogViewController inputController)
        {
            _controller = inputController;
            // Without an event, every field keeps its prefab content. Reading the property here
            // also makes the controller fall back to the active event and cache it for its later
            // calls.
            if(_controller.LimitedTimeEvent != null) {
                _dialogText.text = _controller.LimitedTimeEvent.EventCompleted;
                _eventHeader.text = _controller.LimitedTimeEvent.EventCompletedHeader;
                var leftImage = _controller.LimitedTimeEvent.EventCompleteLeftImageFilenameString;
                // A null filename hides the side image instead of loading one.
                if(leftImage != null) {
                    _leftImage.AsyncLoadSprite(leftImage);
                    _leftImage.gameObject.SetActive(true);
                } else {
                    _leftImage.gameObject.SetActive(false);
                }
                var rightImage = _controller.LimitedTimeEvent.EventCompleteRightImageFilenameString;
                if(rightImage != null) {
                    _rightImage.AsyncLoadSprite(rightImage);
                    _rightImage.gameObject.SetActive(true);
                } else {
                    _rightImage.gameObject.SetActive(false);
                }
                _mainImage.AsyncLoadSprite(_controller.LimitedTimeEvent.EventRewardImageFilenameString);
                // Only the label depends on HasRewards; pressing the button calls the controller's
                // reward collection in both cases.
                if(_controller.LimitedTimeEvent.HasRewards()) {
                    _buttonText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:COLLECT");
                } else {
                    _buttonText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:OKAY");
                }
            }
        }

        public void OnMainButtonPressed()
        {
            _controller.PressedMainButton();
        }
    }
}
