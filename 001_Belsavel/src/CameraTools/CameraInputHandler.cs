/*
 * Turns touch events into camera commands. Awake subscribes to the TouchInput events and OnDestroy
 * unsubscribes. Drags are projected onto this object's collider so they become world-space deltas,
 * while a non-zero pinch between touches 0 and 1 becomes a zoom instead. Unvalidated moves only
 * update the touch position, and touch end finishes the movement.
 */
using Belsavel.InputHandling;
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
    [RequireComponent(typeof(Collider))]
    public class CameraInputHandler : MonoBehaviour, IScrollHandler {

        private Collider _groundCollider;
        public CameraController _cameraController;
        private float _screenResolutionMultipiler;


        private void Awake() {
            _groundCollider = gameObject.GetComponent<Collider>();
            Vector2 res = new Vector2(Screen.width, Screen.height);
            // Screen diagonal over 2000: 1920×1080 gives about 2203 / 2000 ≈ 1.10, which scales
            // pinch distances so the same gesture zooms alike across resolutions.
            _screenResolutionMultipiler = res.magnitude / 2000f;

            TouchInput.TouchMove += HandleTouchMove;
            TouchInput.TouchEnd += HandleTouchEnd;
            TouchInput.UnvalidatedTouchMove += HandleUnvalidatedTouch;
        }

        private void OnDestroy() {
            TouchInput.TouchMove -= HandleTouchMove;
            TouchInput.TouchEnd -= HandleTouchEnd;
            TouchInput.UnvalidatedTouchMove -= HandleUnvalidatedTouch;
        }

        public bool Raycast(Ray lookAtRay, out Vector3 lookAtPoint)
        {
            var hitInfo = new RaycastHit();

            // Collider.Raycast tests only this collider, ignoring every other object and layer.
            if (_groundCollider.Raycast(lookAtRay, out hitInfo, Mathf.Infinity)) {
                lookAtPoint = hitInfo.point;
                return true;
            }

            lookAtPoint = new Vector3();
            return false;
        }

        #region Scroll Handler

        public void OnScroll(PointerEventData eventData) {
        }

        #endregion

        #region Touch Handling
        public void HandleUnvalidatedTouch(TouchInput.TouchEventData eventData)
        {
            _cameraController.UpdateTouchPosition(eventData.TouchPosition);
        }

        public void HandleTouchMove(TouchInput.TouchEventData eventData)
        {
            // Computed even when the branch below zooms instead of panning.
            var deltaChange = GetProjectedMouseChange(eventData.LastTouchPosition, eventData.TouchPosition);

            float distanceChange = TouchUtils.GetPinchDistanceChange(0, 1) / _screenResolutionMultipiler;
            // Any non-zero pinch change takes priority over panning for this event.
            if (distanceChange != 0.0f)
            {
                Touch[] touches = new Touch[Input.touchCount];
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    touches[i] = Input.GetTouch(i);
                }
                _cameraController.ZoomCameraTarget(distanceChange, TouchUtils.GetPinchCenter(0, 1), touches);
            }
            else {
                _cameraController.MoveCameraTarget(deltaChange);
            }
        }
            
        public void HandleTouchEnd(TouchInput.TouchEventData eventData)
        {
            _cameraController.HandleEndMovment();
        }

        #endregion

        #region Utility
        private Vector3 GetProjectedMouseChange(Vector3 lastPosition, Vector3 currentPosition) {
            var lastMouseRay = _cameraController.ScreenPointToRay(lastPosition);
            var thisMouseRay = _cameraController.ScreenPointToRay(currentPosition);

            Vector3 lastMousePosition, thisMousePosition;
            if (Raycast(lastMouseRay, out lastMousePosition) && Raycast(thisMouseRay, out thisMousePosition)) { 
                // Last minus current gives a delta opposite to the finger's motion across the
                // ground.
                return lastMousePosition - thisMousePosition;
            }

            // If either ray misses the collider the delta is zero, and that zero is still passed
            // to MoveCameraTarget.
            return new Vector3(0, 0, 0);
        }
        #endregion

    }
}
