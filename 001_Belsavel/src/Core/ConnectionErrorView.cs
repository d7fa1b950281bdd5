/*
 * Shows the error text and passes the retry button press on to subscribers such as
 * ConnectionErrorPresenter.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Belsavel.Core
{
    public class ConnectionErrorView : MonoBehaviour
    {
        /// <summary>
        /// The empty default delegate lets HandleRetryButtonPressed raise the event even when
        /// nothing is subscribed.
        /// </summary>
        public event Action RetryButtonPressed = delegate { };
        [SerializeField] Text errorMsgText;

        public void HandleRetryButtonPressed()
        {
            RetryButtonPressed();
        }

        public void UpdateErrorMessage(string message)
        {
            if (errorMsgText == null)
            {
                return;
            }
            errorMsgText.text = message;
        }
    }
}
