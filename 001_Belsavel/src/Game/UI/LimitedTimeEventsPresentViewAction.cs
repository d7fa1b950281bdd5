/*
 * Four presentation actions that queue limited-time-event views with a view presentation manager.
 * Each wraps its Action in a DelayedAction, takes its priority from the runtime type of the object
 * the delegate is bound to, declines to be pushed when the manager already finds a match for it,
 * and treats any other instance of its own closed generic class as equal. They differ only in
 * OnWillPushOtherAction: the complete action stays put, the expired action withdraws for a
 * complete dialog, the expiring action withdraws for an expired dialog, and the general action
 * withdraws for any of the three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game.LimitedTimeEvents;

namespace Belsavel.Game.UI
{
    /// <summary>
    /// Queues the event-complete view; it never removes itself when other actions are pushed.
    /// </summary>
    public class LimitedTimeEventsPresentCompleteViewAction<T> : IOtherPresentationEventSubscriber, IPresentationAction
    {
        /// <summary>
        /// Holds the action to run and its delay; BackgroundDelay, PresentationAction and Process
        /// all read through it.
        /// </summary>
        private DelayedAction _delayedAction;

        public LimitedTimeEventsPresentCompleteViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action);
        }

        /// <summary>
        /// Looked up from the type of PresentationAction.Target, so the priority follows the object
        /// the delegate is bound to rather than this wrapper class.
        /// </summary>
        public int Priority
        {
            get
            {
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

        /// <summary>
        /// Checks the immediate and then the background presentation; a match in either returns
        /// false, so this action is not pushed.
        /// </summary>
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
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

        /// <summary>
        /// Takes no action; the complete view stays queued whichever action is pushed.
        /// </summary>
        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {

        }

        /// <summary>
        /// Removal of other actions needs no response here.
        /// </summary>
        public void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {

        }

        /// <summary>
        /// Compares by Priority alone: an action with priority 3 compares less than one with 5, and
        /// equal priorities give 0.
        /// </summary>
        public int CompareTo(IPresentationAction other)
        {
            return Priority.CompareTo(other.Priority);
        }

        /// <summary>
        /// Equal when it is this same object, any instance of this same closed generic class
        /// whatever action it wraps, or any other action whose delegate compares equal by ==, which
        /// for delegates means the same target and method. A different type argument makes a
        /// different class, so an instance with one T does not match one with another T.
        /// </summary>
        public bool Equals(IPresentationAction other)
        {
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }

            var action = other as LimitedTimeEventsPresentCompleteViewAction<T>;
            if (action != null)
            {
                return true;
            }

            return (other.PresentationAction == PresentationAction);
        }
    }

    /// <summary>
    /// Queues the event-expired view and withdraws itself when a complete dialog is about to be
    /// pushed.
    /// </summary>
    public class LimitedTimeEventsPresentExpiredViewAction<T> : IOtherPresentationEventSubscriber, IPresentationAction
    {
        private DelayedAction _delayedAction;
        
        public LimitedTimeEventsPresentExpiredViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action);
        }
        
        public int Priority
        {
            get
            {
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
        
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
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
        
        /// <summary>
        /// Removes this action from the manager when the action being pushed is an
        /// AppLimitedTimeEventCompleteDialogViewController; any other push leaves it queued.
        /// </summary>
        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
            if (presentationAction as AppLimitedTimeEventCompleteDialogViewController != null)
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
        
        /// <summary>
        /// Same matching rules as the complete action, checked against this class.
        /// </summary>
        public bool Equals(IPresentationAction other)
        {
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            
            var action = other as LimitedTimeEventsPresentExpiredViewAction<T>;
            if (action != null)
            {
                return true;
            }
            
            return (other.PresentationAction == PresentationAction);
        }

    }


    /// <summary>
    /// Queues the event-expiring view and withdraws itself when an expired dialog is about to be
    /// pushed.
    /// </summary>
    public class LimitedTimeEventsPresentExpiringViewAction<T> : IOtherPresentationEventSubscriber, IPresentationAction
    {
        private DelayedAction _delayedAction;
        
        public LimitedTimeEventsPresentExpiringViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action);
        }
        
        public int Priority
        {
            get
            {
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
        
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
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
        
        /// <summary>
        /// Only an AppLimitedTimeEventExpiredDialogViewController being pushed removes this action;
        /// a complete dialog does not.
        /// </summary>
        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
            if (presentationAction as AppLimitedTimeEventExpiredDialogViewController != null)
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
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            
            var action = other as LimitedTimeEventsPresentExpiringViewAction<T>;
            if (action != null)
            {
                return true;
            }
            
            return (other.PresentationAction == PresentationAction);
        }
    }


	/// <summary>
	/// Queues the general event view and gives way to any of the complete, expired or expiring
	/// dialogs.
	/// </summary>
	public class LimitedTimeEventsPresentViewAction<T> : IOtherPresentationEventSubscriber, IPresentationAction
	{
        private DelayedAction _delayedAction;
        
        public LimitedTimeEventsPresentViewAction(Action action)
        {
            _delayedAction = new DelayedAction(action);
        }
        
        public int Priority
        {
            get
            {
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
        
        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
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
        
        /// <summary>
        /// Removes this action as soon as any of the three dialog controllers is about to be
        /// pushed; other pushes leave it queued.
        /// </summary>
        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
            if (presentationAction as AppLimitedTimeEventCompleteDialogViewController != null ||
                presentationAction as AppLimitedTimeEventExpiredDialogViewController != null ||
                presentationAction as AppLimitedTimeEventExpiringDialogViewController != null)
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
        
        /// <summary>
        /// Matches this same object, any other LimitedTimeEventsPresentViewAction of the same T, or
        /// an action with an equal delegate.
        /// </summary>
        public bool Equals(IPresentationAction other)
        {
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            
            var action = other as LimitedTimeEventsPresentViewAction<T>;
            if (action != null)
            {
                return true;
            }
            
            return (other.PresentationAction == PresentationAction);
        }
    }
}
