/*
 * Fills the rate-this-game dialog from its message and forwards its two buttons to the controller.
 * RateThisGameNoticeViewController.ShowView builds the config and calls Configure, and Rate and
 * Decline are the handlers that the button events call.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;


namespace Belsavel.DisplayNotice.UI
{
    /// <summary>
    /// Pairs the controller with the message so that Configure receives both in one object.
    /// </summary>
    public class RateThisGameNoticeViewConfig
    {
        public RateThisGameNoticeViewController     controller;
        public RateThisGameNoticeMessage            message;
    }

    public class RateThisGameNoticeView : MonoBehaviour, IConfigurable<RateThisGameNoticeViewConfig> {
        [SerializeField] private FontController headerText;
        [SerializeField] private FontController bodyText;
        [SerializeField] private FontController buttonText;
        [SerializeField] private Image characterImage;
        [SerializeField] private Image backgroundImage;

        private RateThisGameNoticeViewController _controller;

        public void Configure(RateThisGameNoticeViewConfig config)
        {
            RateThisGameNoticeMessage notice = config.message;
            _controller = config.controller;

            // Each text and image is written only when the message has a value and the serialized
            // reference is set; otherwise the prefab's content stays.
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
            if(!string.IsNullOrEmpty(notice.image) && characterImage != null)
            {
                // The message's image goes into the character image, and both images load through
                // AsyncLoadSprite.
                characterImage.AsyncLoadSprite(notice.image);
            }
            if(!string.IsNullOrEmpty(notice.backgroundImage) && backgroundImage != null)
            {
                backgroundImage.AsyncLoadSprite(notice.backgroundImage);
            }

        }

        //please implement as an event that triggers the ; in the unity editor
        public void Rate()
        {
           // The controller opens the notice's url if it has one and then hides the dialog.
           _controller.RateThisGame(); 
        }

        //please implement as an event that triggers the ; in the unity editor
        public void Decline()
        {
            // The controller records the decline, shows the customer service view immediately, and
            // hides this dialog.
            _controller.Decline();
        }

    }
}
