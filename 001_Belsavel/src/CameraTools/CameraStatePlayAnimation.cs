/*
 * Plays the camera's Animator and reports when it finishes. Awake caches the Animator and
 * registers a callback on the adapter for the exit of the "tutorialEntryAnimation" state. That
 * callback sets IsDoneAnimating and disables the Animator. Play re-enables the Animator and clears
 * the flag, and the state hooks do nothing.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
	[RequireComponent(typeof(Camera))]
	[RequireComponent(typeof(Animator))]
	public class CameraStatePlayAnimation : CameraStateBehaviour
	{
		[HideInInspector]
		private Animator _animator;
		private bool _doneAnimating = false;
		private AnimatorStateMachineAdapter _adapter;

		public bool IsDoneAnimating {
			get {
				return _doneAnimating;
			}
		}

		private void Awake() 
		{
			if (!_animator) {
				_animator = gameObject.GetComponent<Animator>();
			}
			if (!_adapter) {
				_adapter = gameObject.GetOrAddComponent<AnimatorStateMachineAdapter>();
				// This is registered only when no adapter is cached, so the callback is added once
				// per Awake.
				_adapter.AddAnimatorStateCallback("tutorialEntryAnimation", AnimatorStateEventBitmask.StateExit, HandleAnimationComplete);
			}
		}
		
		private void Start()
		{
		}

		private void HandleAnimationComplete() {
			_doneAnimating = true;
			_animator.enabled = false;
		}

		public void Play() {
			_animator.enabled = true;
			_doneAnimating = false;
		}

		public override CameraState GetStateID()
		{
			return CameraState.PlayAnimation;
		}

		public override void OnEnterState()
		{
		}

		public override void OnExitState()
		{
		}

		public override void OnFixedUpdateState()
		{
		}
	}
}
