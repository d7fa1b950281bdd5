/*
 * A view presentation manager action that wraps a callback in a zero-delay DelayedAction. Its
 * priority comes from the type of the object the callback belongs to. Any two actions of the same
 * closed generic type count as equal, so ShouldPushAction refuses a second one while one is
 * queued. The action removes itself when a puzzle, level start or level completion action is about
 * to be pushed. T is used only in the type test in Equals.
 */
using System;

using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game.UI
{
	public class GatePresentViewAction<T> : IComparable<IPresentationAction>, IEquatable<IPresentationAction>, IOtherPresentationEventSubscriber, IPresentationAction
	{
		DelayedAction _delayedAction;

		public GatePresentViewAction(Action action)
		{
			// The delay is 0, so BackgroundDelay always reports 0.
			_delayedAction = new DelayedAction(action, 0);
		}

		public int Priority
		{
			// Priority follows the class of the delegate's target object, for example
			// GateDialogViewController when the action wraps its ShowView.
			get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); }
		}

		public float BackgroundDelay
		{
			get { return _delayedAction.Delay; }
		}

		public Action PresentationAction
		{
			get { return _delayedAction.Action;}
		}

		public void Process()
		{
			_delayedAction.Process();
		}

		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
		{
			// Refuses to queue when the manager already finds a matching action in either the
			// Immediate or the Background presentation.
			if (viewPresentationManager.Find(this, ViewPresentation.Immediate) != null)
			{
				return false;
			}

			if (viewPresentationManager.Find(this, ViewPresentation.Background) != null)
			{
				return false;
			}

			return true;
		}

		public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
		{
			PuzzleViewController puzzleViewController = presentationAction as PuzzleViewController;
			LevelStartViewController levelStartViewController = presentationAction as LevelStartViewController;
			LevelCompletionViewController levelCompletionViewController = presentationAction as LevelCompletionViewController;
			// A pending gate dialog gives way to gameplay screens and is dropped rather than shown
			// over them.
			if (puzzleViewController != null || levelStartViewController != null || levelCompletionViewController != null)
			{
				viewPresentationManager.Remove(this);
			}
		}

		public void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
		{
		}

		public int CompareTo(IPresentationAction other)
		{
			return Priority.CompareTo(other.Priority);
		}

		public bool Equals(IPresentationAction other)
		{
			if (ReferenceEquals(other, this)) return true;
			// Any other GatePresentViewAction<T> counts as equal whatever its callback, so
			// controllers for different source ids match each other.
			GatePresentViewAction<T> gate = other as GatePresentViewAction<T>;
			if (gate != null)
			{
				return true;
			}
			// Other action types match only when their delegate equals this one, meaning the same
			// method on the same target.
			return other.PresentationAction == PresentationAction;
		}
	}
}
