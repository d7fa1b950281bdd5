/*
 * Turns a press held for HoldDelay seconds without dragging into begin-hold and end-hold calls on
 * a listener. Pressing starts a timer coroutine; any drag or release stops it, and sends OnEndHold
 * only if the hold had already begun.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

namespace Belsavel.UI
{
    public class HoldHandler : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        private bool _isHolding;

        public float HoldDelay { private get; set; }
        public IHoldHandler Listener { private get; set; }

    #region IEventSystemHandler
        public void OnPointerDown(PointerEventData eventData)
        {
            // Cleared on each press, so a release before the delay ends sends no OnEndHold.
            _isHolding = false;
            StartCoroutine(StartHoldAfterDelay());
        }
        public void OnDrag(PointerEventData eventData)
        {
            CancelHold();
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            CancelHold();
        }
    #endregion

        private void StartHold()
        {
            _isHolding = true;
            if (Listener != null)
            {
                Listener.OnBeginHold();
            }
        }

        private void CancelHold()
        {
            StopAllCoroutines();
            if (_isHolding)
            {
                _isHolding = false;
                if (Listener != null)
                {
                    Listener.OnEndHold();
                }
            }
        }

        private IEnumerator StartHoldAfterDelay()
        {
            // With the default HoldDelay of 0, the hold begins almost at once after the press.
            yield return new WaitForSeconds(HoldDelay);
            StartHold();
        }
    }
}
