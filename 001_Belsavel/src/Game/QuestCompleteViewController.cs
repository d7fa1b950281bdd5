/*
 * Shows a dialog that lists completed quests as a table, one row per quest. Present queues
 * ShowView with the presentation manager. When ShowView runs, it pauses the main canvas snapshot,
 * creates the dialog, hands itself to QuestCompleteView as the table data source, and subscribes
 * to the dialog's view events. The table then calls the three data-source methods, which load or
 * reuse a row prefab and fill it through ConfigureQuestCell. On dismiss, the controller removes
 * ShowView from the manager, unsubscribes, and raises the static closed event.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Quests;
using Belsavel.Social;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using Belsavel.Game.Quests;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    public class QuestCompleteViewController : ITableViewDataSource, IViewEventSubscriber, IViewDismissSubscriber
    {
		public delegate void QuestCompleteDelegate();
        /// <summary>
        /// Starts as an empty delegate so OnViewDismiss can raise it without a null check when
        /// nobody has subscribed.
        /// </summary>
        public static event QuestCompleteDelegate OnQuestCompleteDialogClosed = delegate { };
        private Dialog _dialog;
        /// <summary>
        /// The caller's list is stored as is, and row count and row content are read from it each
        /// time the table asks.
        /// </summary>
        private List<IQuest> _quests;

        public QuestCompleteViewController(List<IQuest> questItems)
        {
            _quests = questItems;
        }

        #region ITableViewController

		int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView)
        {
            return _quests.Count;
        }

		Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index)
        {
            // Every row spans the table's content width at a fixed height of 124.
            return new Vector2(tableView.TableContentWidth, 124f);
        }

		GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index)
        {
            // The reuse key includes the index, so a row is only reused at the same position; for
            // example, index 2 always asks for "QuestComplete_2".
            string reuseIdentifier = "QuestComplete_" + index;
            GameObject tableCell = tableView.GetReusableCell(reuseIdentifier);

            if (tableCell == null)
            {
                tableCell = new GameObject(reuseIdentifier, new System.Type[] { typeof(RectTransform) });
                // A new row is filled only when the prefab load callback fires; the empty
                // GameObject is returned at once and gets its content later.
                PrefabLoader.InstantiateOnObject(tableCell, "QuestRowComplete", delegate(GameObject loadedObject)
                {
                    ConfigureQuestCell(tableCell, index);
                }, string.Empty);
            }
            else
            {
                ConfigureQuestCell(tableCell, index);
            }

            return tableCell;
        }

        #endregion

        public static void Present(QuestCompleteViewController controller, ViewPresentation type)
        {
            // The method is passed rather than called, so the presentation manager decides when
            // the dialog appears, according to type.
            Singleton<ViewPresentationManager>.Instance.Push(new PresentViewAction(controller.ShowView), type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("QuestCompletedDialog", delegate(Dialog dialog)
            {
                _dialog = dialog;

                QuestCompleteView view = dialog.GetComponent<QuestCompleteView>();
                QuestCompleteViewConfig config = new QuestCompleteViewConfig();
                config.controller = this;
                view.Configure(config);

                // Adds the default back-button hide behaviour and the snapshot removal behaviour
                // if the prefab lacks them.
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                // Subscribing before Show makes sure the dismiss callback reaches OnViewDismiss.
                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();
            });
        }

        public void ShareScreenShot()
        {
            ShareSheetHelper.Instance.ShareScreenShot();
        }

		public void OnViewDismiss(GameObject view)
        {
            // Guarding on the instance avoids a null dereference if the manager singleton no
            // longer exists.
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            _dialog.UnsubscribeToViewEvents(this);
            OnQuestCompleteDialogClosed();
        }

        private void ConfigureQuestCell(GameObject questCellHolder, int index)
        {
            // An index past the end of the list leaves the row unconfigured instead of throwing.
            if (_quests.Count <= index)
            {
                return;
            }

            // Takes the first QuestCellView anywhere in the row's hierarchy, inactive children
            // included; a row without one is left as it is.
            QuestCellView cell = questCellHolder.GetComponentsInChildren<QuestCellView>(true).GetFirst<QuestCellView>();
            if (cell == null)
            {
                return;
            }

            Quest quest = _quests[index] as Quest;
            Belsavel.Core.GameContext.QuestMessage questData = quest.GetData();
            bool hasInstalBinary = quest.GetTasksWithType(QuestTaskType.QuestTaskInstallBinary).Count > 0;

            string crossPromoIconUrl = null;
            // The thumbnail URL is only set for cross-promo quests without an install-binary task.
            // For example, a cross-promo quest with one such task gets a null URL, and
            // QuestCellView then keeps its cross-promo button hidden.
            if (quest.IsCrossPromoQuest && !hasInstalBinary)
            {
                crossPromoIconUrl = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(questData.icon);
            }
            // No controller or level and world ids are set. Pressing the go button on these rows
            // therefore returns early, unless the cross-promo button is showing.
            QuestCellViewConfig config = new QuestCellViewConfig()
            {
                quest = quest,
                rewardQuantity = quest.FavorPoints,
                questDescription = questData.title,
                crossPromoIconURL = crossPromoIconUrl
            };
            cell.Configure(config);
        }
    }
}
