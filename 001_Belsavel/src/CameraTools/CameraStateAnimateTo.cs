/*
 * Camera state that tweens the camera between two world positions with a TweenController and
 * TweenTranslationPoints. Entering the state caches the current position and resets both ends of
 * the tween to it, and leaving the state disables the controller. PlayAnimationToPosition relies
 * on those cached components.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.CameraTools
{
	public class CameraStateAnimateTo : CameraStateBehaviour
	{
		public delegate void OnAnimationComplete();

		public AnimationCurve TranslationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		/// <summary>
		/// Clamped in the Inspector to between 0.001 and 10 seconds, and used as the tween
		/// duration.
		/// </summary>
		[Range(0.001f, 10f)]
		public float AnimationDuration = 1f;

		Vector3 _cameraCachePosition;
		TweenController _cachedController;
		TweenTranslationPoints _cachedTranslations;
		OnAnimationComplete _callback;
		public Vector3 CameraCachePosition
		{
			get { return _cameraCachePosition;}
		}

		public bool HasReachedDestination
		{
			// Unity's Vector3 equality is approximate, so tiny float differences still count as
			// arrived; this is true right after entering the state.
			get {return _cachedTranslations.TargetLocalPosition == transform.position;}
		}

		public override CameraState GetStateID()
		{
			return CameraState.AnimateToPosition;
		}

		public override void OnEnterState()
		{
			_cachedController = gameObject.GetOrAddComponent<TweenController>();
			_cachedTranslations = gameObject.GetOrAddComponent<TweenTranslationPoints>();
			_cachedTranslations.StartLocalPosition = transform.position;
			_cachedTranslations.TargetLocalPosition = transform.position;
			_cameraCachePosition = transform.position;

			_cachedController.enabled = true;
		}

		public override void OnExitState()
		{
			_cachedController.enabled = false;
		}

		public override void OnFixedUpdateState()
		{
		}
        
		public void PlayAnimationToPosition(Vector3 startingPos, Vector3 targetPos)
        {
			PlayAnimationToPosition(startingPos, targetPos, null);
		}
        
		public void PlayAnimationToPosition(Vector3 startingPos, Vector3 targetPos, OnAnimationComplete callback)
		{
			// OnEnterState must have run first, or the cached components are null.
			_cachedController.DurationInSeconds = AnimationDuration;
			_cachedTranslations.TranslationCurve = TranslationCurve;
			_cachedTranslations.StartLocalPosition = startingPos;
			_cachedTranslations.TargetLocalPosition = targetPos;
			_callback = callback;

			_cachedController.PlayOneShot(
			()=>{
				// The lambda reads _callback when the tween completes, so a later call that
				// replaces the callback changes which one runs.
				if(_callback != null)
				{
					_callback();
				}
			});
        }
    }
}
