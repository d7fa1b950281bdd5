/*
 * Makes the Android back key act as a click on this object's Button. On Start it subscribes to the
 * back-button manager's event. When called it invokes the button's onClick listeners, but only
 * while the object is active in the hierarchy. It unsubscribes on destroy if the manager still
 * exists.
 */
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(Button))]
    public class AndroidBackButton : MonoBehaviour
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
            if(gameObject.activeInHierarchy)
            {
                GetComponent<Button>().onClick.Invoke();
            }
        }
    }
}
