/*
 * Scrolls the camera while an item is dragged near a screen edge. UpdateTouchPosition turns the
 * touch's depth inside edge bands into a movement vector. OnFixedUpdateState keeps the
 * CameraController's starting state easing every step. It passes the vector to that state's
 * MoveCameraTarget only after the touch has stayed in a band for scrollEdgeDelay seconds.
 */
using UnityEngine;

namespace Belsavel.CameraTools
{

	public class CameraStateDragItem : CameraStateBehaviour
	{
		[HideInInspector]
		private Camera _attachedCamera;
		private Vector2 _lastTouchPosition = Vector2.zero;
		private Vector3 _lastMovementVector = Vector3.zero;
		[Range(0.001f, 1f)]
		public float edgeMovementMagnitude = 0.06f;
		[Range(0.001f, 1f)]
		public float scrollEdgeRatio = 0.15f;
		[Range(0.001f, 1f)]
		public float scrollEdgeDelay = 0.3f;
		private CameraStateBehaviour _freeMotion;
		private float _scrollEdgeTime = 0f;

		private void Awake()
		{
			_attachedCamera = GetComponent<Camera>();
			CameraController cc = _attachedCamera.GetComponent<CameraController> ();
			// The starting state reported by CameraController does the actual easing, and this
			// state only feeds it target offsets.
			_freeMotion = cc.GetStartingState ();
		}

		public override CameraState GetStateID()
		{
			return CameraState.DragScroll;
		}

		public override void OnEnterState()
		{
			_scrollEdgeTime = 0f;
		}

		public override void OnExitState()
		{
		}

		public override void UpdateTouchPosition(Vector2 touchPosition)
		{
			// An unchanged touch keeps the previous vector, so a finger held still inside a band
			// keeps scrolling.
			if (touchPosition == _lastTouchPosition) {
				return;
			}
			_lastTouchPosition = touchPosition;

			// Band width comes from screen width and is used on both axes. For example, width 1000
			// and ratio 0.15 give 150 px bands. A touch at x=50 then yields a displacement of
			// (150-50)*0.06 = 6, which is scaled by Time.deltaTime.
			float scrollEdgePixels = scrollEdgeRatio * Screen.width;
			float leftEdge = scrollEdgePixels;
			float rightEdge = Screen.width - leftEdge;
			float topEdge = scrollEdgePixels;
			float bottomEdge = Screen.height - topEdge;
			
			_lastMovementVector = Vector3.zero;
			if (touchPosition.x < leftEdge) {
				float displacement = Mathf.Max(0, leftEdge - touchPosition.x) * edgeMovementMagnitude;
				_lastMovementVector += -_attachedCamera.transform.right * Time.deltaTime * displacement;
			}
			if (touchPosition.x > rightEdge) {
				float displacement = Mathf.Max(0, touchPosition.x - rightEdge) * edgeMovementMagnitude;
				_lastMovementVector += _attachedCamera.transform.right * Time.deltaTime * displacement;
			}
			if (touchPosition.y < topEdge) {
				float displacement = Mathf.Max(0, topEdge - touchPosition.y) * edgeMovementMagnitude;
				// Vertical edges move along the fixed world diagonal forward+right rather than the
				// camera's own axes.
				_lastMovementVector += (Vector3.forward + Vector3.right) * Time.deltaTime * displacement;
			}
			if (touchPosition.y > bottomEdge) {
				float displacement = Mathf.Max(0, touchPosition.y - bottomEdge) * edgeMovementMagnitude;
				_lastMovementVector += (-Vector3.forward + -Vector3.right) * Time.deltaTime * displacement;
			}
		}

		public override void OnFixedUpdateState()
		{
			// The starting state is updated even when not scrolling, so the camera still eases
			// toward its target during a drag.
			_freeMotion.OnFixedUpdateState ();
			if (_lastMovementVector == Vector3.zero) {
				// Leaving every band resets the delay, so each new edge approach waits the full
				// scrollEdgeDelay again.
				_scrollEdgeTime = 0f;
				return;
			}
			if (_scrollEdgeTime < scrollEdgeDelay) {
				_scrollEdgeTime += Time.deltaTime; 
				return;
			}
			_freeMotion.MoveCameraTarget(_lastMovementVector);
		}
	}
	
}
