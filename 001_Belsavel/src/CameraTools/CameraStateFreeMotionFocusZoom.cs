/*
 * Pans the camera with inertia and zooms it toward a fixed ground point, with soft horizontal
 * bounds. A zoom level in 0..1 drives both the distance from the zoom target and the pitch.
 * ZoomCameraTarget places the target position on a 45-degree yawed orbit around the ground point
 * under the screen center. Each fixed step eases the transform toward the target and rebounds from
 * boundaryChecker's larger and smaller bounds. It then eases pitch toward the target rotation and
 * records or applies pan velocity. Input calls MoveCameraTarget or ZoomCameraTarget during a
 * gesture and HandleEndMovment when it ends.
 */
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
	public class CameraStateFreeMotionFocusZoom : CameraStateBehaviour
	{
		/// <summary>
		/// Caps how far one zoom call can change the 0..1 zoom level.
		/// </summary>
		private const float kMaxZoomDelta = 0.15f;
		private const float kEpsilon = 0.0001f;

		private const float kIsometricViewingAngle = 45f;
		private const float kWorldSpaceZoomCoefficient = 0.02f;

		/// <summary>
		/// After a zoom, this many MoveCameraTarget calls must pass before movement counts as
		/// panning.
		/// </summary>
		private const int kFramesBufferForZoomGlide = 5;
		private const float kFramePerSecond = 60f;

		[HideInInspector]
		private Camera attachedCamera;
		[Range (0.001f, 1f)]
		public float edgeReboundSpeed = 0.9f;
		[Range(0.001f, 1f)]
		public float zoomMultiplier = 1f;
		[Range(0.001f, 1f)]
		public float zoomMoveSpeed = 0.3f;
		[Range(0.001f, 1f)]
		public float cameraPanSpeed = 0.5f;
		[Range(0.001f, 1f)]
		public float cameraInertialVelocityDecay = 0.8f;
		[Range(20f, 55f)]
		public float angleZoomMin = 35f;
		[Range(20f, 90f)]
		public float angleZoomMax = 50f;
		[Range(0.001f, 1f)]
		public float edgeSlowdownModifier = 0.7f;
		[Range(1f, 30f)]
		public float zoomTargetMinDistance = 15f;
		[Range(5f, 60f)]
		public float zoomTargetMaxDistance = 45f;
		public CameraBoundaryChecker boundaryChecker;
		public AnimationCurve rotationTranslationCurve = AnimationCurve.EaseInOut(0f, 0f, 1f, 1f);

		private bool _cameraExternallyMoved = false;
		private bool _zoomInProgress = false;
		private Vector3 _cameraTargetPosition;
		private float _cameraTargetRotation;
		private Vector3 _correctedTargetPosition;
		private Vector3 _zoomTarget = Vector3.zero;
		
		private float _zoomLevel;

		private Vector3 _panVelocity = Vector3.zero;
		private Vector3 _lastPosition;
		private bool lastMoveWasPan = false;
		//delays decisions of zooming or panning by N frames.
		private int framesSinceLastZoom = 0;

		/// <summary>
		/// Linear in zoom level. For example, level 0.5 with the defaults 15 and 45 gives 30.
		/// </summary>
		private float CameraDistance 
		{
			get {
				return _zoomLevel * (zoomTargetMaxDistance - zoomTargetMinDistance) + zoomTargetMinDistance;
			}
		}
		/// <summary>
		/// Zoom level 0 gives angleZoomMin and level 1 gives angleZoomMax, shaped by the curve in
		/// between.
		/// </summary>
		private float CameraAngle 
		{  
			get {
				//evaluate where the camera height is on the animation curve
				float pointOnCurve = rotationTranslationCurve.Evaluate(_zoomLevel);

				//apply pointOnCurve to zoom range to get angle magnitude
				return (pointOnCurve * (angleZoomMax - angleZoomMin) + angleZoomMin);
			}
		}


		private void Awake()
		{
			attachedCamera = gameObject.GetComponent<Camera> ();
		}

		/// <summary>
		/// Derives the initial zoom level from the camera height. It builds the camera positions at
		/// zoom 1 and zoom 0 around the ground point under screen point (0,0), the bottom-left
		/// corner, and interpolates the current height between them.
		/// </summary>
		private void Start()
		{
			_cameraTargetPosition = attachedCamera.transform.position;
			Vector2 cameraRaycastPosition = new Vector2 (0, 0);
			Vector3 targetPosition = boundaryChecker.GroundPositionFromScreenPoint (cameraRaycastPosition);
			targetPosition.y = 0f;

			_zoomLevel = 1f;
			// The target rotation must be set before FindTargetCameraPosition, because that method
			// reads it.
			_cameraTargetRotation = CameraAngle;
			Vector3 maxCameraPosition = FindTargetCameraPosition (zoomTargetMaxDistance, targetPosition);

			_zoomLevel = 0f;
			_cameraTargetRotation = CameraAngle;
			Vector3 minCameraPosition = FindTargetCameraPosition (zoomTargetMinDistance, targetPosition);

			// For example, a min y of 10, a max y of 30 and a camera y of 20 give 0.5. The result
			// is not clamped here.
			_zoomLevel = (_cameraTargetPosition.y - minCameraPosition.y) / (maxCameraPosition.y - minCameraPosition.y);
			_cameraTargetRotation = CameraAngle;
		}

		public override CameraState GetStateID()
		{
			return CameraState.FocusZoom;
		}

		public override void OnEnterState()
		{
			_cameraTargetPosition = attachedCamera.transform.position;
			_cameraTargetRotation = CameraAngle;
			_cameraExternallyMoved = false;
			_zoomInProgress = false;
		}

		public override void OnExitState()
		{
		}

		public override void OnFixedUpdateState()
		{
			_lastPosition = transform.position;

			// Both bound checks are skipped while zooming. The smaller bounds only pull the camera
			// back when input is not driving it, so a finger can drag past them.
			if (boundaryChecker.IsOutOfHorizontalBoundsLarger (transform.position) && !_zoomInProgress) {
				_correctedTargetPosition = boundaryChecker.CalculateCorrectedPositionLarger(_cameraTargetPosition);
				PanAgainstCorrectedTargetPosition();
			} else if (boundaryChecker.IsOutOfHorizontalBoundsSmaller (transform.position) && !_zoomInProgress) {
				if (!_cameraExternallyMoved) {
					_correctedTargetPosition = boundaryChecker.CalculateCorrectedPositionSmaller(transform.position);
					PanAgainstCorrectedTargetPosition();
				}
				else {
					NormalPanMovement();
				}
			} else {
				NormalPanMovement();
			}

			Vector3 eulerAngles = transform.localEulerAngles;
			// The deltaTime*100 factor makes easing rate-dependent: with a 0.01 s step the
			// fraction per step equals zoomMoveSpeed.
			eulerAngles.x += (_cameraTargetRotation - eulerAngles.x) * zoomMoveSpeed * Time.deltaTime * 100;
			transform.localEulerAngles = eulerAngles;
			GlideCameraMovement ();
		}

		private void NormalPanMovement() {
			Vector3 moveAmount = _cameraTargetPosition - transform.position;
			_correctedTargetPosition = transform.position;
			// Panning closes a fixed fraction of the gap each step, while zooming uses the
			// time-scaled zoomMoveSpeed.
			if (lastMoveWasPan) {
				transform.position += moveAmount * cameraPanSpeed;
			} else {
				transform.position += moveAmount * zoomMoveSpeed * Time.deltaTime * 100;
			}
		}

		private void PanAgainstCorrectedTargetPosition() {
			Vector3 moveAmount = _correctedTargetPosition - transform.position;
			// Within about 0.01 units of the corrected point, the camera jumps essentially onto it
			// instead of easing.
			if (moveAmount.sqrMagnitude < kEpsilon) {
				transform.position = _correctedTargetPosition + moveAmount * kEpsilon;
			}
			else {
				transform.position +=  moveAmount * edgeReboundSpeed;
			}
			// Moving the target onto the corrected point stops normal easing from pulling the
			// camera out again. Clearing velocity stops the glide from pushing past the bound.
			_cameraTargetPosition = _correctedTargetPosition;
			_panVelocity = Vector3.zero;
		}

		private void GlideCameraMovement() {
			if (!_cameraExternallyMoved) {
				// After release, velocity is added to the target only if the last move was a pan.
				// It decays each step, for example by 0.8, until it falls below the threshold.
				if (_panVelocity.sqrMagnitude < kEpsilon) {
					_panVelocity = Vector3.zero;
					return;
				}
				if (lastMoveWasPan) {
					_cameraTargetPosition += _panVelocity;
				}
				_panVelocity *= cameraInertialVelocityDecay;
			}
			else {
				// While input drives the camera, velocity is the average of this step's
				// displacement and the previous velocity.
				_panVelocity = (transform.position - _lastPosition + _panVelocity) / 2f;
			}
		}

		public override void HandleEndMovment()
		{
			if (boundaryChecker.IsOutOfHorizontalBoundsSmaller (transform.position)) {
				_correctedTargetPosition = boundaryChecker.CalculateCorrectedPositionSmaller (transform.position);
				_cameraTargetPosition = _correctedTargetPosition;
			}
			_zoomInProgress = false;
			_cameraExternallyMoved = false;
		}


		public override void MoveCameraTarget(Vector3 deltaMovementVector)
		{
			_cameraTargetPosition += deltaMovementVector;
			_cameraExternallyMoved = true;
			// Counts down the post-zoom buffer. Once it reaches zero, moves count as pans, which
			// enables pan easing and glide.
			framesSinceLastZoom--;
			if (framesSinceLastZoom <= 0) {
				lastMoveWasPan = true;
			}
		}

		public override void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches = null)
		{
			float zoomDelta = CalculateZoomDelta (deltaMagnitudeDiff, touches);

			float lastZoom = _zoomLevel;
			_zoomLevel = Mathf.Clamp01(_zoomLevel + zoomDelta);
			// When the level is already clamped at 0 or 1, the method returns without touching the
			// target or the flags.
			if (Mathf.Abs (lastZoom - _zoomLevel) < kEpsilon) {
				_zoomLevel = lastZoom;
				return;
			}

			Vector3 curCameraPosition = boundaryChecker.GroundPositionFromScreenPoint(new Vector2(Screen.width / 2, Screen.height / 2));
			// The ground point is fixed at the start of a gesture and kept until HandleEndMovment
			// clears the zoom flag, so one pinch orbits a single point.
			if (!_zoomInProgress) {
				_zoomTarget = curCameraPosition;
			}

			_cameraTargetRotation = CameraAngle;
			_cameraTargetPosition = FindTargetCameraPosition(CameraDistance, _zoomTarget);
			
			// Only the zoom target is shifted, horizontally, so later zoom steps in the gesture
			// stay inside the smaller bounds.
			if (boundaryChecker.IsOutOfHorizontalBoundsSmaller(_cameraTargetPosition)) {
				_correctedTargetPosition = boundaryChecker.CalculateCorrectedPositionSmaller(_cameraTargetPosition);
				Vector3 correction = _correctedTargetPosition - _cameraTargetPosition;
				correction.y = 0f;
				_zoomTarget += correction;
			}

			_cameraExternallyMoved = true;
			_zoomInProgress = true;
			lastMoveWasPan = false;
			framesSinceLastZoom = kFramesBufferForZoomGlide;
		}

		private float CalculateZoomDelta (float screenSizePixelDiff, Touch[] touches) {
			// For mouse input, the raw delta is scaled and clamped.
			if (touches == null) {
				return Mathf.Clamp(zoomMultiplier * screenSizePixelDiff, -kMaxZoomDelta, kMaxZoomDelta);
			}
			// Touch input needs at least two touches. It compares the ground distance between the
			// fingers before and after this frame. For example, 10 units before and 12 after gives
			// -2, which at 60 fps is clamped to -0.15 and zooms in.
			Touch zero = touches [0];
			Touch one = touches [1];

			Vector2 currentPositionOne = zero.position;
			Vector2 currentPositionTwo = one.position;
			Vector2 lastPositionOne = zero.position - zero.deltaPosition;
			Vector2 lastPositionTwo = one.position - one.deltaPosition;

			Vector3 vectorCurrentPositionOne = boundaryChecker.GroundPositionFromScreenPoint (currentPositionOne);
			Vector3 vectorCurrentPositionTwo = boundaryChecker.GroundPositionFromScreenPoint (currentPositionTwo);
			Vector3 vectorLastPositionOne = boundaryChecker.GroundPositionFromScreenPoint (lastPositionOne);
			Vector3 vectorLastPositionTwo = boundaryChecker.GroundPositionFromScreenPoint (lastPositionTwo);

			float screenCenterDiff = (vectorLastPositionOne - vectorLastPositionTwo).magnitude;
			float screenSizeDiff = (vectorCurrentPositionOne - vectorCurrentPositionTwo).magnitude;
			
			float diff = screenCenterDiff - screenSizeDiff;
			
			return Mathf.Clamp(zoomMultiplier * diff * Time.deltaTime * kFramePerSecond, -kMaxZoomDelta, kMaxZoomDelta);
		}

		/// <summary>
		/// Tilts (0,0,d) upward by the target pitch about X, yaws it 45 degrees about Y, then
		/// offsets it from the zoom target. The camera therefore sits d units from that point.
		/// </summary>
		private Vector3 FindTargetCameraPosition(float d, Vector3 zoomTarget) {
			Vector3 directionFromZoomTargetToCamera = Quaternion.AngleAxis (-_cameraTargetRotation, Vector3.right) * new Vector3 (0f, 0f, d);
			Vector3 rotatedDirection = Quaternion.AngleAxis (kIsometricViewingAngle, Vector3.up) * directionFromZoomTargetToCamera;
			return rotatedDirection + zoomTarget;
		}
	}

}
