/*
 * Wires this object's Button to hide the nearest Popup on this object or its parents. The popup is
 * looked up once in Awake, and clicks do nothing if none was found.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(Button))]
    public class ClosePopupBehaviour : MonoBehaviour
    {
        private Popup _popUp;

        private void Awake()
        {
            _popUp = GetComponentInParent<Popup>();
            var button = gameObject.GetRequiredComponent<Button>();
            button.onClick.AddListener(OnButtonPressed);
        }

        public void OnButtonPressed()
        {
            if(_popUp != null)
            {
                _popUp.Hide();
            }
        }
    }
}
