using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// While this object is selected, a touch that ends outside it deselects it.
    /// </summary>
    public class DeselectionTrigger : MonoBehaviour
    {
        private void OnEnable()
        {
            TouchInput.TouchEnd += HandleTouchEnd;
        }

        private void OnDisable()
        {
            TouchInput.TouchEnd -= HandleTouchEnd;
        }

        private void HandleTouchEnd(TouchInput.TouchEventData data)
        {
            if (SelectionManager.IsInstantiated() && SelectionManager.Instance.SelectedObject == gameObject
                && !TappableObject.IsScreenPointOver(transform, data.TouchPosition))
            {
                SelectionManager.Instance.Deselect();
            }
        }
    }
}
