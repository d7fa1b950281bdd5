/*
 * Plays a tutorial's steps in list order. Play creates a hidden MonoBehaviour whose Update ticks
 * the current step and advances once that step reports finished. _currentStepIndex is the only
 * progress state: any index outside the list reads as a NullTutorialStep, which is how IsPlaying
 * tells running from idle. Tutorial-wide actions all start on Play and, if they are flagged to
 * revert, end when the last step finishes or Stop is called. Observers learn of each advance,
 * completion or skip through the three events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Tutorials
{
	public class Tutorial : ITutorial
	{
		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event System.Action<ITutorial, ITutorialStep> TutorialAdvancedToStep = (a, b) => { };
		public event System.Action<ITutorial> TutorialSkipped = (a) => { };
		public event System.Action<ITutorial> TutorialComplete = (a) => { };
		
		class TutorialBehaviour : MonoBehaviour
		{
			public event System.Action OnUpdateEvent = () => { };
			public event System.Action OnDestroyEvent = () => { };

			private void Update()
			{
				OnUpdateEvent();
			}

			private void OnDestroy()
			{
				OnDestroyEvent();
			}
		}

		private TutorialBehaviour _behaviour;
		/// <summary>
		/// A value of -1 means not started, and the first GoToNextStep moves it to 0.
		/// </summary>
		private int _currentStepIndex = -1;
		
		private List<ITutorialStep> _steps = new List<ITutorialStep>();
		private List<ITutorialAction> _actions = new List<ITutorialAction>();

		public Tutorial(int id)
		{
			TutorialId = id;
		}

		public ITutorialStep CurrentStep
		{
			get
			{
				if (_currentStepIndex < 0 || _currentStepIndex >= _steps.Count)
				{
					// Returns a fresh object rather than null, so calls made before the start or
					// after the end need no null check.
					return new NullTutorialStep();
				}
				else
				{
					return _steps[_currentStepIndex];
				}
			}
		}

		public int TutorialId { get; private set; }

		private void HandleBehaviourUpdate()
		{
			if (!IsPlaying())
			{
				return;
			}
			
			// A step that finishes during its own OnUpdate advances on the same frame.
			CurrentStep.OnUpdate();
			
			if (CurrentStep.IsFinished())
			{
				GoToNextStep();
			}
		}

		/// <summary>
		/// Unity calls this when HandleTutorialEnded destroys the component, at the end of that
		/// frame, so after Stop the index returns to -1 and IsPlaying turns false.
		/// </summary>
		private void HandleBehaviourDestroy()
		{
			_currentStepIndex = -1;
		}
		
		public void Play()
		{
			// _behaviour must exist before GoToNextStep, because PlayStepAfterDelay runs its
			// coroutine on it.
			GameObject gameObject = new GameObject("Tutorial_" + TutorialId);
			_behaviour = gameObject.AddComponent<TutorialBehaviour>();
			_behaviour.OnUpdateEvent += HandleBehaviourUpdate;
			TutorialBehaviour behaviour = _behaviour;
			_behaviour.OnDestroyEvent += () =>
			{
				if (ReferenceEquals(_behaviour, null) || ReferenceEquals(_behaviour, behaviour))
				{
					HandleBehaviourDestroy();
				}
			};
			
			foreach (var @action in _actions)
			{
				@action.OnActionStarted();
			}
			
			GoToNextStep();
		}

		/// <summary>
		/// Scans up to the target step and remembers the last checkpoint at or before it, then
		/// replays from that checkpoint. For example, with steps A, B (checkpoint), C, D and the id
		/// of D, checkpointIndex is 1 and the index is set to 0, so Play advances to B. If the step
		/// is missing or no checkpoint precedes it, TutorialSkipped is raised and false is returned
		/// without playing.
		/// </summary>
		public bool PlayFromStep(int stepId)
		{
			int checkpointIndex = -1;
			bool foundStep = false;
			for (int i = 0; i < _steps.Count; i++)
			{
				if (_steps[i].IsCheckpoint)
				{
					checkpointIndex = i;
				}

				if (_steps[i].StepId == stepId)
				{
					foundStep = true;
					break;
				}
			}

			if (!foundStep)
			{
				TutorialSkipped(this);
				return false;
			}
			
			if (checkpointIndex == -1)
			{
				TutorialSkipped(this);
				return false;
			}
			
			_currentStepIndex = checkpointIndex - 1; //the -1 accounts for GoToNextStep incrementing the index      
			Play();
			return true;
		}

		/// <summary>
		/// Reports a skip rather than completion.
		/// </summary>
		public void Stop()
		{
			CurrentStep.OnStepExit();
			HandleTutorialEnded();
			
			TutorialSkipped(this);
		}

		/// <summary>
		/// Raises TutorialAdvancedToStep as soon as the step is scheduled, so with a nonzero delay
		/// listeners hear of the step before it enters.
		/// </summary>
		public void GoToNextStep()
		{
			CurrentStep.OnStepExit();
			++_currentStepIndex;
			if (_currentStepIndex >= _steps.Count)
			{
				HandleTutorialEnded();
				TutorialComplete(this);
			}
			else
			{
				PlayStepAfterDelay();
				TutorialAdvancedToStep(this, CurrentStep);
			}
		}

		/// <summary>
		/// Restarts the current step in place, with no delay and no event.
		/// </summary>
		public void ReloadCurrentStep()
		{
			CurrentStep.OnStepExit();
			CurrentStep.OnStepEnter();
		}
		
		private void PlayStepAfterDelay()
		{
			_behaviour.StartCoroutine(PlayStepAfterDelayAsync());
		}
		
		/// <summary>
		/// With zero delay the step enters synchronously inside StartCoroutine, before GoToNextStep
		/// raises its event. Otherwise WaitForSeconds waits in scaled game time.
		/// </summary>
		private IEnumerator PlayStepAfterDelayAsync()
		{
			if (CurrentStep.Delay.Equals(0f))
			{
				CurrentStep.OnStepEnter();
				yield break;
			}

			yield return new WaitForSeconds(CurrentStep.Delay);
			CurrentStep.OnStepEnter();
		}

		private void HandleTutorialEnded()
		{
			// Only actions flagged RevertsOnEnded are undone; the effects of the others stay in
			// place.
			foreach (var action in _actions)
			{
				if (!action.RevertsOnEnded)
				{
					continue;
				}

				action.OnActionEnded();
			}
			
			// The guard lets Stop run on a tutorial that never played.
			if (_behaviour != null)
			{
				Object.Destroy(_behaviour.gameObject);
				_behaviour = null;
			}
		}

		public bool IsPlaying()
		{
			return (CurrentStep.GetType() != typeof(NullTutorialStep));
		}

		public void AddStep(ITutorialStep step)
		{
			_steps.Add(step);
		}

		public void AddAction(ITutorialAction action)
		{
			_actions.Add(action);
		}	
	}
}
