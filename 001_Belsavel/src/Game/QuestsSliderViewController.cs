/*
 * Shows a slider of the quests relevant to one level, placed at a parent's world position. Present
 * records the level, fills the list with SetupQuests and asks the view manager to create the
 * slider. Once the slider loads, the controller configures QuestsSliderView with itself and only
 * then subscribes to quest start, quest completion and game-context updates. Each of those events
 * rebuilds the list and reconfigures the view, which reloads the table through the data-source
 * methods here. Cleanup cancels the load, destroys the slider and removes the handlers.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.Quests;
using Belsavel.UI;
using Belsavel.Game.Quests;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Game
{
    public class QuestsSliderViewController : ITableViewDataSource
    {
        /// <summary>
        /// SetupQuests rebuilds this list in place. The view holds the controller rather than the
        /// list, so row count and content reflect the latest rebuild.
        /// </summary>
        private List<IQuest> quests = new List<IQuest>();
        private QuestsSliderView _questsSlider;
        private GameObject _sliderObject;
        /// <summary>
        /// The level that SetupQuests filters by; ShowView sets it each time.
        /// </summary>
        private int levelId;
        private ViewLoadRequest _loadRequest;

        int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView)
        {
            return quests.Count;
        }

        Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index)
        {
            return new Vector2(tableView.TableContentWidth, 124f);
        }

        GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index)
        {
            // Row keys carry the index, so a reused row always belongs to the same position.
            string reuseIdentifier = "QuestRowLevel_" + index;
            GameObject tableCell = tableView.GetReusableCell(reuseIdentifier);

            if (tableCell == null)
            {
                tableCell = new GameObject(reuseIdentifier, new System.Type[] { typeof(RectTransform) });
                PrefabLoader.InstantiateOnObject(tableCell, "QuestsItemView", delegate(GameObject loadedObject)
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

        public static void Present(QuestsSliderViewController controller, GameObject parent, int levelId)
        {
            controller.ShowView(parent, levelId);
        }

        private void ShowView(GameObject parent, int levelId)
        {
            this.levelId = levelId;
            SetupQuests();

            // Without a parent, the slider is placed at a fixed default world point.
            Vector3 position = (parent != null) ? parent.transform.position : new Vector3(0.0f, -4.5f, 2.0f);
            _loadRequest = ViewManagerRegistry.MainViewManager.CreateAtWorldPoint("QuestsSlider", position, delegate(GameObject gameObject)
            {
                _sliderObject = gameObject;
                _sliderObject.SetActive(true);

                _questsSlider = gameObject.GetComponent<QuestsSliderView>();

                if (_questsSlider != null)
                {
                    _questsSlider.Configure(this);
                }

                // Listeners are added only after the slider has loaded, so earlier events do not
                // rebuild the list. Removing them in Cleanup still works if the load never
                // finished, because subtracting a handler that was never added leaves the event
                // unchanged.
                AddListeners();
            });
        }

        public void Cleanup()
        {
            // A slider still coming when the dialog leaves does not come.
            _loadRequest.Cancel();
            UnityEngine.Object.Destroy(_sliderObject);
            RemoveListeners();
        }

        private void AddListeners()
        {
            QuestManager.OnQuestComplete += HandleQuestChange;
            QuestManager.OnQuestStarted += HandleQuestChange;
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        private void RemoveListeners()
        {
            QuestManager.OnQuestComplete -= HandleQuestChange;
            QuestManager.OnQuestStarted -= HandleQuestChange;
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        /// <summary>
        /// Starting or completing a quest can change which quests qualify, so the list is rebuilt
        /// and the table reloaded.
        /// </summary>
        private void HandleQuestChange (IQuest quest)
        {
            SetupQuests();
            if (_questsSlider != null)
            {
                _questsSlider.Configure(this);
            }
        }

        /// <summary>
        /// The updated keys are ignored; any context update triggers a full rebuild.
        /// </summary>
        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            SetupQuests();
            if (_questsSlider != null)
            {
                _questsSlider.Configure(this);
            }
        }

        public bool HasQuests()
        {
            return !quests.IsEmpty();
        }

        private void SetupQuests()
        {
            // Clearing first keeps repeated rebuilds from duplicating entries.
            quests.Clear();

            for (int i = 0; i < Singleton<VisibleQuestList>.Instance.QuestList.Count; i++)
            {
                IQuest quest = Singleton<VisibleQuestList>.Instance.QuestList[i];
                int questId = quest.Id;

                // A visible quest is kept if it is cross-promo, passes QuestIsForSpecificLevel for
                // this level, or is for any level. Kept quests stay in the visible list's order.
                if (quest.IsCrossPromoQuest == true
                    || (AppQuestUtils.QuestIsForSpecificLevel(questId, levelId, true))
                    || (AppQuestUtils.QuestIsForAnyLevel(questId)))
                {
                    quests.Add(quest);
                }
            }
        }

        private void ConfigureQuestCell(GameObject questCellHolder, int index)
        {
            if (quests.Count <= index)
            {
                return;
            }

            QuestCellView cell = questCellHolder.GetComponentsInChildren<QuestCellView>(true).GetFirst<QuestCellView>();
            if (cell == null)
            {
                return;
            }

            Quest quest = quests[index] as Quest;
            Belsavel.Core.GameContext.QuestMessage questData = quest.GetData();

            // The level and world ids feed the cell's go action, which uses the level when it is
            // above zero and otherwise the world.
            int levelForQuest = AppQuestUtils.LevelForQuest(quest.Id, true);
            int worldForQuest = AppQuestUtils.WorldForQuest(quest.Id);

            string crossPromoIconUrl = null;
            if (quest.IsCrossPromoQuest)
            {
                crossPromoIconUrl = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(questData.icon);
            }

            /*
             * In the Quests Bar [small version], we want to disable any GO button [left chevron] if the Quests Bar UI is smaller.
             * As a result, we set disableGoButton to true. On the default Quests UI, you'll see the left chevron's GO button.
             * Following this, we call Configure() on the QuestCellView.
             */
            QuestCellViewConfig config = new QuestCellViewConfig()
            {
                quest = quest,
                questLevelId = levelForQuest,
                questWorldId = worldForQuest,
                rewardQuantity = quest.FavorPoints,
                questDescription = questData.title,
                crossPromoIconURL = crossPromoIconUrl,
                disableGoButton = true
            };
            cell.Configure(config);
        }
    }
}
