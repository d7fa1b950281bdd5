using System;
using UnityEngine;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Turns a touch that begins and ends on this object's colliders, without moving further than
    /// maxTapDistance pixels, into a tap. A tap sends "&lt;selection mode&gt;OnObjectTapEnded" (for
    /// example "WallEditModeOnObjectTapEnded" while the wall edit mode is pushed, plain
    /// "OnObjectTapEnded" otherwise) to the listener, or to this object when no listener is set.
    /// </summary>
    public class TappableObject : MonoBehaviour
    {
        public const string kTapEndedMessage = "OnObjectTapEnded";

        public GameObject listener;
        public float maxTapDistance = 20f;

        public event Action<TappableObject> Tapped = delegate { };

        private bool _touchBeganOnObject;
        private Vector2 _touchBeganPosition;

        private void OnEnable()
        {
            TouchInput.TouchBegin += HandleTouchBegin;
            TouchInput.TouchEnd += HandleTouchEnd;
        }

        private void OnDisable()
        {
            TouchInput.TouchBegin -= HandleTouchBegin;
            TouchInput.TouchEnd -= HandleTouchEnd;
        }

        private void HandleTouchBegin(TouchInput.TouchEventData data)
        {
            _touchBeganPosition = data.TouchPosition;
            _touchBeganOnObject = IsScreenPointOver(transform, data.TouchPosition);
        }

        private void HandleTouchEnd(TouchInput.TouchEventData data)
        {
            if (!_touchBeganOnObject)
            {
                return;
            }
            _touchBeganOnObject = false;

            if ((data.TouchPosition - _touchBeganPosition).magnitude <= maxTapDistance && IsScreenPointOver(transform, data.TouchPosition))
            {
                Tap();
            }
        }

        public void Tap()
        {
            GameObject target = listener != null ? listener : gameObject;
            target.SendMessage(SelectionManager.Instance.CurrentSelectionMode + kTapEndedMessage, this, SendMessageOptions.DontRequireReceiver);
            Tapped(this);
        }

        /// <summary>
        /// True when a ray from the main camera through the screen point first hits a collider of
        /// the object or of one of its children.
        /// </summary>
        public static bool IsScreenPointOver(Transform target, Vector2 screenPoint)
        {
            Camera camera = Camera.main;
            RaycastHit hit;
            if (camera == null || !Physics.Raycast(camera.ScreenPointToRay(screenPoint), out hit))
            {
                return false;
            }
            return hit.collider != null && hit.collider.transform.IsChildOf(target);
        }
    }
}
