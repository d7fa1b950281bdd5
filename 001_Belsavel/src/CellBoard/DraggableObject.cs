/*
 * Touch events from TouchInput drive the drag: a touch begin marks whether it landed on this
 * object, each move starts the drag on DragTarget if needed and then moves it, and the touch end
 * finishes it. Only DragTarget keeps the dragging flag and the grab offset, so BeginDrag must come
 * before Drag, which does nothing until then.
 */
using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Drags an object over the horizontal plane at its height: a touch that begins on it and
    /// moves carries it along, keeping the offset from the touch point. The dragged object gets
    /// OnDragStarted, OnDragUpdated and OnDragEnded with this component.
    /// </summary>
    public class DraggableObject : MonoBehaviour
    {
        /// <summary>
        /// Set on every touch begin and cleared on its end, so moves of touches that began
        /// elsewhere are ignored.
        /// </summary>
        private bool _touchBeganOnObject;
        private bool _dragging;
        private Vector3 _grabOffset;

        public bool IsDragging
        {
            get { return _dragging; }
        }

        /// <summary>
        /// Subclasses may hand the drag to another object, but the hit test still uses this
        /// transform.
        /// </summary>
        protected virtual DraggableObject DragTarget
        {
            get { return this; }
        }

        private void OnEnable()
        {
            TouchInput.TouchBegin += HandleTouchBegin;
            TouchInput.TouchMove += HandleTouchMove;
            TouchInput.TouchEnd += HandleTouchEnd;
        }

        private void OnDisable()
        {
            TouchInput.TouchBegin -= HandleTouchBegin;
            TouchInput.TouchMove -= HandleTouchMove;
            TouchInput.TouchEnd -= HandleTouchEnd;
        }

        private void HandleTouchBegin(TouchInput.TouchEventData data)
        {
            _touchBeganOnObject = TappableObject.IsScreenPointOver(transform, data.TouchPosition);
        }

        private void HandleTouchMove(TouchInput.TouchEventData data)
        {
            if (!_touchBeganOnObject)
            {
                return;
            }

            DraggableObject target = DragTarget;
            if (!target.IsDragging)
            {
                // Starting from the previous touch position measures the grab offset where the
                // finger was before this move.
                target.BeginDrag(data.LastTouchPosition);
            }
            target.Drag(data.TouchPosition);
        }

        private void HandleTouchEnd(TouchInput.TouchEventData data)
        {
            if (_touchBeganOnObject && DragTarget.IsDragging)
            {
                DragTarget.EndDrag();
            }
            _touchBeganOnObject = false;
        }

        public void BeginDrag(Vector2 screenPoint)
        {
            Vector3 point;
            // For example, with the object at (5,0,5) and the touch meeting the plane at (4,0,5),
            // the offset is (1,0,0), so a later point (10,0,5) puts the object at (11,0,5). A
            // missed plane gives no offset.
            _grabOffset = PointOnDragPlane(screenPoint, out point) ? transform.position - point : Vector3.zero;
            _dragging = true;
            SendMessage("OnDragStarted", this, SendMessageOptions.DontRequireReceiver);
        }

        public void Drag(Vector2 screenPoint)
        {
            Vector3 point;
            if (!_dragging || !PointOnDragPlane(screenPoint, out point))
            {
                return;
            }
            transform.position = point + _grabOffset;
            SendMessage("OnDragUpdated", this, SendMessageOptions.DontRequireReceiver);
        }

        public void EndDrag()
        {
            // This guard keeps OnDragEnded from being sent twice.
            if (!_dragging)
            {
                return;
            }
            _dragging = false;
            SendMessage("OnDragEnded", this, SendMessageOptions.DontRequireReceiver);
        }

        private bool PointOnDragPlane(Vector2 screenPoint, out Vector3 point)
        {
            point = Vector3.zero;
            Camera camera = Camera.main;
            if (camera == null)
            {
                return false;
            }

            Ray ray = camera.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(Vector3.up, transform.position);
            float distance;
            // This is false when the camera ray runs parallel to or away from the plane at the
            // object's height, and callers then leave the object where it is.
            if (!plane.Raycast(ray, out distance))
            {
                return false;
            }
            point = ray.GetPoint(distance);
            point.y = transform.position.y;
            return true;
        }
    }
}
