/*
 * Pans the camera with a one-shot tween until a chosen board point sits at the viewport center,
 * then switches the camera back to a given state. OnEnterState gets or adds the TweenController
 * and TweenTranslationPoints components and pins their start and target to the current position.
 * CenterBoardPosition relies on those cached components, so it must be called after the state has
 * been entered. The offset is measured on the board, from the point currently under the screen
 * center to the requested point, and the whole camera is translated by that offset.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using System;

namespace Belsavel.CameraTools
{
	[RequireComponent(typeof(Camera))]
	public class CameraStateCenter : CameraStateBehaviour
	{
		private Camera _attachedCamera;
		private CameraState _previousCameraState;
		private TweenController _cachedController;
		private TweenTranslationPoints _cachedTranslations;

		[SerializeField] private CameraInputHandler _cameraInputHandler;
		[SerializeField] private AnimationCurve _translationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		[SerializeField][Range(0.001f, 10f)] private float _animationDuration = 0.3f;
		
		private void Start()
		{
			_attachedCamera = gameObject.GetComponent<Camera> ();
			if (_cameraInputHandler == null) {
				return;
			}
		}

		public override CameraState GetStateID()
		{
			return CameraState.CenterPosition;
		}

		public override void OnEnterState()
		{
			// These cached components are what CenterBoardPosition configures and plays, and
			// OnExitState disables the controller again.
			_cachedController = this.GetOrAddComponent<TweenController>();
			_cachedTranslations = this.GetOrAddComponent<TweenTranslationPoints>();
			_cachedTranslations.StartLocalPosition = transform.position;
			_cachedTranslations.TargetLocalPosition = transform.position;
			_cachedController.enabled = true;
		}

		public override void OnExitState()
		{
			_cachedController.enabled = false;
		}

		public override void OnFixedUpdateState()
		{
		}

		public void CenterBoardPosition(Vector3 targetPositionOnBoard, CameraState previousState, Action OnAnimationComplete = null) 
		{
			// Viewport point (0.5, 0.5) is the screen center, so the raycast hit is the board
			// point currently shown in the middle of the view.
			Ray intermediaryRay = _attachedCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
			Vector3 intermediaryPosition;
			 _cameraInputHandler.Raycast(intermediaryRay, out intermediaryPosition);
			Vector3 differenceFromCenter = targetPositionOnBoard - intermediaryPosition;
			// A pure translation moves the centered point by the same offset. For example, with a
			// center hit at (2,0,3) and a target of (5,0,3), the camera moves by (3,0,0) while
			// keeping its height and rotation.
			Vector3 finalPosition = transform.position + differenceFromCenter; 
			
			_cachedController.DurationInSeconds = _animationDuration;
			_cachedTranslations.TranslationCurve = _translationCurve;
			_cachedTranslations.StartLocalPosition = transform.position;
			_cachedTranslations.TargetLocalPosition = finalPosition;
			
			// On completion, Camera.main's CameraController is switched back to previousState
			// before the optional callback runs, so the callback already sees the restored state.
			_cachedController.PlayOneShot(delegate() {
				Camera.main.GetComponent<CameraController>().ChangeState(previousState);
				if(OnAnimationComplete != null) 
				{
					OnAnimationComplete();
				}
			});
		}

	}
}
