/*
 * Lets a UI element be dragged with the pointer. On press it records its position, parent and
 * sibling slot. When a drag begins it reparents under the main view manager so it draws above
 * other UI, and re-bases its start point in that parent's space. Each drag event moves it by the
 * pointer's offset from the press point. At drag end it returns to its first parent and sibling
 * index. Since SetParent keeps world position by default, it stays where it was dropped. Each
 * event is then forwarded to the optional listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Belsavel.UI;
namespace Belsavel.Game
{
    public class DragUIObject : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerUpHandler
    {
        private Vector2 _startingLocalPosition;
        private Vector2 _startingPointerPosition;
        private int _startingSiblingIndex;
        private Transform _startingParent;

        public IDragUIObjectListener Listener { private get; set; }
    #region IEventSystemHandler
        public void OnPointerDown(PointerEventData eventData)
        {
            // The pointer is converted into the parent's local space; the drag offset is measured
            // from this point.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.transform as RectTransform, eventData.position, eventData.pressEventCamera, out _startingPointerPosition);
            _startingLocalPosition = transform.localPosition;
            // Parent and sibling index are saved here, before OnBeginDrag reparents, so OnEndDrag
            // can put the element back.
            _startingSiblingIndex = transform.GetSiblingIndex();
            _startingParent = transform.parent;
            if (Listener != null)
            {
                Listener.OnPointerDown(eventData);
            }
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            // Move the dragging object to the front not other uis.
            transform.SetParent(ViewManagerRegistry.MainViewManager.transform);
            // SetParent keeps the world position, so re-reading the local position gives the same
            // on-screen spot in the new parent's coordinates.
            _startingLocalPosition = transform.localPosition;
            // Recomputed because the parent changed; pressPosition is used so the offset includes
            // pointer movement made before the drag threshold was passed.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, eventData.pressPosition, eventData.pressEventCamera, out _startingPointerPosition);
            if (Listener != null)
            {
                Listener.OnUIObjectBeginDrag(eventData);
            }
        }
        public void OnDrag(PointerEventData eventData)
        {
            Vector2 pointerPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.transform as RectTransform, eventData.position, eventData.pressEventCamera, out pointerPosition);

            // E.g. start local (100, 50), pressed at (10, 10), pointer now at (40, 30): the new
            // local position is (130, 70).
            transform.localPosition = (Vector3)_startingLocalPosition + ((Vector3)pointerPosition - (Vector3)_startingPointerPosition);
            if (Listener != null)
            {
                Listener.OnUIObjectDrag(eventData);
            }
        }
        public void OnEndDrag(PointerEventData eventData)
        {
            // Revert to original parent.
            transform.SetParent(_startingParent);
            // Reparenting appends the element as the last child, so the saved index restores its
            // draw order among siblings.
            transform.SetSiblingIndex(_startingSiblingIndex);
            if (Listener != null)
            {
                Listener.OnUIObjectEndDrag(eventData);
            }
        }
        public void OnPointerUp(PointerEventData eventData)
        {
            if (Listener != null)
            {
                Listener.OnPointerUp(eventData);
            }
        }
    #endregion
    }
}
