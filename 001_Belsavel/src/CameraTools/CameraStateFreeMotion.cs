using UnityEngine;

namespace Belsavel.CameraTools
{
	/// <remarks>
	/// Includes bouncy bounds,
	/// Zoom animations,
	/// Moving camera with horizontal boundaries
	/// </remarks>
	/// 
	[RequireComponent(typeof(Camera))]
	public class CameraStateFreeMotion : CameraStateBehaviour
	{
		private const float SNAPPING_THRESHOLD = 0.01f;
		[HideInInspector]
		private Camera attachedCamera;
		[Range(0.001f, 1f)]
		public float cameraMoveSpeed = 0.3f;
		[Range(0.001f, 1f)]
		public float edgeReboundSpeed = 0.9f;
		[Range(0.001f, 1f)]
		public float zoomMulitplier = 1f;
		[Range(20f, 50f)]
		public float angleZoomMin = 40f;
		[Range(30f, 90f)]
		public float angleZoomMax = 80f;
		public CameraBoundaryChecker boundaryChecker;
		public AnimationCurve angleTranslationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		
		private bool _cameraExternallyMoved = false;
		private Vector3 _cameraTargetPosition;
		private Vector3 _correctedTargetPosition;

		private float _zoomMin;
		private float _zoomMax;

		private void Awake()
		{
			attachedCamera = gameObject.GetComponent<Camera> ();
		}

		private void Start()
		{
			_cameraTargetPosition = attachedCamera.transform.position;
			_zoomMin = boundaryChecker.cameraMinHeight;
			_zoomMax = boundaryChecker.cameraMaxHeight;
		}

		public override CameraState GetStateID()
		{
			return CameraState.PlaneLocomotion;
		}

		public override void OnEnterState()
		{
			_cameraTargetPosition = attachedCamera.transform.position;
			_cameraExternallyMoved = false;
		}

		public override void OnExitState()
		{
		}

		public override void OnFixedUpdateState()
		{
			if (boundaryChecker.IsOutOfBounds(transform.position, out _correctedTargetPosition)) {
				//Camera has gone out of bounds. correct position now

				if ( _cameraExternallyMoved ) {
					//Camera has gone out of bounds, but this one is from a tween move, no touches.
					//Take off the excess from the target position. This way we don't get a huge bounce back effect
					//when just staying in a far away position near an edge
					boundaryChecker.IsOutOfBounds(_cameraTargetPosition, out _cameraTargetPosition);
					Vector3 moveFromActualTargetPositionToCorrectTo = _cameraTargetPosition - transform.position;
					
					_correctedTargetPosition = _cameraTargetPosition;

					transform.position += moveFromActualTargetPositionToCorrectTo * cameraMoveSpeed;
				}
				else {
					//Correct in proportion to outside distance
					Vector3 moveAmount = _correctedTargetPosition - transform.position;
					//if amount to move is too low, instantly set 
					if (moveAmount.sqrMagnitude < SNAPPING_THRESHOLD) {
						transform.position = _correctedTargetPosition;
					}
					else {
						transform.position +=  moveAmount * edgeReboundSpeed;
					}

					_cameraTargetPosition = _correctedTargetPosition;
				}
			}
			else {
				Vector3 moveAmount = _cameraTargetPosition - transform.position;
				_correctedTargetPosition = transform.position;
				
				transform.position += moveAmount * cameraMoveSpeed;
			}

			Vector3 eulerAngles = transform.localEulerAngles;
			eulerAngles.x = CameraAngle(boundaryChecker.CameraHeight);
			transform.localEulerAngles = eulerAngles;
		}

		public override void MoveCameraTarget(Vector3 deltaMovementVector)
		{
			_cameraTargetPosition += deltaMovementVector;
			_cameraExternallyMoved = true;
		}

		public override void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 pinchCenter, Touch[] touches = null)
		{
			Vector3 zoomPointOnGround = boundaryChecker.GroundPositionFromScreenPoint(pinchCenter);

			float cameraHeightBefore = boundaryChecker.CameraHeight;
			float cameraHeightAfter  = cameraHeightBefore - zoomMulitplier * deltaMagnitudeDiff;

			Vector3 eulerAngleBefore = transform.localEulerAngles;
			Vector3 positionBefore = transform.position;

			transform.position = transform.position + transform.forward * (cameraHeightAfter - cameraHeightBefore);
			transform.localEulerAngles = new Vector3(CameraAngle(cameraHeightAfter), eulerAngleBefore.y, eulerAngleBefore.z);

			Vector3 newZoomPointOnGround = boundaryChecker.GroundPositionFromScreenPoint(pinchCenter);

			Vector3 panShift = newZoomPointOnGround - zoomPointOnGround;
			if (!boundaryChecker.IsOutOfBounds(transform.position, out _cameraTargetPosition)) {
				_cameraTargetPosition = transform.position - panShift;
			}
			
			transform.position = positionBefore;
			transform.localEulerAngles = eulerAngleBefore;

			_cameraExternallyMoved = true;
		}

		public override void HandleEndMovment()
		{
			if (boundaryChecker.IsOutOfBounds(transform.position, out _correctedTargetPosition)) {
				_cameraTargetPosition = _correctedTargetPosition;
			}
				
			_cameraExternallyMoved = false;
		}

		/// <summary>
		/// Determines what angle 
		/// </summary>
		/// <param name="cameraHeight">the height of the camera</param>
		private float CameraAngle(float cameraHeight) 
		{

			//evaluate where the camera height is on the animation curve
			float pointOnCurve = angleTranslationCurve.Evaluate((cameraHeight - _zoomMin) / (_zoomMax - _zoomMin));

			//apply pointOnCurve to zoom range to get angle magnitude
			return (angleZoomMin + (angleZoomMax - angleZoomMin) * pointOnCurve);
		}
	}

}
