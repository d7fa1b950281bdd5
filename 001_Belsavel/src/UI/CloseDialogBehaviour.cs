/*
 * Wires this object's Button to hide the nearest Dialog on this object or its parents. The dialog
 * is looked up once in Awake, and clicks do nothing if none was found.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
    [RequireComponent(typeof(Button))]
    public class CloseDialogBehaviour : MonoBehaviour
    {
        private Dialog _dialog;

        private void Awake()
        {
            _dialog = GetComponentInParent<Dialog>();
            var button = gameObject.GetRequiredComponent<Button>();
            button.onClick.AddListener(OnButtonPressed);
        }

        public void OnButtonPressed()
        {
            if(_dialog != null)
            {
                _dialog.Hide();
            }
        }
    }
}
