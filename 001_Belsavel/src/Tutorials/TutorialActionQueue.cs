/*
 * Runs queued tutorial actions one at a time as a state machine that moves forward on each
 * external Update call. For each action it dequeues the next one, waits out its DelayMs on a
 * stopwatch, starts it, then waits until it reports finished loading. Actions move to a processed
 * queue, which the exit-condition check and FinishProcessing walk later. StartProcessing must
 * follow AddAction, and Update must keep being called for anything to happen.
 */
namespace Belsavel.Tutorials
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using Belsavel.Core;

	public class TutorialActionQueue
	{
		enum State
		{
			Idle,
			TransitioningToNextAction,
			WaitingForActionDelay,
			WaitingForActionFinishedLoading,
			FinishedProcessing,
		}

		private ITutorialAction _currentAction;
		/// <summary>
		/// Defaults to Idle, so Update does nothing until StartProcessing is called.
		/// </summary>
		private State _currentState;

		private Queue<ITutorialAction> _pendingActions = new Queue<ITutorialAction>();
		private Queue<ITutorialAction> _processedActions = new Queue<ITutorialAction>();

		private Stopwatch _stopWatch = new Stopwatch();

		public TutorialActionQueue()
		{
		}

		public void AddAction(ITutorialAction action)
		{
			_pendingActions.Enqueue(action);
		}

		public void StartProcessing()
		{
			// An empty queue leaves the state unchanged.
			if (_pendingActions.IsEmpty())
			{
				return;
			}

			_currentState = State.TransitioningToNextAction;
		}

		public void Update()
		{
			// FinishedProcessing has no case, so once reached the queue stays there.
			switch (_currentState)
			{
				case State.Idle:
					break;

				case State.TransitioningToNextAction:
					HandleTransitionToNextAction();
					break;

				case State.WaitingForActionDelay:
					HandleWaitingForActionDelay();
					break;

				case State.WaitingForActionFinishedLoading:
					HandleWaitingForActionFinishedLoading();
					break;
			}
		}

		/// <summary>
		/// Ends only processed actions flagged RevertsOnEnded, then forgets all of them. The
		/// current action joins the processed queue only on the transition after it, so one still
		/// delaying or loading is not ended here.
		/// </summary>
		public void FinishProcessing()
		{
			foreach (var @action in _processedActions)
			{
				if (!action.RevertsOnEnded)
				{
					continue;
				}

				action.OnActionEnded();
			}

			_processedActions.Clear();
		}

		private void HandleTransitionToNextAction()
		{
			// The action that just finished is filed on this pass, including the last one, which
			// is filed on the pass that finds nothing left pending.
			if (_currentAction != null)
			{
				_processedActions.Enqueue(_currentAction);
			}

			if (_pendingActions.IsEmpty())
			{
				_currentState = State.FinishedProcessing;
				return;
			}

			_currentAction = _pendingActions.Dequeue();
			// The stopwatch measures real time from zero, so DelayMs 500 holds the action for
			// about half a second of Update calls.
			_stopWatch.Reset();
			_stopWatch.Start();

			_currentState = State.WaitingForActionDelay;
		}

		private void HandleWaitingForActionDelay()
		{
			if (_stopWatch.ElapsedMilliseconds < _currentAction.DelayMs)
			{
				return;
			}

			_currentAction.OnActionStarted();
			_currentState = State.WaitingForActionFinishedLoading;
		}

		private void HandleWaitingForActionFinishedLoading()
		{
			// Polled on every Update, so an action that never reports finished stalls the queue.
			if (!_currentAction.IsFinishedLoading())
			{
				return;
			}

			_currentState = State.TransitioningToNextAction;
		}

		public bool HasProcessedAllActions()
		{
			// True once the last action is dequeued, even while it is still in its delay or
			// loading.
			return _pendingActions.IsEmpty();
		}

		public bool AreAllExitConditionsMet()
		{
			// Exit conditions count only after every action has started and finished loading.
			if (_currentState != State.FinishedProcessing)
			{
				return false;
			}

			foreach (var action in _processedActions)
			{
				if (!action.IsExitConditionMet())
				{
					return false;
				}
			}

			return true;
		}
	}

}
