/*
 * Drives the collection book dialog and also serves as the data source for its quest table.
 * Present queues ShowView on the presentation manager, and ShowView creates the dialog, subscribes
 * this object to its view events, then fires showingDialogAction. When the show animation ends,
 * the header container is configured with the starting world. On dismiss, the ShowView entry is
 * removed from the manager, the babies recorded in newBabiesShown are sent to the server as a
 * change event, and the subscription is dropped. GoToLevel and GoToWorld use _dialog, which is
 * only set once ShowView's creation callback has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game.Quests;
using Belsavel.Game.UI;
using Belsavel.Quests;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    public class CollectionBookController : ITableViewDataSource, IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
    	/// <summary>
    	/// Invoked, if set, once the dialog has been created, shown and subscribed.
    	/// </summary>
    	public Action showingDialogAction;

        private Dialog _dialog;
        /// <summary>
        /// Defaults to 1; the constructor overwrites it, and OnViewShowEnd hands it to the header
        /// container as the world to open on.
        /// </summary>
        private int _startingWorldId = 1;
        private CollectionBookContainerView _collectionHeaderView;
        /// <summary>
        /// Baby ids that the book view marked as new while showing a page; HandleNewBabiesShown
        /// turns them into a seen-flag update.
        /// </summary>
        public List<int> newBabiesShown = new List<int>();

        public CollectionBookController(int startingWorldId)
        {
            _startingWorldId = startingWorldId;
        }

        /// <summary>
        /// The row count follows the shared visible-quest list, the same list ConfigureQuestCell
        /// indexes into.
        /// </summary>
        int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView)
        {
            return VisibleQuestList.Instance.QuestList.Count;
        }

        Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index)
        {
            // Every row spans the table's content width at a fixed height of 124.
            return new Vector2(tableView.TableContentWidth, 124f);
        }

        GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index)
        {
            // The identifier includes the index, so a reusable holder only comes back for the same
            // row; row 3 always reuses "QuestRow_3".
            string cellIdentifier = "QuestRow_" + index;
            GameObject questCellHolder = tableView.GetReusableCell(cellIdentifier);
            if (questCellHolder == null)
            {
                questCellHolder = new GameObject(cellIdentifier, typeof(RectTransform));
                // The prefab loads onto the new holder asynchronously, so the row is configured in
                // the callback and the holder may be returned before it has content.
                PrefabLoader.InstantiateOnObject(questCellHolder, "QuestsItemView", (_) =>
                {
                    ConfigureQuestCell(questCellHolder, index);
                });
            }
	        else
	        {
	            ConfigureQuestCell(questCellHolder, index);
	        }
			return questCellHolder;
       	}

        public static void Present(CollectionBookController controller, ViewPresentation presentationType)
        {
            // ShowView is the presentation callback; OnViewDismiss removes the same method later,
            // and the two match because delegates for the same instance and method compare equal.
            ViewPresentationManager.Instance.Push(controller.ShowView, presentationType);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("CollectionBook", (Dialog dialog) =>
            {
                this._dialog = dialog;
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.Show();
                // After subscribing, OnViewShowEnd and OnViewDismiss reach this controller through
                // the dialog's view events.
                dialog.SubscribeToViewEvents(this);
                if (showingDialogAction != null)
                {
                	showingDialogAction();
                }
            });
        }

        public void GoToLevel(int levelId)
        {
            ApplicationController.Instance.ScrollToLevel(levelId, true, true);
            // _dialog is only assigned in ShowView's creation callback, so navigation needs the
            // dialog to have been created.
            _dialog.Hide();
        }

        public void GoToWorld(int worldId)
        {
            ApplicationController.Instance.GoToWorld(worldId);
            _dialog.Hide();
        }

        public void OnViewShowEnd(GameObject view)
        {
            TutorialAction.OnCollectionButtonPressed();

            // The header container is looked up among the shown view's children;
            // SetHeaderActiveState does nothing until this has run.
            _collectionHeaderView = view.GetComponentInChildren<CollectionBookContainerView>();
            var config = new CollectionBookContainerViewConfig
            {
                controller = this,
                worldId = _startingWorldId
            };
            _collectionHeaderView.Configure(config);
        }

        public void OnViewDismiss(GameObject view)
        {
            // The ShowView entry comes off the presentation manager before the seen babies are
            // reported and the events are unsubscribed.
            if (ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }

            HandleNewBabiesShown();
        	_dialog.UnsubscribeToViewEvents(this);
        }

        private void ConfigureQuestCell(GameObject questCellHolder, int index)
        {
            // The visible quest list can change between the row request and the asynchronous
            // prefab callback, so an index past its end leaves the row unconfigured.
            if (VisibleQuestList.Instance.QuestList.Count <= index)
            {
                return;
            }
            // The first QuestCellView under the holder, inactive ones included, receives the
            // config; a holder without one is left as it is.
            QuestCellView questCellView = questCellHolder.GetComponentsInChildren<QuestCellView>(true).GetFirst();
            if (questCellView == null)
            {
                return;
            }
            Quest quest = VisibleQuestList.Instance.QuestList[index] as Quest;
            Core.GameContext.QuestMessage questMessage = quest.GetData();

            int questLevelId = AppQuestUtils.LevelForQuest(quest.Id, true);
            int questWorldId = AppQuestUtils.WorldForQuest(quest.Id);
            string crossPromoIconURL = null;
            if (quest.IsCrossPromoQuest)
            {
                // Only cross-promo quests get a thumbnail URL built from the quest's icon file
                // name; other quests pass null.
                crossPromoIconURL = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(questMessage.icon);
            }
            var favorPointString = AppQuestUtils.ProgressStringForCollectionBookQuest(quest.Id);
            // A progress string, when there is one, is appended in brackets: title "Collect" with
            // progress "2/5" becomes "Collect (2/5)".
            var questDescription = string.IsNullOrEmpty(favorPointString) ? questMessage.title : 
                string.Format("{0} ({1})", questMessage.title, favorPointString);
                
            var questCellViewConfig = new QuestCellViewConfig
            {
                controller = this,
                quest = quest,
                questLevelId = questLevelId,
                questWorldId = questWorldId,
                rewardQuantity = quest.FavorPoints,
                questDescription = questDescription,
                crossPromoIconURL = crossPromoIconURL,
            };
            questCellView.Configure(questCellViewConfig);
        }

        public void TriggerCrossPromoAction(IQuest quest)
        {
            IQuestTask task = quest.Tasks.GetFirst();
            Core.GameContext.QuestTaskMessage questTask = task.GetData();
            string action = questTask.action;
            // Only the first task is read; its action text carries a "goToUrl:" marker, and what
            // remains after RemoveSubstring is opened as a URL.
            action = StringExtensions.RemoveSubstring(action, "goToUrl:");
            Application.OpenURL(action);
        }

        // Update the server so that we're not displaying the new babies popups
        public void HandleNewBabiesShown()
        {
            // Nothing is sent when no new babies were shown.
            if(newBabiesShown.IsEmpty())
            {
                return;
            }

            var newBabiesShownDict = new Dictionary<int, int>();
            for (int i = 0; i < newBabiesShown.Count; i++)
            {
                // Ids without a user baby record are skipped and left out of the map.
                var userBaby = BabyManager.Instance.UserBabyForBabyId(newBabiesShown[i]);
                if (userBaby == null)
                    continue;

                // The local seen flag is updated first, so the map carries the updated value; a
                // repeated id just overwrites the same key.
                BabyManager.Instance.UpdateUserBabyDialogSeenFlag(userBaby);

                newBabiesShownDict[newBabiesShown[i]] = userBaby.dialogSeenFlag;
            }

            var updateNewBabiesChangeMessage = new UpdateNewBabiesSeenChangeEventMessage();
            var idtoIDDict = new IntToIntDictionaryMessage(newBabiesShownDict);
            updateNewBabiesChangeMessage.babyIdToDialogSeenFlagMap = idtoIDDict;

            // The map goes to the server as a change event added through ChangeEventController
            // rather than as a direct request.
            ChangeEventController.Instance.AddChangeEvent(updateNewBabiesChangeMessage);

        }

        public void SetHeaderActiveState(bool isActive)
        {
            // The book view calls this while reveals run; before OnViewShowEnd has found the
            // header, the call does nothing.
            if (_collectionHeaderView != null)
            {
                _collectionHeaderView.SetHeaderActiveState(isActive);
            }
        }
    }
}
