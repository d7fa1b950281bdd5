/*
 * Provides two tutorial steps. NullTutorialStep does nothing and reports itself finished at once,
 * with step id 0, no delay and no checkpoint. TutorialStep hands its lifecycle to a private action
 * queue: actions are added to the queue, OnStepEnter starts processing, OnUpdate advances it and
 * OnStepExit finishes it. A TutorialStep counts as finished once every exit condition in its queue
 * is met.
 */
using UnityEngine;

namespace Belsavel.Tutorials {
	public class NullTutorialStep : ITutorialStep {
		
		public int StepId
		{
			get { return 0; }
		}
		
		public float Delay
		{
			get { return 0; }
		}
		
		public bool IsCheckpoint
		{
			get { return false; }
		}
		
		public bool IsFinished() {
			return true;
		}
		
		public void OnStepEnter() {}
		public void OnUpdate() {}
		public void OnStepExit() {}

		public void AddAction(ITutorialAction action) {}
	}

	public class TutorialStep : ITutorialStep {
		public TutorialStep(int stepId, float delay = 0, bool isCheckpoint = false) {
			StepId = stepId;
			Delay = delay;
			IsCheckpoint = isCheckpoint;
		}

		public float Delay {
			get { return _delay; }
			set { _delay = value; }
		}

		public int StepId { get; private set; }

		public bool IsCheckpoint { get; private set; }

		public bool IsFinished() {
			return _actionQueue.AreAllExitConditionsMet();
		}

		public void OnStepEnter() {
			_actionQueue.StartProcessing();
		}

		public void OnUpdate() {
			_actionQueue.Update();
		}

		public void OnStepExit() {
			_actionQueue.FinishProcessing();
		}

		public void AddAction(ITutorialAction action) {
			_actionQueue.AddAction(action);
		}

		[SerializeField] private float _delay;

		private TutorialActionQueue _actionQueue = new TutorialActionQueue();
	}
}
