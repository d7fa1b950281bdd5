/*
 * While this object exists, it clears the current selection through the SelectionManager whenever
 * the back-button manager picks it as the newest subscriber. It subscribes on Start and
 * unsubscribes on destroy.
 */
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.UI
{
    public class AndroidBackDeselectBehaviour : MonoBehaviour
    {
        private void Start()
        {
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
        }

        private void OnDestroy()
        {
            if (AndroidBackButtonManager.Instance != null)
            {
                AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
            }
        }

        private void OnBackButtonPressed()
        {
            SelectionManager.Instance.Deselect();
        }
    }
}
