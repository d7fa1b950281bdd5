/*
 * Eases the camera toward a target position inside bounds set by a trigger collider. Exiting a
 * trigger records it as the bounds, and entering any trigger clears them. Inside the bounds the
 * camera closes a panFollowMultiplier fraction of the gap each fixed step. Outside them during
 * input, a distance-dependent pull draws the camera toward the corrected point. Without input, the
 * camera eases back at edgeReboundSpeed. HandleEndMovment moves the target onto the corrected
 * position of the current transform.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
	/// <summary>
	/// Used to do constraint calculations with view and physics on the camera
	/// </summary>
	/// 
	[RequireComponent(typeof(Camera))]
	public class CameraStateLocomotionPlane : CameraStateBehaviour
	{
		[HideInInspector]
		private Camera attachedCamera;
		[Range(0.001f, 1f)]
		public float panFollowMultiplier = 1f;
		[Range(0.001f, 1f)]
		public float zoomMulitplier = 1f;
		[Range(0.001f, 1f)]
		public float edgeSlowdownModifier = 0.9f;
		[Range(0.001f, 1f)]
		public float edgeReboundSpeed = 0.9f;
		
		private Vector3 _cameraTargetPosition;
		/// <summary>
		/// A non-null value means the camera is outside the bounds.
		/// </summary>
		private Collider _exitedCollider = null;
		private bool _cameraExternallyMoved = false;

		private void Start()
		{
			attachedCamera = gameObject.GetComponent<Camera> ();
			_cameraTargetPosition = attachedCamera.transform.position;
		}

		public override CameraState GetStateID()
		{
			return CameraState.PlaneLocomotion;
		}

		public override void OnEnterState()
		{
		}

		public override void OnExitState()
		{
		}

		public override void OnFixedUpdateState()
		{
			if( CameraOutOfBounds ) {
				if ( _cameraExternallyMoved ) {
					Vector3 correctedCameraPosition = MathUtils.OutOfBoundsWithFixedY(_exitedCollider.gameObject, _cameraTargetPosition);
					Vector3 moveFromActualTargetPositionToCorrectTo = _cameraTargetPosition - correctedCameraPosition;
					
					//Protect from NaN (float math is imprecise) when the value of moveFromActualTargetPositionToCorrectTo is very low!
					float correctionMultiplier = 1f - 1f / Mathf.Pow(edgeSlowdownModifier, -moveFromActualTargetPositionToCorrectTo.magnitude);
					correctionMultiplier = Mathf.Min(0.999f, correctionMultiplier); //Do not permit high division (The rebound turns zero!)
					
					// For example, with a modifier of 0.9 and an overshoot of 5, the multiplier is
					// 1 - 0.9^5, about 0.41, so 41% of the overshoot is removed. The raw target is
					// not changed, so further drags continue from it.
					Vector3 correctedTargetPosition = _cameraTargetPosition - moveFromActualTargetPositionToCorrectTo * correctionMultiplier;
					
					Vector3 difference = correctedTargetPosition - transform.position;
					
					transform.position += difference * panFollowMultiplier;
				}
				else {

					//Correct in proportion to outside distance
					Vector3 moveAmount = _cameraTargetPosition - transform.position;
					// HandleEndMovment has already moved the target onto the corrected position,
					// so this eases the camera back inside.
					transform.position +=  moveAmount * edgeReboundSpeed;
				}
				
			}
			else {
				Vector3 moveAmount = _cameraTargetPosition - transform.position;
				transform.position += moveAmount * panFollowMultiplier;
			}
		}

		public override void MoveCameraTarget(Vector3 deltaMovementVector)
		{
			_cameraTargetPosition += deltaMovementVector;
			_cameraExternallyMoved = true;
		}

		/// <summary>
		/// Moves the target along the camera's backward axis, so a positive delta pulls the camera
		/// back.
		/// </summary>
		public override void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches = null)
		{
			//Zoom on Focus
			_cameraTargetPosition -= attachedCamera.transform.forward * zoomMulitplier * deltaMagnitudeDiff;
			_cameraExternallyMoved = true;
		}

		public override void HandleEndMovment()
		{
			if( CameraOutOfBounds ) {
				_cameraTargetPosition = MathUtils.OutOfBoundsWithFixedY(_exitedCollider.gameObject, transform.position);
			}
			_cameraExternallyMoved = false;
		}

		private bool CameraOutOfBounds
		{
			get { return _exitedCollider != null; }
		}

		private void OnTriggerEnter( Collider Collider )
		{
			// Any trigger entered clears the record, whichever collider it is.
			_exitedCollider = null;
		}

		private void OnTriggerExit( Collider collider )
		{
			_exitedCollider = collider;
		}
	}
	
}
