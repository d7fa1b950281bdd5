/*
 * Two presentation actions wrap a callback in a DelayedAction with zero delay, expose its delay
 * and action, and forward Process to it. Their priority comes from ViewTypePriority for the
 * runtime type of the callback's target, and CompareTo orders actions by that value. Equals treats
 * two wrappers as equal when their callbacks are equal delegates. The interruptable variant also
 * listens for other actions being pushed and removes itself from the manager once, but only if its
 * delayed action has not started yet.
 */
using System;
using Belsavel.Core;

namespace Belsavel.UI
{
    // Present a view that can be pushed out by highest priority actions.
    public class InterruptablePresentViewAction : IPresentationAction, IOtherPresentationEventSubscriber
    {
        /// <summary>
        /// Owns the wrapped callback: its Delay and Action back BackgroundDelay and
        /// PresentationAction, and its WasStarted flag decides whether this action can still give
        /// way.
        /// </summary>
        private DelayedAction _delayedAction;
        /// <summary>
        /// Set after the action has removed itself, so later pushes of other actions do not call
        /// Remove a second time.
        /// </summary>
        private bool _interrupted;
        
        public InterruptablePresentViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action, 0.0f);
        }

        #region IPresentationAction

        public int Priority
        {
            get
            {
                // The lookup is keyed by the class of the delegate's target object, so every
                // action built from a method on the same view type gets the same priority.
                return ViewTypePriority.GetPriority(PresentationAction.Target.GetType());
            }
        }

        public float BackgroundDelay
        {
            get { return _delayedAction.Delay; }
        }

        public Action PresentationAction
        {
            get { return _delayedAction.Action; }
        }

        public void Process()
        {
            _delayedAction.Process();
        }

        #endregion

        #region IPresentationEventSubscriber

        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
            return true;
        }

        #endregion

        #region IOtherPresentationEventSubscriber

        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
            // The pushed action is not inspected here, so any other push removes an instance that
            // has not started; once started, it is left in place.
            if (!_interrupted && !_delayedAction.WasStarted)
            {
                viewPresentationManager.Remove(this);
                _interrupted = true;
            }
        }

        public void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(IPresentationAction other)
        {
            // Ascending order by priority: priorities 2 and 5 compare as -1, so the lower-priority
            // action sorts first.
            return Priority.CompareTo(other.Priority);
        }

        #endregion

        #region IEquatable

        public bool Equals(IPresentationAction other)
        {
            if (other == this)
            {
                return true;
            }

            // Delegates compare equal when they share target and method, so two wrappers around
            // the same view method are treated as duplicates.
            return other.PresentationAction == this.PresentationAction;
        }

        #endregion
    }   
    
    // Always will stay visible.
    public class PresentViewAction : IPresentationAction
    {
        /// <summary>
        /// Same role as in the interruptable variant, but nothing here ever removes this action
        /// from the manager.
        /// </summary>
        private DelayedAction _delayedAction;

        public PresentViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action, 0.0f);
        }

        #region IPresentationAction

        public int Priority
        {
            get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); }
        }

        public float BackgroundDelay
        {
            get { return _delayedAction.Delay; }
        }

        public Action PresentationAction
        {
            get { return _delayedAction.Action; }
        }

        public void Process()
        {
            _delayedAction.Process();
        }

        #endregion

        #region IPresentationEventSubscriber

        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
            return true;
        }

        #endregion

        #region IComparable

        public int CompareTo(IPresentationAction other) 
        {
            return Priority.CompareTo(other.Priority);
        }

        #endregion

        #region IEquatable

        public bool Equals(IPresentationAction other)
        {
            // For interface-typed operands this is the same reference test as the == used by the
            // interruptable variant.
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            
            return other.PresentationAction == this.PresentationAction;
        }

        #endregion
    }

}
