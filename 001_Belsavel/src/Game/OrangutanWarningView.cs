/*
 * Plays the orangutan warning animation and sound in response to three RecipeManager events. A
 * one-off warning plays once and then its exit frames. The final warning plays its enter frames,
 * loops idle until told to end, then exits. Setup subscribes the handlers and loads the material,
 * OnDestroy unsubscribes them, and AnimationDidFinish moves each step to the next.
 */
using Belsavel.Core;
using UnityEngine;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class OrangutanWarningView : MonoBehaviour, IS8MeshDelegate
	{
		[SerializeField] private S8Mesh _warningAnimation;
		[SerializeField] private MeshRenderer _meshRenderer;


		private WarningState _warningState;
		public	enum	WarningState
		{
			WarningStateNone = 0, 
			WarningStatePlayOnce, 
			WarningStateEnter, 
			WarningStateIdle, 
			WarningStateExit
		};
		
		/// <summary>
		/// The mesh is configured only inside the material callback, with this view as its
		/// animation delegate so finished animations come back to AnimationDidFinish.
		/// </summary>
		public void Setup()
		{
			RecipeManager.OnOrangutanFinalWarningShouldStart += PlayFinalWarning;
			RecipeManager.OnOrangutanFinalWarningShouldEnd += ExitFinalWarning;
			RecipeManager.OnOrangutanWarningShouldPlay += PlayWarning;
			var tgameObject = gameObject;

			MaterialLoader.LoadMaterialOnObjectWithRenderer(tgameObject, "orangutan_material", _meshRenderer, material => {
			_warningAnimation.shareMaterial = true;
							_warningAnimation.animationDelegate = this;
							_warningAnimation.pbinPath = "orangutan/orangutan.pbin";
							_warningAnimation.SetFrameRange = true;
							_warningAnimation.material = material;
			});
			
		}

		public void OnDestroy()
		{
			RecipeManager.OnOrangutanFinalWarningShouldStart -= PlayFinalWarning;
			RecipeManager.OnOrangutanFinalWarningShouldEnd -= ExitFinalWarning;
			RecipeManager.OnOrangutanWarningShouldPlay -= PlayWarning;
		}

		public void PlayWarning()
		{
			AudioController.Instance.PlaySFXNoOverlap("sfx_orangutan_warning.wav", 10, 1f);
            PlayWarningState(WarningState.WarningStatePlayOnce);
		}

		public void PlayFinalWarning()
		{
			AudioController.Instance.PlaySFXNoOverlap("sfx_orangutan_warning.wav", 10, 1f);
			PlayWarningState(WarningState.WarningStateEnter);
		}

		/// <summary>
		/// Only an enter or idle final warning is ended; in any other state the call does nothing,
		/// so a play-once warning is not cut short.
		/// </summary>
		public void ExitFinalWarning()
		{
			if (_warningState == WarningState.WarningStateIdle || _warningState == WarningState.WarningStateEnter ) {
				PlayWarningState(WarningState.WarningStateExit);
			}
		}

		/// <summary>
		/// Stores the state before playing so AnimationDidFinish knows which animation ended. Idle
		/// is the only state set to loop, with its play count set to 0; the frame range for each
		/// state comes from OrangutanPbinUtils.
		/// </summary>
		private void PlayWarningState( WarningState state)
		{
			_warningState = state;
			int numberOfPlays = 1;
			bool looping = false;
			switch (state) {
				case WarningState.WarningStateNone:
				case WarningState.WarningStateEnter:
				case WarningState.WarningStateExit:
				case WarningState.WarningStatePlayOnce: {
					break;
				}
				case WarningState.WarningStateIdle: {
					numberOfPlays = 0;
					looping = true;
					break;
				}
			}
			OrangutanPbinUtils.SetupWarningFramesForKey(state, out _warningAnimation.startFrame, out _warningAnimation.endFrame);

			LoadAsset(numberOfPlays, looping);
		}

		private void LoadAsset(int numberOfPlays, bool looping) {
				_warningAnimation.numberOfPlays = numberOfPlays;
				_warningAnimation.loopedAnimation = looping;
				_warningAnimation.ResetAndPlay();
		}

		/// <summary>
		/// Play-once and None move on to the exit frames, and enter moves to idle; any other state
		/// starts nothing further.
		/// </summary>
		public void AnimationDidFinish() {
			switch (_warningState) {
					case WarningState.WarningStateNone:
					case WarningState.WarningStatePlayOnce: {
						PlayWarningState(WarningState.WarningStateExit);
						return;
					}
					case WarningState.WarningStateEnter: {
						PlayWarningState(WarningState.WarningStateIdle);
						return;
					}
			}
		}
	}
}
