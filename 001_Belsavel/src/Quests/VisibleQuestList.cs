/*
 * Singleton holding the active quests that are visible, guided or tutorial, sorted with
 * QuestInterfaceComparer. Awake fills the list from QuestManager and subscribes to the static
 * quest and game-context events, and OnDestroy removes those same handlers. The list is rebuilt
 * when a quest starts, completes or completes after expiring, when the quest map resets, or when a
 * context update carries a "Quests" key. QuestList returns the field itself, and rebuilds clear
 * and refill that same list.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	public class VisibleQuestList : Singleton<VisibleQuestList>
	{
        private List<IQuest> _questList = new List<IQuest>();
        public List<IQuest> QuestList
        {
            get { return this._questList; }
        }

        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
            
            QuestManager.OnQuestComplete += this.OnQuestComplete;
            QuestManager.OnQuestStarted += this.OnQuestStarted;
            QuestManager.OnQuestMapReset += this.OnQuestMapReset;
            QuestManager.OnExpiredQuestComplete += this.OnExpiredQuestComplete;
            
            // Fills the list at once so that it is usable before any quest event fires.
            this.UpdateQuestList();
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
            
            QuestManager.OnQuestComplete -= this.OnQuestComplete;
            QuestManager.OnQuestStarted -= this.OnQuestStarted;
            QuestManager.OnQuestMapReset -= this.OnQuestMapReset;
            QuestManager.OnExpiredQuestComplete -= this.OnExpiredQuestComplete;
        }

        /// <summary>
        /// Scans the list in sorted order. A listed quest with questId returns true with questId
        /// itself, and otherwise the first listed quest for which
        /// QuestManager.IsQuestIdInRecursiveParentsForQuestId(quest.Id, questId) holds is returned.
        /// For example, if 7 is unlisted and listed quest 9 passes that check, visibleQuestId is 9.
        /// With no match, the result is false and 0.
        /// </summary>
        public bool IsQuestIdOrParentVisible(int questId, out int visibleQuestId)
        {
            for (int i = 0; i < this._questList.Count; ++i)
            {
                IQuest quest = this._questList[i];
                if (quest.Id == questId)
                {
                    visibleQuestId = questId;
                    return true;
                }
                if (QuestManager.Instance.IsQuestIdInRecursiveParentsForQuestId(quest.Id, questId))
                {
                    visibleQuestId = quest.Id;
                    return true;
                }
            }
            
            visibleQuestId = 0;
            return false;
        }

        public void SortCurrentQuestList()
        {
            this._questList.Sort(new Comparison<IQuest>(QuestInterfaceComparer.QuestInterfaceCompare));
        }
        
        /// <summary>
        /// Removes quests that no longer meet the visibility rule without refetching from
        /// QuestManager, and the order of the remaining quests is kept.
        /// </summary>
        public void FilterCurrentQuestList()
        {
            // The loop runs backward so that RemoveAt never shifts indices that are still to be
            // visited.
            for (int i = this._questList.Count - 1; i >= 0; i--)
            {
                IQuest quest = this._questList[i];
                
                if(!ShouldQuestBeVisible(quest))
                {
                    this._questList.RemoveAt(i);
                }
            }
        }
        
        public int NewVisibleQuestCount()
        {
            int numNuevos = 0;
            for (int i = 0; i < _questList.Count; i++ )
            {
                IQuest quest = this._questList[i];
                if (quest.IsNew)
                {
                    numNuevos++;
                }
            }
            return numNuevos;
        }

        private void UpdateQuestList()
        {
            this._questList.Clear();
            // The dictionary's iteration order does not matter, because the list is sorted after
            // it has been filled.
            Dictionary<int, IQuest> activeQuests = QuestManager.Instance.GetActiveQuests();
            foreach (KeyValuePair<int, IQuest> kvp in activeQuests)
            {
                IQuest quest = kvp.Value;
                
                if (!this.ShouldQuestBeVisible(quest))
                {
                    continue;
                }
                
                this._questList.Add(quest);
            }
            
            this.SortCurrentQuestList();
        }
        
        private bool ShouldQuestBeVisible(IQuest quest)
        {
            // Any one of the three flags is enough, so a guided quest with IsVisible false still
            // appears.
            return (quest.IsVisible || quest.IsGuided || quest.IsTutorial);
        }
        
        void HandleGameContextUpdated(Dictionary<string, object> keys)
        {
            // Context updates without a "Quests" key leave the list unchanged, and keys must be
            // non-null because ContainsKey is called on it directly.
            if (!keys.ContainsKey("Quests"))
            {
                return;
            }
            
            this.UpdateQuestList();
        }

        /// <summary>
        /// Each quest lifecycle handler ignores its argument and rebuilds the whole list.
        /// </summary>
        private void OnQuestComplete(IQuest quest)
        {
            this.UpdateQuestList();
        }
        
        private void OnQuestStarted(IQuest quest)
        {
            this.UpdateQuestList();
        }
        
        private void OnQuestMapReset()
        {
            this.UpdateQuestList();
        }
        
        private void OnExpiredQuestComplete(IQuest quest)
        {
            this.UpdateQuestList();
        }
    }
}
