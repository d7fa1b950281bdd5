/*
 * Runs a level's tutorial as a sequence of steps held by one shared instance. Initialize loads the
 * steps and StartTutorial enters the first. Each Transition exits the current step and enters the
 * next, and OnTutorialFinish fires when the list runs out. Entering a step waits out its delay in
 * a coroutine, then builds the step's action and its components; exiting disposes of the action,
 * the dialog and the components. The input checks ask the current action, so while there is none,
 * input is blocked and no touch, move or boost is valid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Plays a level's tutorial steps (pre-game, in-game or post-game) on the puzzle board. Each step shows
	/// its components (dialog, tooltip, arrow, spotlight) and waits for its action (a swap, a boost, a closed
	/// dialog...), which moves on to the next step; after the last step the tutorial finishes. While a step
	/// runs, touches, moves and boosts are let through only when the step's action allows them.
	/// </summary>
	public class Tutorial : MonoBehaviour
	{
		/// <summary>
		/// Starts with an empty handler, so raising the event with no subscribers does not throw.
		/// </summary>
		public static event Action OnTutorialFinish = () => { };

		public TutorialMessage tutorialMessage;

		private AppPuzzleBoard _board;
		private List<TutorialStepMessage> _steps;
		/// <summary>
		/// -1 means no step has been entered yet; StartTutorial acts only then.
		/// </summary>
		private int _stepIndex = -1;
		private TutorialAction _action;
		private TutorialDialogController _dialogController;
		private List<ITutorialComponent> _components = new List<ITutorialComponent>();

		public static Tutorial Instance
		{
			get { return Singleton<Tutorial>.Instance; }
		}

		public bool InTutorial { get; private set; }

		public static void Transition()
		{
			Instance.GoToNextStep();
		}

		public static void TransitionOnBoostUsed(IBoost boost)
		{
			Instance.GoToNextStep();
		}

		public void Initialize(AppPuzzleBoard board, TutorialMessage message, List<TutorialStepMessage> steps)
		{
			// Clears any earlier tutorial's action, components and pending coroutine before the
			// new steps are taken.
			CleanUp();
			_board = board;
			tutorialMessage = message;
			_steps = steps;
			// The tutorial counts as running only with a message and at least one step.
			InTutorial = message != null && steps != null && steps.Count > 0;
		}

		public void StartTutorial()
		{
			if (InTutorial && _stepIndex < 0)
			{
				GoToNextStep();
			}
		}

		public bool ShouldCleanUpOnExitGame()
		{
			return InTutorial || _action != null;
		}

		public void CleanUp()
		{
			ExitStep();
			// Stops a pending delayed entry, so a step cannot start after cleanup.
			StopAllCoroutines();
			_stepIndex = -1;
			_steps = null;
			InTutorial = false;
		}

		public bool BlockInput()
		{
			// With no action, for example during a step's delay, all input is blocked.
			return _action == null || _action.BlockInput();
		}

		public bool ValidTouch(TileSlot slot)
		{
			return _action != null && _action.ValidTouch(slot);
		}

		public bool ValidMove(TileSlot[] tileSlotsSwapped)
		{
			return _action != null && _action.ValidMove(tileSlotsSwapped);
		}

		public bool ValidBoostSelected(BonusType bonusType)
		{
			return _action != null && _action.ValidBoostSelected(bonusType);
		}

		public bool ValidBoostSlotSelected(TileSlot slot)
		{
			return _action != null && _action.ValidBoostSlotSelected(slot);
		}

		public bool ShowingTutorialDialog()
		{
			return _dialogController != null;
		}

		/// <summary>
		/// The slot the tutorial puts a pre-game boost on, or null when it does not choose one.
		/// </summary>
		public TileSlotMessage PreGamePowerUpSlot(int itemId)
		{
			if (tutorialMessage == null || tutorialMessage.itemIds == null || !tutorialMessage.itemIds.Contains(itemId))
			{
				return null;
			}
			return tutorialMessage.preGamePowerUpSlot;
		}

		public List<TileSlotMessage> HighlightSlots()
		{
			TutorialStepMessage step = CurrentStep();
			return step == null ? null : step.slotsToHighlight;
		}

		private TutorialStepMessage CurrentStep()
		{
			// Returns null for -1 and for any index past the end; GoToNextStep relies on that to
			// detect the end.
			if (!InTutorial || _steps == null || _stepIndex < 0 || _stepIndex >= _steps.Count)
			{
				return null;
			}
			return _steps[_stepIndex];
		}

		private void GoToNextStep()
		{
			// After the tutorial finishes, further transitions do nothing, so OnTutorialFinish
			// fires once.
			if (!InTutorial)
			{
				return;
			}
			ExitStep();
			// With 3 steps the index goes 0, 1, 2. The fourth call reaches 3, which CurrentStep
			// turns into null, and the tutorial finishes.
			_stepIndex++;
			TutorialStepMessage step = CurrentStep();
			if (step == null)
			{
				InTutorial = false;
				OnTutorialFinish();
				return;
			}
			StartCoroutine(EnterStepAfterDelay(step));
		}

		private IEnumerator EnterStepAfterDelay(TutorialStepMessage step)
		{
			if (step.stepDelay > 0)
			{
				yield return new WaitForSeconds(step.stepDelay);
			}

			// The action is made only after the delay, so input stays blocked while the step
			// waits.
			_action = MakeAction(step.action);
			if (_action != null)
			{
				_action.OnStepEnter(_board);
			}
			// Components are told TutorialActionNone when the step has no known action.
			SetupComponents(step.components, _action == null ? TutorialActionType.TutorialActionNone : _action.ActionType());
		}

		private void ExitStep()
		{
			if (_action != null)
			{
				_action.OnStepExit(_board);
				_action = null;
			}
			if (_dialogController != null)
			{
				_dialogController.HideDialogForCleanup();
				_dialogController = null;
			}
			for (int i = 0; i < _components.Count; i++)
			{
				_components[i].CleanUp();
			}
			_components.Clear();
		}

		private static TutorialAction MakeAction(TutorialActionMessage message)
		{
			if (message == null)
			{
				return null;
			}
			TutorialAction action;
			switch (message.GetActionType())
			{
			case TutorialActionType.TutorialActionTypeSwapTiles:
				action = new TutorialActionSwap();
				break;
			case TutorialActionType.TutorialActionTypeShowTooltip:
			case TutorialActionType.TutorialActionTypeShowDialog:
				action = new TutorialActionDialog();
				break;
			case TutorialActionType.TutorialActionTypeSelectPowerUp:
				action = new TutorialActionSelectBoost();
				break;
			case TutorialActionType.TutorialActionTypeUseSlotPowerUp:
				action = new TutorialActionUseBoostOnSlot();
				break;
			case TutorialActionType.TutorialActionTypePlayCollectionsAnimation:
				action = new TutorialActionPlayCollectionsAnimation();
				break;
			case TutorialActionType.TutorialActionTypeAutoCloseDialog:
				action = new TutorialActionAutoCloseDialog();
				break;
			case TutorialActionType.TutorialActionTypeTapCollectionsButton:
				action = new TutorialActionTapCollectionsButton();
				break;
			// An unknown action type yields no action, and SetupWithMessage is never called for
			// it.
			default:
				return null;
			}
			action.SetupWithMessage(message.Action());
			return action;
		}

		private void SetupComponents(TutorialComponentsMessage components, TutorialActionType actionType)
		{
			if (components == null || components.types == null)
			{
				return;
			}
			foreach (TutorialComponentType type in components.types)
			{
				switch (type)
				{
				case TutorialComponentType.Dialog:
					if (components.dialog != null)
					{
						// The controller is kept, so ShowingTutorialDialog reports the dialog and
						// ExitStep can hide it.
						_dialogController = new TutorialDialogController()
						{
							text = components.dialog.text,
							headerText = components.dialog.headerText,
							dialogVideo = components.dialog.dialogVideo,
							contentType = components.dialog.contentType,
						};
						TutorialDialogController.Present(_dialogController);
					}
					break;
				case TutorialComponentType.Arrow:
					LoadComponent("TutorialArrow", components.arrow, actionType);
					break;
				case TutorialComponentType.Tooltip:
					LoadComponent("TutorialTooltip", components.tooltip, actionType);
					break;
				case TutorialComponentType.Spotlight:
					LoadComponent("TutorialSpotlight", components.spotlight, actionType);
					break;
				}
			}
		}

		private void LoadComponent(string prefabName, Core.Protobuf.ProtobufMessage message, TutorialActionType actionType)
		{
			// Captures the step index. If the load callback runs after the step has changed, the
			// loaded object is destroyed instead of joining the new step.
			int stepIndex = _stepIndex;
			PrefabLoader.InstantiateOnObject(gameObject, prefabName, delegate(GameObject loadedObject)
			{
				if (stepIndex != _stepIndex)
				{
					Destroy(loadedObject);
					return;
				}
				foreach (ITutorialComponent component in loadedObject.GetComponents<ITutorialComponent>())
				{
					component.Setup(message, loadedObject, actionType, _board);
					_components.Add(component);
				}
			});
		}
	}
}
