using System;
namespace Belsavel.UI
{
    /// <summary>
    /// Unique present view action.
    /// This action is unique in type. If you try to present a new instance of this action, and the stack already contains an instance of this type, 
    /// the new instance will be thrown out.
    /// </summary>
    public class UniquePresentViewAction<T> : IPresentationAction
    {
        #region IPresentationAction implementation

        /// <summary>
        /// Returns a <see cref="Belsavel.UI.ViewTypePriority"/> priority based on <see cref="Belsavel.UI.IPresentationAction.PresentationAction"/> Type.
        /// </summary>
        public int Priority { get { return ViewTypePriority.GetPriority(this.PresentationAction.Target.GetType()); } }

        /// <summary>
        /// Gets the background delay.
        /// </summary>
        public float BackgroundDelay { get { return _delayedAction.Delay; } }

        /// <summary>
        /// Gets the presentation action.
        /// </summary>
        public Action PresentationAction { get { return _delayedAction.Action; } }

        /// <summary>
        /// Run the Action.
        /// </summary>
        public void Process()
        {
            _delayedAction.Process();
        }

        /// <summary>
        /// Allows you to stop this action from being pushed into the stack.
        /// </summary>
        /// <returns><c>true</c>, if push action was shoulded, <c>false</c> otherwise.</returns>
        /// <param name="viewPresentationManager">View presentation manager.</param>
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
            if (viewPresentationManager.Find(this, ViewPresentation.Immediate) != null) return false;
            if (viewPresentationManager.Find(this, ViewPresentation.Background) != null) return false;
            return true;
        }

        #endregion

        #region IComparable<IPresentationAction> implementation

        /// <summary>
        /// Compares other with the same Priority in the queue, it will return 0.
        /// </summary>
        /// <returns>The to.</returns>
        /// <param name="other">Other.</param>
        public int CompareTo(IPresentationAction other)
        {
            return this.Priority.CompareTo(other.Priority);
        }

        #endregion

        #region IEquatable<IPresentationAction> implementation

        /// <summary>
        /// Equals the specified action.
        /// </summary>
        /// <param name="other">Other.</param>
        public bool Equals(IPresentationAction other)
        {
            // Exactly the same object, return true;
            if (object.ReferenceEquals(other, this)) return true;

            // Typeof T, return true.
            var otherAction = other as UniquePresentViewAction<T>;
            if (otherAction != null) return true;

            // other action from differnet type, compare action.

            return other.PresentationAction == this.PresentationAction;
        }
        #endregion

        // DelayedAction containing the real presentation action.
        private Belsavel.Core.DelayedAction _delayedAction;

        public UniquePresentViewAction(Action action)
        {
            _delayedAction = new Belsavel.Core.DelayedAction(action, 0);
        }
    }

}
