/*
 * Fills the mandatory notice dialog from its message: texts, images and which of the main and exit
 * buttons are visible. MandatoryNoticeViewController.ShowView passes in the controller and
 * message, and the main button forwards to PerformNoticeAction.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.DisplayNotice.UI
{
    public class MandatoryNoticeViewConfig
    {
        public MandatoryNoticeViewController  controller;
        public MandatoryNoticeMessage         message;
    }

    public class MandatoryNoticeView : MonoBehaviour, IConfigurable<MandatoryNoticeViewConfig>
    {
        [SerializeField] private FontController headerText;
        [SerializeField] private FontController bodyText;
        [SerializeField] private FontController buttonText;
        [SerializeField] private Image headerImage;
        [SerializeField] private Image backgroundImage;
        [SerializeField] private Image buttonImage;

        [SerializeField] private Button mainButton;
        [SerializeField] private Button exitButton;

        private MandatoryNoticeViewController _controller;

        public void Configure(MandatoryNoticeViewConfig config)
        {
            MandatoryNoticeMessage notice = config.message;
            _controller = config.controller;

            // Texts and images are set only when the message has a value and the serialized
            // reference exists; otherwise the prefab's content stays.
            if(!string.IsNullOrEmpty(notice.headerText) && headerText != null)
            {
                headerText.text = notice.headerText;
            }
            if(!string.IsNullOrEmpty(notice.text) && bodyText != null)
            {
                bodyText.text = notice.text;
            }
            if(!string.IsNullOrEmpty(notice.buttonText) && buttonText != null)
            {
                buttonText.text = notice.buttonText;
            }
            if(!string.IsNullOrEmpty(notice.buttonImage) && buttonImage != null )
            {
                // Every image in this view, the button image included, goes through
                // AsyncLoadSprite and not the URL loader.
                buttonImage.AsyncLoadSprite(notice.buttonImage);
            }
            if (mainButton != null)
            {
                // When hasButton is false the main button is hidden, and the exit button is hidden
                // too.
                mainButton.gameObject.SetActive(notice.hasButton);
            }
            if (exitButton != null)
            {
                // hideCloseButton overrides hasButton for the exit button only. For example,
                // hasButton true with hideCloseButton false shows both buttons, and with
                // hideCloseButton true shows only the main one.
                if (notice.hideCloseButton)
                {
                    exitButton.gameObject.SetActive(false);
                }
                else
                {
                    exitButton.gameObject.SetActive(notice.hasButton);
                }
            }
            if (!string.IsNullOrEmpty( notice.headerImage ) && headerImage != null )
            {
                headerImage.AsyncLoadSprite(notice.headerImage);
            }
            if(!string.IsNullOrEmpty(notice.backgroundImage) && backgroundImage != null)
            {
                backgroundImage.AsyncLoadSprite(notice.backgroundImage);
            }
        }

        //implemented via UI Button ButtonPressd
        public void ButtonPressed()
        {
            // Forwards to the controller, where the action decides whether the dialog closes, a
            // link opens, or the game returns to the login scene.
            _controller.PerformNoticeAction();
        }
    }
}
