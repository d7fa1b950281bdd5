/*
 * Passes a finished tap on the CTA object to the ICTATap delegate that CTATappableBehaviour
 * assigns, and always reports itself as active.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class CTATapResponder : MonoBehaviour
    {
        public ICTATap OnTapDelegate;

        public void OnObjectTapEnded()
        {
            OnTapDelegate.OnCTATap();
        }

        public bool IsActive()
        {
            return true;
        }
    }
}
