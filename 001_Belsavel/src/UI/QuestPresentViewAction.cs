/*
 * Wraps a presentation callback, its delay and the quest it belongs to, so the presentation
 * manager can order and match it. It always agrees to be pushed, and just before that it removes
 * an equal action still waiting in the Background queue. Equality and ordering use the quest when
 * both actions carry one, and otherwise fall back to the callback and its target's priority.
 */
using System;
using Belsavel.Core;
using Belsavel.Quests;

namespace Belsavel.UI
{
    // Presents quest views.
    public class QuestPresentViewAction : IPresentationAction, IPresentationEventSubscriber
    {
        private IQuest _quest;
        private DelayedAction _delayedAction;

        public QuestPresentViewAction(Action action, IQuest quest, float delay = 0.0f)
        {
            _delayedAction = new DelayedAction(action, delay);
            _quest = quest;
        }

        #region IPresentationAction

        public int Priority
        {
            // Ranked by the class of the object whose method the callback calls, not by the quest.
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

        public void OnWillPushAction(IViewPresentationManager viewPresentationManager)
        {
            // Only the Background queue is searched, so an equal action queued another way is
            // kept.
            var presentationAction = viewPresentationManager.Find(this, ViewPresentation.Background);
            if (presentationAction != null)
            {
                viewPresentationManager.Remove(presentationAction);
            } 
        }

        public void OnDidRemoveAction(IViewPresentationManager viewPresentationManager)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(IPresentationAction obj)
        {
            // Compare quests.
            var questPresentAction = obj as QuestPresentViewAction;
            if (questPresentAction != null)
            {
                // Two quest actions are ordered by QuestInterfaceComparer; against any other
                // action the view priorities decide, and null compares as 0.
                return QuestInterfaceComparer.QuestInterfaceCompare(_quest, questPresentAction._quest); 
            }
            
            // Compare views.
            if (obj != null)
            {
                return this.Priority.CompareTo(obj.Priority); 
            }

            return 0;
        }

        #endregion

        #region IEquatable

        public bool Equals(IPresentationAction other)
        {
            // Compare quests.
            var questPresentAction = other as QuestPresentViewAction;
            if (questPresentAction != null)
            {
                // Two quest actions are equal when their quests share an Id, even if their
                // callbacks differ; this lets OnWillPushAction drop a waiting action for the same
                // quest.
                return this._quest.Id == questPresentAction._quest.Id;
            }
            
            // Compare views.
            if (other != null)
            {
                return this.PresentationAction == other.PresentationAction;
            }

            return false;
        }

        #endregion
    }
}
