/*
 * Swallows back presses: while its empty handler is the newest subscriber, the manager calls it
 * instead of any older handler. It subscribes on Start and unsubscribes on destroy.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class AndroidBackNoOpBehavior : MonoBehaviour
    {
        private void Start()
        {
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += NoOp;
        }

        private void NoOp()
        {
            // do nothing
        }

        private void OnDestroy()
        {
            if (AndroidBackButtonManager.Instance != null)
            {
                AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= NoOp;
            }
        }
    }
}
