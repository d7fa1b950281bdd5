/*
 * Receives Unity EventSystem pointer data for pointer down and pointer up, and for the begin,
 * ongoing and end phases of dragging a UI object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.Game {
    public interface IDragUIObjectListener {
      void OnPointerDown(PointerEventData eventData);
      void OnUIObjectBeginDrag(PointerEventData eventData);
      void OnUIObjectDrag(PointerEventData eventData);
      void OnUIObjectEndDrag(PointerEventData eventData);
      void OnPointerUp (PointerEventData eventData);
  } // end IDragUIObjectListener
} // end Belsavel.Game
