/*
 * Drives the recipe creature shown on the HUD while a priority recipe is active: a small state
 * machine whose state changes refresh a view that is loaded on demand. Present loads the prefab
 * and binds the view to the controller, BabyHasLoaded starts the intro, and each
 * AnimationDidFinish call from the view moves to the next state. The creature plays its intro,
 * idles, eats while tiles are flying to it, cheers once recipeCompleted is set, and then leaves.
 * Leaving fires the priority-recipe-completed event. The orangutan flag chooses the animation
 * frames, material, pbin file and frame helper.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// The priority recipe's creature (the gopher, or the orangutan on orangutan levels): the baby controller of
	/// the recipe that takes over the HUD while the creature is on the board. It walks in, eats the tiles
	/// flying to it, cheers when the recipe is done and walks out, which ends the priority recipe.
	/// </summary>
	public class GopherBabyController : IS8MeshDelegate
	{
		public Recipe recipe;
		public int position;
		public bool recipeCompleted;
		public bool isOrangutan;
		public GopherBabyView babyView;
		public Dictionary<string, string> animations;
		public string materialName;

		/// <summary>
		/// Number of tiles currently flying toward the creature. While it is above zero, the
		/// EatIdle state repeats instead of ending.
		/// </summary>
		int _tilesFlyingToBaby;
		public int TilesFlyingToBaby
		{
			get { return _tilesFlyingToBaby; }
			set
			{
				// The pre-eat animation starts only when the count rises while the creature idles.
				// For example, going from 0 to 1 while IdleSit starts it, but going from 2 to 1
				// does not.
				if (value > _tilesFlyingToBaby && (State == BabyController.BabyState.BabyStateIdleStand || State == BabyController.BabyState.BabyStateIdleSit))
				{
					if (babyView != null)
					{
						babyView.StartPreEating();
					}
				}
				_tilesFlyingToBaby = value;
			}
		}

		BabyController.BabyState _state;
		public BabyController.BabyState State
		{
			get { return _state; }
			set
			{
				// Setting the same state again is ignored, except for IdleStand and EatIdle. Those
				// two are re-applied and refresh the view, so their animations can loop.
				if (_state == value && _state != BabyController.BabyState.BabyStateIdleStand && _state != BabyController.BabyState.BabyStateEatIdle)
				{
					return;
				}
				_state = value;
				if (babyView != null)
				{
					babyView.Refresh();
				}
			}
		}

		public GopherBabyController(Recipe recipe_)
		{
			recipe = recipe_;
			isOrangutan = recipe.babyId == RecipeManager.ORANGUTAN_BABY_ID;
			AnimationsMessage animationsMessage = GameContextModel<AppConstantsMessage, AppConstants>.Instance.Animations;
			if (animationsMessage != null)
			{
				// The frame table can stay null if the constants hold no animations or the entry
				// is missing.
				StringToStringDictionaryMessage frames = isOrangutan ? animationsMessage.obstacle_gopher_recipe : animationsMessage.gopherObstacle;
				animations = frames != null ? frames.data : null;
			}
			materialName = isOrangutan ? "orangutan_recipe_material" : "gopher_recipe_material";
		}

		public static void Present(GameObject parent, GopherBabyController controller)
		{
			PrefabLoader.InstantiateOnObject(parent, "GopherBaby", delegate(GameObject loadedObject)
			{
				// Any view already shown is destroyed before the new one is bound, so presenting
				// twice leaves one view.
				controller.Destroy();
				controller.babyView = loadedObject.GetComponent<GopherBabyView>();
				controller.babyView.Configure(controller);
				controller.babyView.Refresh();
			});
		}

		public string PbinName()
		{
			return isOrangutan ? "orangutan_recipe.pbin" : "gopher_recipe.pbin";
		}

		public void UpdateAmount()
		{
			if (babyView != null)
			{
				babyView.UpdateAmountText();
			}
		}

		public void Destroy()
		{
			if (babyView != null)
			{
				Object.Destroy(babyView.gameObject);
				babyView = null;
			}
		}

		public void BabyHasLoaded()
		{
			if (State == BabyController.BabyState.BabyStateNone)
			{
				State = BabyController.BabyState.BabyStateIntro;
			}
		}

		public void AnimationDidFinish()
		{
			switch (State)
			{
			case BabyController.BabyState.BabyStateIntro:
				State = recipeCompleted ? BabyController.BabyState.BabyStateHappy : BabyController.BabyState.BabyStateIdleStand;
				break;
			case BabyController.BabyState.BabyStateEatStart:
				State = BabyController.BabyState.BabyStateEatIdle;
				break;
			case BabyController.BabyState.BabyStateEatIdle:
				// Keeps eating while tiles are still flying to the creature, and finishes eating
				// once none remain.
				State = TilesFlyingToBaby > 0 ? BabyController.BabyState.BabyStateEatIdle : BabyController.BabyState.BabyStateEatEnd;
				break;
			case BabyController.BabyState.BabyStateEatEnd:
				State = recipeCompleted ? BabyController.BabyState.BabyStateHappy : BabyController.BabyState.BabyStateIdleStand;
				break;
			case BabyController.BabyState.BabyStateHappy:
				State = BabyController.BabyState.BabyStateExit;
				break;
			case BabyController.BabyState.BabyStateExit:
				State = BabyController.BabyState.BabyStateExited;
				// The Exited state has no successor, so the completion event is raised once per
				// pass through Exit.
				AppGameController.TriggerOnPriorityRecipeCompleted();
				break;
			case BabyController.BabyState.BabyStateExited:
				break;
			default:
				// Re-assigning the current state only has an effect for IdleStand and EatIdle,
				// where the view is refreshed again.
				State = State;
				break;
			}
		}

		public void SetupFramesForKey(string key, out int startFrame, out int endFrame)
		{
			if (isOrangutan)
			{
				OrangutanPbinUtils.SetupRecipeFramesForKey(key, out startFrame, out endFrame);
			}
			else
			{
				GopherPbinUtils.SetupRecipeFramesForKey(key, out startFrame, out endFrame);
			}
		}

		/// <summary>
		/// Stays false until BabyHasLoaded moves the state out of None.
		/// </summary>
		public bool IsInitialized
		{
			get { return State != BabyController.BabyState.BabyStateNone; }
		}
	}
}
