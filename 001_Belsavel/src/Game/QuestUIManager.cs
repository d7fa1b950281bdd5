/*
 * Decides when quest intro and completion dialogs appear, driven by QuestManager's static events.
 * Initialize subscribes the handlers, queues intro dialogs for visible quests whose mandatory
 * intro is new and not yet completable, creates the completion queue, and returns a disposable
 * that detaches the handlers. OnQuestCompleted collects completed visible quests, which are shown
 * only when PresentCompletedQuests is called. At that point one collect-babies quest gets its own
 * collection dialog, and the rest share a single QuestCompleteViewController.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Game.Quests;

namespace Belsavel.Game
{
    public class QuestUIManager : Singleton<QuestUIManager>
    {
        /// <summary>
        /// Filled by OnQuestCompleted and drained by PresentCompletedQuests; it stays null until
        /// Initialize has run.
        /// </summary>
        private List<IQuest> completedQuestsToShow; 

        public System.IDisposable Initialize()
        {
            AddListeners();
            foreach(IQuest quest in Singleton<VisibleQuestList>.Instance.QuestList)
            {
                if(HasNewIncompleteMandatoryIntroView(quest))
                {
                    ShowIntroView(quest, true, ViewPresentation.Background);
                }
            }

            completedQuestsToShow = new List<IQuest>();
            // Disposing the returned object removes the three handlers that AddListeners added,
            // because the same method groups are passed here.
            return new Unsubscriber(OnQuestProgress, OnQuestCompleted, OnQuestStarted);
        }

        public void PresentQuestViewController(int selectedQuestId = -1)
        {
            // -1 means no quest was selected. A selected quest that is still new is marked as
            // seen, and the visible list is re-sorted.
            if (selectedQuestId!=-1)
            {
                IQuest selectedQuest = Singleton<QuestManager>.Instance.LoadQuestById(selectedQuestId);
                if(selectedQuest.IsNew)
                {
                    selectedQuest.IsNew = false;
                    OnQuestUIStatusUpdate();
                }
            }
        }

        public void PresentCompletedQuests()
        {
            if(completedQuestsToShow.IsEmpty())
            {
                return;
            }

            /*
             * One of the completed quests in the queue to show is BabyCollected, we need to show a unique dialog
             * We need to iterate through and find that IQuest instance that has a BabyCollected task. Then present a unique
             * ViewController, QuestCompleteViewController for all quests is the default for this system
             */
            for (int k = 0; k < completedQuestsToShow.Count; k++)
            {
                Quest completedQuest = completedQuestsToShow[k] as Quest;
                if ( AppQuestUtils.QuestHasCollectBabiesTask(completedQuest.Id) )
                {
                    CollectionCompleteViewController.Present(new CollectionCompleteViewController(completedQuest), ViewPresentation.Background);
                    completedQuestsToShow.RemoveAt(k);
                    break;
                }
            }

            /*
             * In the case we found a collected task and we still have other quests to present
             */
            if (!completedQuestsToShow.IsEmpty())
            {
                // The dialog gets a copy because the queue is cleared right after.
                List<IQuest> questListToPresent = new List<IQuest>(completedQuestsToShow);
                QuestCompleteViewController.Present(new QuestCompleteViewController(questListToPresent), ViewPresentation.Background);
                completedQuestsToShow.Clear();
            }
        }

        public bool ShouldShowCompletedQuests()
        {
            return !completedQuestsToShow.IsEmpty();
        }

        public void OnNewQuestSelected(IQuest quest)
        {
            if (HasIntroView(quest))
            {
                // A quest the player picks shows its intro at once, whether or not it is new or
                // mandatory.
                ShowIntroView(quest, false, ViewPresentation.Immediate);
            }
        }

        public void OnQuestUIStatusUpdate()
        {
            //We need to sort the object new/completed to the top of the list
            Singleton<VisibleQuestList>.Instance.SortCurrentQuestList();

        }

        private void AddListeners()
        {
            QuestManager.OnQuestTaskProgress += OnQuestProgress;           
            QuestManager.OnQuestComplete += OnQuestCompleted;
            QuestManager.OnQuestStarted += OnQuestStarted; 
        }

        private void OnQuestProgress(IQuestTask task)
        {
        }

        private void OnQuestStarted(IQuest quest)
        {
            // A newly started quest follows the same rule as quests checked in Initialize, and its
            // intro is queued in the background.
            if (HasNewIncompleteMandatoryIntroView(quest))
            {
                ShowIntroView(quest, true, ViewPresentation.Background);
            }
        }

        private void OnQuestCompleted(IQuest quest)
        {
            // Quests that are not visible are dropped here, so they never reach either completion
            // dialog.
            if (quest.IsVisible)
            {
                //Queue up the quests to show sequentially
                completedQuestsToShow.Add(quest);
            }
        }

        private void ShowIntroView(IQuest quest, bool openQuestViewOnHide, ViewPresentation presentationType)
        {
            QuestIntroViewController.Present(new QuestIntroViewController(quest, openQuestViewOnHide), presentationType);
        }

        private bool HasNewIncompleteMandatoryIntroView(IQuest quest)
        {
            /*
             * Only introview's that are mandatory are locked from the player and autopresented.
             */
            if(quest.IsNew && HasIntroView(quest) && !quest.CanComplete())
            {
                Belsavel.Core.GameContext.QuestMessage data = quest.GetData();
                IntroViewMessage introMessage = data.introView;
                return (introMessage.mandatory);
            }

            return false;
        }

        //Checks if the quest is valid and has a valid introview field
        private bool HasIntroView(IQuest quest)
        {
            if (quest != null)
            {
                Belsavel.Core.GameContext.QuestMessage data = quest.GetData();
                if (data != null)
                {
                    return (data.introView != null);
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps the exact delegates that were added so Dispose can subtract them; delegate removal
        /// matches on both target and method.
        /// </summary>
        private class Unsubscriber : System.IDisposable
        {
            private QuestManager.QuestTaskDelegate _onQuestProgress;
            private QuestManager.QuestDelegate _onQuestCompleted;
            private QuestManager.QuestDelegate _onQuestStarted;

            public Unsubscriber(QuestManager.QuestTaskDelegate progress, QuestManager.QuestDelegate completed, QuestManager.QuestDelegate started)
            {
                _onQuestProgress = progress;
                _onQuestCompleted = completed;
                _onQuestStarted = started;
            }

            public void Dispose()
            {
                QuestManager.OnQuestTaskProgress -= _onQuestProgress;
                QuestManager.OnQuestComplete -= _onQuestCompleted;
                QuestManager.OnQuestStarted -= _onQuestStarted;
            }
        }

    }
}
