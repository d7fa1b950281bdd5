/*
 * Fills a notice dialog with the header, body, button text and images taken from the message, and
 * forwards the button press to the controller. DynamicItemNoticeViewController.ShowView builds the
 * config that pairs the controller with the message and passes it to Configure.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.DisplayNotice.UI
{
    public class DynamicItemNoticeViewConfig
    {
        public DynamicItemNoticeViewController       controller;
        public DynamicItemNoticeMessage              message;
    }

    public class DynamicItemNoticeView : MonoBehaviour, IConfigurable<DynamicItemNoticeViewConfig>
    {
        [SerializeField] private FontController headerText;
        [SerializeField] private FontController bodyText;
        [SerializeField] private FontController buttonText;
        [SerializeField] private Image          headerImage;
        [SerializeField] private Image          backgroundImage;

        private DynamicItemNoticeViewController _controller;

        public void Configure( DynamicItemNoticeViewConfig config )
        {
            // Configure reads the message without a null check, so a config with a null message
            // fails here.
            DynamicItemNoticeMessage notice = config.message;
            _controller = config.controller;


            // Each field is written only when the message has a value and the serialized reference
            // is set; otherwise the prefab's content stays.
            if( !string.IsNullOrEmpty( notice.headerText ) && headerText != null )
            {
                headerText.text = notice.headerText;
            }
            if( !string.IsNullOrEmpty( notice.bodyText ) && bodyText != null )
            {
                bodyText.text = notice.bodyText; 
            }
            if( !string.IsNullOrEmpty( notice.mainActionText ) && buttonText != null )
            {
                buttonText.text = notice.mainActionText; 
            }
            if( !string.IsNullOrEmpty( notice.sideImageUrl ) && headerImage != null )
            {
                // The side image is always loaded through the URL loader. Only the background
                // checks its string first.
                headerImage.AsyncLoadSpriteFromURL(notice.sideImageUrl);
            }
            if( !string.IsNullOrEmpty( notice.backgroundImageUrl ) && backgroundImage != null )
            {
                // A string that passes CheckValidURL is fetched as a URL, and any other string
                // goes to AsyncLoadSprite instead.
                if(notice.backgroundImageUrl.CheckValidURL())
                {
                    backgroundImage.AsyncLoadSpriteFromURL(notice.backgroundImageUrl);
                }
                else
                {
                    backgroundImage.AsyncLoadSprite(notice.backgroundImageUrl);
                }
            }
        }

        //implemented via UI Button ButtonPressd
        public void ButtonPressed()
        {
            // Hands off to the controller, which opens a link, runs a quest action or hides the
            // dialog, depending on the notice's action.
            _controller.PerformNoticeAction();
        }
    }
}
