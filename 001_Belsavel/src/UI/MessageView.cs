/*
 * The view of a message dialog: writes the controller's title, message and button titles into its
 * labels and forwards the button presses to the controller. A null title hides the title label, a
 * null button title keeps the prefab's own caption, and the cancel button shows only when there is
 * a cancel title or callback.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class MessageView : MonoBehaviour, IConfigurable<MessageViewController>
    {
        [SerializeField] private FontController _titleLabel;
        [SerializeField] private FontController _messageLabel;
        [SerializeField] private FontController _okButtonLabel;
        [SerializeField] private FontController _cancelButtonLabel;
        [SerializeField] private Button _cancelButton;

        private MessageViewController _controller;

        public void Configure(MessageViewController controller)
        {
            _controller = controller;

            if (_titleLabel != null)
            {
                _titleLabel.gameObject.SetActive(controller.Title != null);
                _titleLabel.text = controller.Title;
            }
            if (_messageLabel != null)
            {
                _messageLabel.text = controller.Message;
            }
            if (_okButtonLabel != null && controller.OkButtonTitle != null)
            {
                _okButtonLabel.text = controller.OkButtonTitle;
            }
            if (_cancelButtonLabel != null && controller.CancelButtonTitle != null)
            {
                _cancelButtonLabel.text = controller.CancelButtonTitle;
            }
            if (_cancelButton != null)
            {
                _cancelButton.gameObject.SetActive(controller.CancelButtonTitle != null || controller.CancelCallback != null);
            }
        }

        public void OnOkPressed()
        {
            _controller.OkPressed();
        }

        public void OnCancelPressed()
        {
            _controller.CancelPressed();
        }
    }
}
