using UnityEngine;

namespace Belsavel.CameraTools
{
	public abstract class CameraStateBehaviour : MonoBehaviour
	{
		public enum CameraState { PlaneLocomotion, AnimateToPosition, CenterPosition, DragScroll, FocusZoom, PlayAnimation };

		public CameraState StateID
		{
			get { return GetStateID ();  }
		}

		public abstract CameraState GetStateID ();
		public abstract void OnEnterState ();
		public abstract void OnExitState ();
		public abstract void OnFixedUpdateState ();

		/// <summary>
		/// Moves the camera target (before easing) by the given amount
		/// </summary>
		/// <param name="deltaMovementVector">Amount to move.</param>
		public virtual void MoveCameraTarget (Vector3 deltaMovementVector) {}

		public virtual void UpdateTouchPosition (Vector2 touchPosition) {}

		/// <summary>
		/// Zooms camera target (before easing) by the given amount
		/// </summary>
		/// <param name="deltaMagnitudeDiff">Amount to change the zoom.</param>
		/// <param name="zoomCenter">Zoom anchor point.</param>
		/// <param name="touches">Touches. Null if desktop mouse input</param>
		public virtual void ZoomCameraTarget (float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches = null) {}

		/// <summary>
		/// Notifies the camera state that all movement has been completed on the board camera
		/// </summary>
		public virtual void HandleEndMovment() {}
	}
}
