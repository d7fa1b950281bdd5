using System;

namespace Belsavel.UI
{
    /// <summary>Presents and replaces a view (dismisses an existing view).</summary>
    public class ReplaceOnPresentViewAction<T> : IPresentationAction, IPresentationEventSubscriber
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
        /// <returns>The presentation action.</returns>
        public Action PresentationAction { get { return _delayedAction.Action; } }

        /// <summary>
        /// Run the Action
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
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }

        /// <summary>
        /// Raises the will push action event.
        /// </summary>
        /// <param name="viewPresentationManager">View presentation manager.</param>
        public void OnWillPushAction(IViewPresentationManager viewPresentationManager)
        {
            // if this action exist, close it.
            var existingAction = viewPresentationManager.Find(this, ViewPresentation.Immediate) as ReplaceOnPresentViewAction<T>;
            if (existingAction != null && existingAction._dismissAction != null)
                existingAction._dismissAction();
        }

        /// <summary>
        /// Raises the did remove action event.
        /// </summary>
        /// <param name="viewPresentationManager">View presentation manager.</param>
        public void OnDidRemoveAction(IViewPresentationManager viewPresentationManager) { }

        #endregion

        #region IComparable<IPresentationAction> implementation

        public int CompareTo(IPresentationAction other)
        {
            return Priority.CompareTo(other.Priority);
        }

        #endregion

        #region IEquatable<IPresentationAction> implementation

        public bool Equals(IPresentationAction other)
        {
            // Typeof T, return true.
            var otherAction = other as ReplaceOnPresentViewAction<T>;
            if (otherAction != null) return true;

            return other.PresentationAction == this.PresentationAction;
        }

        #endregion

        // DelayedAction containing the real presentation action.
        private Belsavel.Core.DelayedAction _delayedAction;

        // The dismiss action should be set when you create ReplaceOnPresentViewAction and this can only be called when you present something new.
        private Action _dismissAction;

        public ReplaceOnPresentViewAction(Action action, Action dismissAction)
        {
            _delayedAction = new Belsavel.Core.DelayedAction(action, 0);
            _dismissAction = dismissAction;
        }
    }

}
