/*
 * Renders one inbox row from its controller. It starts a coroutine that fetches the sender's
 * profile image, picks a localized message for the row kind, and shows the single button that
 * matches that kind. Button taps are forwarded directly to the controller.
 */
namespace Belsavel.Puzzle
{
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.Social;
    using Belsavel.UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class PuzzleInboxRowView : MonoBehaviour, IConfigurable<PuzzleInboxRowController>, ICollectionViewElement
    {
        [SerializeField]
        private Image _image;
        [SerializeField]
        private FontController _text;
        [SerializeField]
        private Button _acceptAndSendButton;
        [SerializeField]
        private Button _acceptRequestButton;
        private PuzzleInboxRowController _controller;
        public int Index { get; set; }

        public PuzzleInboxRowView()
        {
        }

        public void Configure(PuzzleInboxRowController controller)
        {
            this._controller = controller;

            // The download runs as a coroutine on this component, so Unity stops it if the row's
            // GameObject is deactivated or destroyed.
            this.StartCoroutine(FacebookHelper.Instance.DownloadProfileImageForFbuid(this._controller.fbuid, "large", this._image, null));
            if (this._controller.isRequest)
            {
                if (this._controller.isGateHelpRequest)
                {
                    // The localized strings are format patterns, and the sender name fills their
                    // first placeholder.
                    this._text.text = string.Format(AppStrings.Instance.StringForKey("INBOX:FRIEND_NEEDS_GATE_HELP"), this._controller.senderName);
                }
                else
                {
                    this._text.text = string.Format(AppStrings.Instance.StringForKey("INBOX:FRIEND_NEEDS_HELP"), this._controller.senderName);
                }

                // Requests show only the accept button and gifts show only accept-and-send, so
                // exactly one of the two is visible after Configure.
                this._acceptRequestButton.gameObject.SetActive(true);
                this._acceptAndSendButton.gameObject.SetActive(false);
            }
            else
            {
                this._text.text = string.Format(AppStrings.Instance.StringForKey("INBOX:FRIEND_SENT_YOU_LIFE"), this._controller.senderName);

                this._acceptRequestButton.gameObject.SetActive(false);
                this._acceptAndSendButton.gameObject.SetActive(true);
            }
        }

        public void OnAcceptAndSendButtonTapped()
        {
            this._controller.AcceptAndSend();
        }

        public void OnAcceptRequestButtonTapped()
        {
            this._controller.AcceptRequest();
        }
    }
}
