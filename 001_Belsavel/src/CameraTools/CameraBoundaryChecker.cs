/*
 * Keeps a camera's view inside a ground area by projecting along the camera's forward direction
 * onto a ground plane and testing where that ray lands against box colliders. Awake takes the
 * existing box as the inner bound and adds a second, wider box on this object as an outer bound.
 * Start then builds the plane from the inner box's transform, so the query methods rely on Start
 * having run. Each query casts a ray from a candidate camera position along the camera's forward
 * axis and converts the hit into the box's local space. It checks that point against the box's
 * center and size, and a corrected position steps back from the clamped ground point by a clamped
 * or unchanged distance.
 */
using UnityEngine;

namespace Belsavel.CameraTools
{

    [RequireComponent(typeof(BoxCollider))]
    public class CameraBoundaryChecker : MonoBehaviour {

        /// <summary>
        /// Added to both the x and z size of the larger box, so a 20×30 footprint becomes 30×40, a
        /// margin of 5 units on each side.
        /// </summary>
        private const float kGroundColliderBufferSize = 10.0f;

        public Camera attachedCamera;

        /// <summary>
        /// Both limits are compared against the distance along the camera's forward ray to the
        /// ground plane, not a vertical altitude.
        /// </summary>
        [Range(1.0f, 100)]
        public float cameraMaxHeight;
        [Range(1.0f, 100)] 
        public float cameraMinHeight;

        private BoxCollider _groundColliderSmaller;
        private BoxCollider _groundColliderLarger;
        private Plane _groundPlane;
        private Vector3 _groundPlaneNormal;

        private void Awake() {
            // Runs before AddComponent, so it finds the box that was already present (this
            // object's own required one is searched first), never the one added next.
            _groundColliderSmaller = gameObject.GetComponentInChildren<BoxCollider>();

            _groundColliderLarger = gameObject.AddComponent<BoxCollider>();
            _groundColliderLarger.center = _groundColliderSmaller.center;
            _groundColliderLarger.size = _groundColliderSmaller.size;
            // The y size is set to zero, so the larger box keeps only the widened x and z extents.
            var newSize = new Vector3(_groundColliderLarger.size.x + kGroundColliderBufferSize, 0, _groundColliderLarger.size.z + kGroundColliderBufferSize);
            _groundColliderLarger.size = newSize;

            // Forces min below max: min 50 and max 20 give max 51.
            if (cameraMinHeight >= cameraMaxHeight) {
                cameraMaxHeight = cameraMinHeight + 1.0f;
            }
        }

        private void Start() {
            // The box's up axis in world space, so a rotated ground object gives a tilted plane.
            _groundPlaneNormal = _groundColliderSmaller.transform.TransformVector(Vector3.up);
            // The plane passes through the world position of the inner box's center.
            _groundPlane = new Plane(_groundPlaneNormal, _groundColliderSmaller.transform.TransformPoint(_groundColliderSmaller.center));
        }

        #region Ground Position Methods

        /// <summary>
        /// Return a 3D position from a 2D screen position as if the screen mapped onto the ground plane.
        /// </summary>
        /// <param name="screenPoint">Screen point.</param>
        public Vector3 GroundPositionFromScreenPoint(Vector2 screenPoint) {
            Ray screenRay = attachedCamera.ScreenPointToRay(screenPoint);

            float distance;
            // Distance is how far along the screen ray the plane lies; the point at that distance
            // is the ground position under the screen point.
            _groundPlane.Raycast(screenRay, out distance);
            return screenRay.GetPoint(distance);
        }

        #endregion

        #region Height Methods

        public float CameraHeight {
            get {
                // Measured along the view direction, so a camera 10 units above the plane and
                // pitched 45° down reports about 14.1.
                Ray lookAtGround = new Ray(attachedCamera.transform.position, attachedCamera.transform.forward);
                float distance;

                _groundPlane.Raycast(lookAtGround, out distance);
                return distance;
            }
        }

        #endregion

