/*
 * Forwards the dialog's close button press to the controller that configured this view, which
 * hides the dialog.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    public class CustomerServiceInfoView : MonoBehaviour, IConfigurable<CustomerServiceInfoViewConfig>
    {
        private CustomerServiceInfoViewController _controller;

        public CustomerServiceInfoView()
        {
        }

        public void Configure(CustomerServiceInfoViewConfig config)
        {
            _controller = config.controller;
        }

        public void OnClosePressed()
        {
            // _controller is set only in Configure, so a close press before configuration throws a
            // null reference.
            _controller.CloseDialog();
        }

    }
}
