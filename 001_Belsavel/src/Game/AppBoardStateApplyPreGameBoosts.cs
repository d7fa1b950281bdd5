/*
 * Plays the intro for selected pre-game boosts: a box prefab appears, each boost flies from it
 * onto the board, and the state then returns to idle. OnStateEnter loads the box and makes this
 * state its mesh's animation delegate. A coroutine on that mesh adds the boost animations.
 * AnimationDidFinish marks the box done and destroys it. OnStateUpdate waits for that flag and for
 * the board animation queue to drain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppBoardStateApplyPreGameBoosts : AppBoardStateBehaviour, IS8MeshDelegate
	{
		public static readonly string stateName = "ApplyPreGameBoosts";

		private GameObject _boxAnimation;

		private bool _boxAnimationDone;

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			List<IBoost> selectedPreGameBoosts = BoostController.Instance.GetSelectedPreGameBoosts();
			if (selectedPreGameBoosts.IsEmpty())
			{
				// With no boosts selected, the box is never loaded and the state leaves at once.
				StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
				return;
			}
			PrefabLoader.InstantiateOnObject(AppBoardControllerObject.gameObject, "boost_appear", delegate(GameObject loadedObject)
			{
				S8Mesh boxMesh = loadedObject.GetComponent<S8Mesh>();
				boxMesh.animationDelegate = this;
				if (DeviceUtils.IsGamePortraitOrientation())
				{
					loadedObject.transform.position = new Vector3(3f, -6.6f, 0f);
				}
				else
				{
					loadedObject.transform.position = new Vector3(5f, -6.6f, 0f);
				}
				_boxAnimation = loadedObject;
				// The coroutine runs on the box's own component, so it lives only as long as the
				// box object.
				boxMesh.StartCoroutine(WaitForBoxAnimation());
			}, string.Empty);
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if (!_boxAnimationDone)
			{
				return;
			}
			AppBoardController appBoardControllerObject = AppBoardControllerObject;
			if (appBoardControllerObject.levelState.boardAnimations.Animating())
			{
				return;
			}
			appBoardControllerObject.levelState.boardAnimations.Clear();
			StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
		}

		private IEnumerator WaitForBoxAnimation()
		{
			yield return new WaitForSeconds(0.5f);
			List<IBoost> boosts = BoostController.Instance.GetSelectedPreGameBoosts();
			for (int i = 0; i < boosts.Count; i++)
			{
				IBoost boost = boosts[i];
				// Boost i starts just below and to the right of the box and targets the i-th
				// pre-game boost slot, so the slot list is read in step with the boost list.
				BoardAnimationPreGameBoost boostAnimation = BoardAnimationPreGameBoost.MakeObject(boost, _boxAnimation.transform.position + new Vector3(0.2f, -0.8f, 0f), AppBoardControllerObject.levelState.tileSlotsForPreGameBoosts[i], AppBoardControllerObject);
				AppBoardControllerObject.levelState.boardAnimations.Add(boostAnimation);
			}
		}

		public void AnimationDidFinish()
		{
			_boxAnimationDone = true;
			if (_boxAnimation != null)
			{
				UnityEngine.Object.Destroy(_boxAnimation);
			}
			_boxAnimation = null;
		}
	}
}