        /// <summary>
        /// Returns if target position is out of the camera bounds, and the corrected position indicates the position 
        /// where the camera should be for the target position to re-enter the bounds.
        /// </summary>
        /// <param name="targetPosition">Target position.</param>
        /// <param name="correctedPos">Corrected position.</param>
        public bool IsOutOfBounds(Vector3 targetPosition, out Vector3 correctedPos) {
            
            // The candidate position is assumed to keep the camera's current orientation.
            Ray targetRay = new Ray(targetPosition, attachedCamera.transform.forward);
            float rayLength;
            _groundPlane.Raycast(targetRay, out rayLength);

            var targetedPosition = targetRay.GetPoint(rayLength);
            var correctedHeight = rayLength;

            bool isOutOfBounds = false;
            // The height clamp only records the corrected distance; the footprint test below still
            // runs, so both corrections can apply at once.
            if (rayLength < cameraMinHeight) {
                correctedHeight = cameraMinHeight;
                isOutOfBounds = true;
            }
            else if (rayLength > cameraMaxHeight) {
                correctedHeight = cameraMaxHeight;
                isOutOfBounds = true;
            }

            // Local space lets a Bounds built from center and size line up with a rotated or
            // scaled box.
            var targetPositionLocal = _groundColliderSmaller.transform.InverseTransformPoint(targetedPosition);
            isOutOfBounds = isOutOfBounds || !LocalBounds(_groundColliderSmaller).Contains(targetPositionLocal);

            if (isOutOfBounds) {
                // ClosestPoint leaves an inside point unchanged, so when only the height is off
                // the ground point stays and only the distance changes: a ray length of 120 with
                // max 100 moves the camera to 100 units back along the same line.
                var pointInsideBounds = LocalBounds(_groundColliderSmaller).ClosestPoint(targetPositionLocal);
                var pointInsideWorldBounds = _groundColliderSmaller.transform.TransformPoint(pointInsideBounds);
                // Stepping back along forward by the height puts the camera where its forward ray
                // reaches that ground point after exactly that distance.
                correctedPos = pointInsideWorldBounds  - attachedCamera.transform.forward * correctedHeight;
            }
            else {
                correctedPos = targetPosition;
            }

            return isOutOfBounds;
        }

        /// <summary>
        /// The larger box gives a wider tolerance than the smaller one, so callers can pick which
        /// edge triggers.
        /// </summary>
        public bool IsOutOfHorizontalBoundsLarger(Vector3 targetPosition) {
            return IsOutOfHorizontalBounds(targetPosition, _groundColliderLarger);
        }

        public bool IsOutOfHorizontalBoundsSmaller(Vector3 targetPosition) {
            return IsOutOfHorizontalBounds(targetPosition, _groundColliderSmaller);
        }
        
        /// <summary>
        /// Forgets height checks and just makes sure that the camera is looking inside of the ground.
        /// </summary>
        /// <param name="targetPosition">Target position.</param>
        private bool IsOutOfHorizontalBounds(Vector3 targetPosition, Collider groundCollider) {
            // The same projection as IsOutOfBounds, but with no height limits, against whichever
            // box is passed.
            var targetRay = new Ray(targetPosition, attachedCamera.transform.forward);
            float rayLength;
            _groundPlane.Raycast(targetRay, out rayLength);

            var targetedPosition = targetRay.GetPoint(rayLength);

            var targetPositionLocal = groundCollider.transform.InverseTransformPoint(targetedPosition);
            var isOutOfBounds = !LocalBounds(groundCollider).Contains(targetPositionLocal);

            return isOutOfBounds;
        }

        public Vector3 CalculateCorrectedPositionSmaller(Vector3 targetPosition) {
            return CalculateCorrectedPosition(targetPosition, _groundColliderSmaller);
        }

        public Vector3 CalculateCorrectedPositionLarger(Vector3 targetPosition) {
            return CalculateCorrectedPosition(targetPosition, _groundColliderLarger);
        }

        /// <summary>
        /// Like IsOutOfBounds without the height clamp: correctedHeight stays the ray length, so
        /// the camera keeps its distance to the ground and only slides sideways into the box.
        /// </summary>
        private Vector3 CalculateCorrectedPosition(Vector3 targetPosition, Collider colliderToUse) {
            Vector3 correctedPos;

            var targetRay = new Ray(targetPosition, attachedCamera.transform.forward);
            float rayLength;
            _groundPlane.Raycast(targetRay, out rayLength);

            var targetedPosition = targetRay.GetPoint(rayLength);
            var correctedHeight = rayLength;

            var targetPositionLocal = colliderToUse.transform.InverseTransformPoint(targetedPosition);
            var isOutOfBounds = !LocalBounds(colliderToUse).Contains(targetPositionLocal);

            if (isOutOfBounds) {
                var pointInsideBounds = LocalBounds(colliderToUse).ClosestPoint(targetPositionLocal);
                var pointInsideWorldBounds = colliderToUse.transform.TransformPoint(pointInsideBounds);
                correctedPos = pointInsideWorldBounds  - attachedCamera.transform.forward * correctedHeight;
            }
            else {
                correctedPos = targetPosition;
            }

            return correctedPos;
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-box collider; both boxes passed in are
        /// BoxColliders. The result is in the collider's local space.
        /// </summary>
        private static Bounds LocalBounds(Collider collider) {
            var box = (BoxCollider)collider;
            return new Bounds(box.center, box.size);
        }
    }
}
