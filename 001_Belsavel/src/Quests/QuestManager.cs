/*
 * Keeps track of which loaded quest definitions are completed and which are active, and passes
 * task and quest events on to static listeners and to the server change-event queue. Definitions
 * are gathered in QuestMap through PreQuestMapUpdate, AddQuestToMap and PostQuestMapUpdate. Once
 * user info has data, ResetQuestMaps stops everything, sorts each quest into completed or
 * started-active, syncs task progress and rebuilds quest chains. Completing a quest runs a
 * deferred coroutine that records progress and starts the child quests that can now start. Expired
 * quests, or whole chains, can be completed by spending Favor, after which the maps are rebuilt.
 * Three lookup tables (craft locks, mutually exclusive groups, recursive parents) are built lazily
 * from QuestMap and dropped on every cleanup.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Managers;
using Belsavel.Core.ChangeEvents;


namespace Belsavel.Quests
{
    [System.Serializable]
    public class QuestManager : Singleton<QuestManager>
    {
        // Event types
        public delegate void QuestTaskDelegate(IQuestTask task); // the argument sent is the pertinent quest task e.g questTask delegates get a questTask as their sole argument
        /// <summary>
        /// Each event starts with an empty handler, so the bare calls below, such as
        /// OnQuestTaskStarted(task), need no null check and don't throw when nothing is subscribed.
        /// </summary>
        public static event QuestTaskDelegate OnQuestTaskStarted = delegate {};
        public static event QuestTaskDelegate OnQuestTaskProgress = delegate {};
        public static event QuestTaskDelegate OnQuestTaskComplete = delegate {};
        public static event QuestTaskDelegate OnQuestTaskStopped = delegate {};

        public delegate void QuestDelegate(IQuest quest); // the argument sent is the pertinent quest / challenge e.g challenge delegates get a challenge as their 1st argument
        public static event QuestDelegate OnQuestStarted = delegate {};
        public static event QuestDelegate OnQuestComplete = delegate {};
        /// <summary>
        /// Raised only by CompleteExpiredQuest, after the change event is queued and before the
        /// maps are rebuilt.
        /// </summary>
        public static event QuestDelegate OnExpiredQuestComplete = delegate {};

        public delegate void QuestMapDelegate();
        /// <summary>
        /// Raised by ResetQuestMaps after every quest has been sorted and synced, and before the
        /// chains are validated.
        /// </summary>
        public static event QuestMapDelegate OnQuestMapReset = delegate {};
        
        // Feature Name
        const string kQuestManagerFeature = "QuestManager";

        // Current list of active quests
        private Dictionary<int, IQuest> _completedQuests;
        /// <summary>
        /// Quests started by ResetQuestMaps or started as children in DelayedQuestComplete;
        /// CompleteQuestProgress removes them. An expired quest can stay here, so IsActiveQuest
        /// checks IsExpired as well.
        /// </summary>
        private Dictionary<int, IQuest> _activeQuests;
        /// <summary>
        /// Every loaded definition, keyed by quest id. All three lazy mappings are built from it,
        /// so they reflect its contents at the time of their first access after a cleanup.
        /// </summary>
        public Dictionary<int, IQuest> QuestMap { get; set; }

        private QuestChainManager _questChainManager;
        
        /// <summary>
        /// Null means stale; the property below rebuilds it on its next access.
        /// </summary>
        private Dictionary<int, List<int>> _mutuallyExclusiveGroupIdMapping;
        
        /// <summary>
        /// Maps a craft id to the quest whose reward unlocks it. If two quests unlock the same
        /// craft, the one enumerated later wins.
        /// </summary>
        private Dictionary<int, int> _craftIdToQuestIdLockingMapping;
        
        /// <summary>
        /// Caches each quest's full ancestor set, filled one quest at a time on demand.
        /// </summary>
        private Dictionary<int, HashSet<int>> _allParentsMapping;

        /// <summary>
        /// Must run before any other member, because the dictionaries and the chain manager stay
        /// null until then. It also subscribes to game context updates, which OnDestroy undoes.
        /// </summary>
        public void Initialize()
        {
            QuestTaskFactory.InitializeQuestTasks();
            QuestMap = new Dictionary<int, IQuest>();
            _completedQuests = new Dictionary<int, IQuest>();
            _activeQuests = new Dictionary<int, IQuest>();
            _questChainManager = new QuestChainManager();
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        /// <summary>
        /// Stops and clears all tracked quests first, then unsubscribes from the static event so
        /// the destroyed instance no longer receives updates.
        /// </summary>
        protected override void OnDestroy()
        {
            CleanUpQuestMaps();
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
            base.OnDestroy();
        }

        /// <summary>
        /// Reacts only when the update carries a "QuestProgress" entry. It then re-syncs every task
        /// of every loaded quest, not just the active ones.
        /// </summary>
        public void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
        {
            if ( gameContextData.ContainsKey("QuestProgress") )
            {
                foreach ( var pair in QuestMap )
                {
                    var tasks = pair.Value.Tasks;
                    for (var i = 0; i < tasks.Count; i++)
                    {
                        tasks[i].SyncProgress();
                    }
                }
            }
        }
        
        public void PreQuestMapUpdate()
        {
            QuestMap.Clear();
        }

        /// <summary>
        /// The rebuild waits for user info data. Until then the active and completed maps keep
        /// whatever they held before, even though QuestMap was refilled.
        /// </summary>
        public void PostQuestMapUpdate()
        {
            if (ReadyForQuests())
                ResetQuestMaps();
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing; CompleteExpiredQuest and the parent
        /// search rely on that null.
        /// </summary>
        public IQuest LoadQuestById(int questId)
        {
            // If the quest description already in memory, then don't load another
            if ( QuestMap.ContainsKey(questId) )
                return QuestMap[questId];

            return null;
        }
        
        /// <summary>
        /// Overwrites any quest with the same id. Lazy mappings that were already built are not
        /// refreshed until CleanUpQuestMaps nulls them.
        /// </summary>
        public void AddQuestToMap(IQuest quest)
        {
            QuestMap[quest.Id] = quest;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made by a caller alter the manager's own state;
        /// the same holds for GetCompletedQuests.
        /// </summary>
        public Dictionary<int, IQuest> GetActiveQuests()
        {
            return _activeQuests;
        }

        public Dictionary<int, IQuest> GetCompletedQuests()
        {
            return _completedQuests;
        }

        public bool IsActiveQuest(int questId)
        {
            return _activeQuests.ContainsKey(questId) && !_activeQuests[questId].IsExpired;
        }

        /// <summary>
        /// The QuestMap indexer throws for an unknown questId. The quest is touched only when the
        /// task reports that the skip succeeded.
        /// </summary>
        public bool SkipQuestTask(int questId, int taskId)
        {
            IQuest quest = QuestMap[questId];
            IQuestTask task = quest.GetTaskWithIndex(taskId);
            if ( task.Skip() )
            {
                quest.Touch();
                return true;
            }
            return false;
        }

        public int QuestIdLockingCraftId(int craftId)
        {
            return CraftIdToQuestIdLockingMapping.GetValueOrDefault(craftId);
        }
        
        /// <summary>
        /// Example: if quest 40's reward unlocks craft 12, this returns true until quest 40 is in
        /// the completed map, and false after that. A lookup result of 0 or less counts as no lock.
        /// </summary>
        public bool IsCraftIdLockedByUncompletedQuest(int craftId)
        {
            int lockingQuestId = QuestIdLockingCraftId(craftId);
            
            if ( lockingQuestId <= 0 ){
                // If there is no quest locking this craftId
                return false;
            }

            if ( IsQuestIdCompleted(lockingQuestId) )
            {
                // If the locking quest is completed, it should be unlocked.
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Quests without data are skipped, and a rewardUnlockCraftId of 0 or less never creates an
        /// entry.
        /// </summary>
        private Dictionary<int, int> CraftIdToQuestIdLockingMapping
        {
            get
            {
                if (_craftIdToQuestIdLockingMapping == null)
                {
                    _craftIdToQuestIdLockingMapping = new Dictionary<int, int>();
                    foreach (var kvp in QuestMap)
                    {
                        var questId = kvp.Key;
                        var quest = kvp.Value;
                        var questMessage = quest.GetData();
                        if (questMessage == null)
                            continue;
                        var craftId = questMessage.rewardUnlockCraftId;
                        if ( craftId > 0 )
                        {
                            _craftIdToQuestIdLockingMapping[craftId] = questId;
                        }
                    }
                }
                return _craftIdToQuestIdLockingMapping;
            }
        }
        
        private bool ReadyForQuests()
        {
            return GameContextModel<IUserInfoMessage, UserInfo>.Instance.HasData();
        }

        /// <summary>
        /// Nulling the three caches forces them to be rebuilt from the current QuestMap. Each quest
        /// is stopped before its map is cleared; a map that is still null is created instead.
        /// </summary>
        private void CleanUpQuestMaps()
        {
            // Flag to indicate that the mapping is stale
            _mutuallyExclusiveGroupIdMapping = null;
            
            // Flag to indicate that the mapping is stale
            _craftIdToQuestIdLockingMapping = null;
            
            // Flag to indicate that the mapping is stale
            _allParentsMapping = null;

            if (_completedQuests != null)
            {
                foreach (var entry in _completedQuests)
                    entry.Value.Stop();
                
                _completedQuests.Clear();
            }
            else
            {
                _completedQuests = new Dictionary<int, IQuest>();
            }

            if (_activeQuests != null)
            {
                foreach (var entry in _activeQuests)
                    entry.Value.Stop();
                
                _activeQuests.Clear();
            }
            else
            {
                _activeQuests = new Dictionary<int, IQuest>();
            }
            
            _questChainManager.CleanUp();
        }

        /// <summary>
        /// A completed quest goes to the completed map even if CanStart would pass. A quest that is
        /// neither complete nor startable ends up in neither map, but its tasks are still synced
        /// and it is still registered with the chain manager.
        /// </summary>
        private void ResetQuestMaps()
        {
            CleanUpQuestMaps();

            foreach (var quest in QuestMap)
            {
                var questId = quest.Key;
                var currentQuest = quest.Value;
                
                var tasks = quest.Value.Tasks;
                if (currentQuest.IsComplete)
                {
                    _completedQuests[questId] = currentQuest;
                }
                else if ( currentQuest.CanStart() )
                {
                    _activeQuests[questId] = currentQuest;
                    currentQuest.Start();                    
                }

                for ( var i = 0; i < tasks.Count; i++ )
                    tasks[i].SyncProgress();

                _questChainManager.AddQuest(currentQuest);
            }
            
            OnQuestMapReset();
            _questChainManager.ValidateChains();
        }

        /// <summary>
        /// Returns a copy, so callers can't alter the cached list. An unknown group gives an empty
        /// array.
        /// </summary>
        public int[] GetQuestIdsForMutuallyExclusiveGroupId(int groupId)
        {
            var questIds = MutuallyExclusiveGroupIdMapping.GetValueOrDefault(groupId);
            if (questIds == null)
            {
                return new int[0];
            }
            return questIds.ToArray();
        }
        
        /// <summary>
        /// Every quest with data is listed under whatever group id it carries, including 0.
        /// </summary>
        private Dictionary<int, List<int>> MutuallyExclusiveGroupIdMapping
        {
            get
            {
                if (_mutuallyExclusiveGroupIdMapping == null)
                {
                    _mutuallyExclusiveGroupIdMapping = new Dictionary<int, List<int>>();
                    foreach ( var kvp in QuestMap )
                    {
                        var questId = kvp.Key;
                        var quest = kvp.Value;
                        var questMessage = quest.GetData();
                        if (questMessage == null)
                            continue;
                        var id = questMessage.mutuallyExclusiveGroupId;
                        var questIds = _mutuallyExclusiveGroupIdMapping.GetValueOrCreateNew(id);
                        questIds.Add(questId);
                    }
                }
                
                return _mutuallyExclusiveGroupIdMapping;
            }
        }

        /// <summary>
        /// Only as current as the last reset or completion, because _completedQuests is cleared and
        /// refilled by ResetQuestMaps.
        /// </summary>
        public bool IsQuestIdCompleted(int questId)
        {
            return _completedQuests.ContainsKey(questId);
        }

        public bool IsChainQuest(IQuest quest)
        {
            return FindQuestChain(quest) != null;
        }

        /// <summary>
        /// Looks the chain up by the quest's ChainName; IsChainQuest is true exactly when this
        /// finds a registered chain.
        /// </summary>
        public QuestChain FindQuestChain(IQuest quest)
        {
            return _questChainManager.NamedQuestChain(quest.ChainName);
        }

        /// <summary>
        /// A chain quest uses its chain's final expiration cost; any other quest uses its own
        /// expirationRewardFavorCost.
        /// </summary>
        public int GetFinalChainExpirationRewardFavorCost(IQuest quest)
        {
            return !IsChainQuest(quest) ? quest.GetData().expirationRewardFavorCost : FindQuestChain(quest).FinalChainExpirationRewardCost;
        }

        /// <summary>
        /// Without buyReward, no cost or affordability check is made. With it, a cost of 0 or less
        /// is rejected, and so is a cost the player's Favor can't cover.
        /// </summary>
        bool CanCompleteExpiredQuest(IQuest quest, bool buyReward = true)
        {
            if ( !buyReward )
                return true;

            var rewardFavorCost = GetFinalChainExpirationRewardFavorCost(quest);

            if ( rewardFavorCost <= 0 )
                // No expiration reward price is not a valid number.
                return false;

            if (!Currency.CurrencyManager.Instance.CheckIfUserCanAfford(rewardFavorCost, Currency.CurrencyType.FAVORPOINTS))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example: for a chain A, B, C with buyReward set, completing B records B's progress,
        /// charges the chain's cost, records A and C, then runs OnQuestCompleted on the chain's
        /// final quest only. One change event is queued, for B with that cost. Without buyReward,
        /// only B's progress is recorded and the event carries a cost of 0.
        /// </summary>
        public bool CompleteExpiredQuest(int questId, bool buyReward = true)
        {
            var quest = LoadQuestById(questId);
            if (quest == null || !CanCompleteExpiredQuest(quest, buyReward))
                return false;

            CompleteExpiredQuestProgress(quest);

            var rewardFavorCost = 0;
            if (buyReward)
            {
                rewardFavorCost = GetFinalChainExpirationRewardFavorCost(quest);

                Currency.CurrencyManager.Instance.SpendCurrency(rewardFavorCost, Currency.CurrencyType.FAVORPOINTS);

                if (IsChainQuest(quest))
                {
                    var chain = _questChainManager.NamedQuestChain(quest.ChainName);

                    for ( var i = 0; i < chain.ChainQuestLength; i ++ )
                    {
                        var chainQuest = chain.GetQuestByIndex(i);
                        if (quest.Id != chainQuest.Id)
                        {
                            CompleteExpiredQuestProgress(chainQuest);
                        }
                    }
                    
                    chain.FinalQuest.OnQuestCompleted();
                }else{
                    quest.OnQuestCompleted();
                }
            }
            
            var ce = new CompleteExpiredQuestChangeEventMessage(quest.Id, rewardFavorCost);
            ChangeEventController.Instance.AddChangeEvent(ce);

            OnExpiredQuestComplete(quest);
            
            // NOTE: Refresh QuestMap
            ResetQuestMaps();

            return true;
        }


        /// <summary>
        /// A quest that was never started has a start recorded first, so the shared model sees a
        /// start before the completion.
        /// </summary>
        void CompleteExpiredQuestProgress(IQuest quest)
        {
            if ( !GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.HasQuestIdBeenStarted(quest.Id) )
            {
                // Need to include a Quest start the first time around.
                GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.StartQuest(quest.Id);
            }
            
            CompleteQuestProgress(quest);
        }

        public void QuestTaskStarted(IQuestTask task)
        {
            OnQuestTaskStarted(task);
        }

        /// <summary>
        /// The progress change event is queued even for a quest that isn't loaded; only the Touch
        /// and the listener event need the quest to be in QuestMap.
        /// </summary>
        public void QuestTaskProgress(IQuestTask task)
        {
            if (task.ShouldSendChangeEventOnProgress())
            {
                var ce = new QuestTaskChangeEventMessage(task.QuestId, task.GetProgress(), task.TaskIndex, task.GetTaskType().GetIntValue());
                ChangeEventController.Instance.AddChangeEvent(ce);
            }

            if ( !QuestMap.ContainsKey(task.QuestId) )
                // Can't handle quest events if the quest isn't loaded.
                return;            
            
            var quest = QuestMap[task.QuestId];
            quest.Touch();

            OnQuestTaskProgress(task);
        }
 
        public void QuestTaskStopped(IQuestTask task)
        {
            OnQuestTaskStopped(task);
        }
 
        public void QuestTaskComplete(IQuestTask task)
        {
            OnQuestTaskComplete(task);
        }

        /// <summary>
        /// A quest with no stored progress counts as starting for the first time. In that case a
        /// start event is queued, the start is stored, each task syncs and then updates, and
        /// listeners are told. Otherwise the tasks only update, with no sync, no Touch and no
        /// OnQuestStarted.
        /// </summary>
        public void QuestStarted(IQuest quest)
        {
            var questId = quest.Id;
            
            
            if (GameContextModel<SharedQuestProgressMapMessage,
                    QuestProgressDictionary>.Instance.GetProgressForQuest(questId) == null)
            {
                var ce = new StartQuestChangeEventMessage(questId);
                ChangeEventController.Instance.AddChangeEvent(ce);
                
                // Note: store quest start with progress directly.
                GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.StartQuest(questId);
                
                foreach ( var task in quest.Tasks )
                {
                    task.SyncProgress();
                    task.UpdateProgressAndCompleteIfNeeded();
                }
                
                quest.Touch();
                OnQuestStarted(quest);
            }
            else
            {
                foreach (var task in quest.Tasks)
                {
                    task.UpdateProgressAndCompleteIfNeeded();
                }
            }
        }
        

        public void QuestComplete(IQuest quest)
        {
            // Completion is deferred to a coroutine, so nothing is recorded during the calling
            // frame.
            StartCoroutine(DelayedQuestComplete(quest));
        }
        
        System.Collections.IEnumerator DelayedQuestComplete(IQuest quest)
        {
            // Waits one frame, then for as long as the blocking-call wait reports it is still
            // running.
            yield return null;

            var wr = new WaitUntilNoBlockingCallRequest();
            while (wr.MoveNext())
                yield return null;

            // CanComplete is checked again after the wait, because the quest's state may have
            // changed while waiting.
            if ( !quest.CanComplete() )
                yield break;

            // The quest leaves the active map even if it was already completed; the next check
            // then stops a second change event and a second round of child starts.
            _activeQuests.Remove(quest.Id);

            if ( _completedQuests.ContainsKey(quest.Id) )
                yield break;
            
            var ce = new QuestCompleteChangeEventMessage(quest.Id);
            ChangeEventController.Instance.AddChangeEvent(ce);

            CompleteQuestProgress(quest);

            var questMessage = quest.GetData();
            // Children are checked only after this quest's progress has been recorded. Child ids
            // that aren't loaded are skipped.
            if ( questMessage.childIds != null )
            {
                foreach (int childId in questMessage.childIds)
                {
                    if ( !QuestMap.ContainsKey(childId) )
                        continue;

                    IQuest child = QuestMap[childId];
                    if (child.CanStart())
                    {
                        _activeQuests[childId] = child;
                        child.Start();
                    }
                }
            }

            quest.OnQuestCompleted();
            OnQuestComplete(quest);
        }

        /// <summary>
        /// The single place where progress is recorded: the quest moves from the active map to the
        /// completed map, and the shared progress model marks it complete.
        /// </summary>
        void CompleteQuestProgress(IQuest quest)
        {
            _activeQuests.Remove(quest.Id);

            _completedQuests[quest.Id] = quest;
            
            GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.CompleteQuest(quest.Id);
        }

        /// <summary>
        /// Follows both parentIds and orParentIds transitively, so a grandparent counts as well.
        /// </summary>
        public bool IsQuestIdInRecursiveParentsForQuestId(int parentQuestId, int questId)
        {
            return AllParentsForQuestId(questId).Contains(parentQuestId);
        }

        /// <summary>
        /// Results stay cached until CleanUpQuestMaps nulls the whole mapping.
        /// </summary>
        private HashSet<int> AllParentsForQuestId(int questId)
        {
            if (_allParentsMapping == null)
                _allParentsMapping = new Dictionary<int, HashSet<int>>();

            if (!_allParentsMapping.ContainsKey(questId))
            {
                _allParentsMapping[questId] = ComputeAllParentsForQuestId(questId);
            }
            return _allParentsMapping[questId];
        }
        
        /// <summary>
        /// Breadth-first walk over the ancestors. Example: if quest 5 has parent 3 and quest 3 has
        /// parents 1 and 2, the result is {3, 1, 2}. An ancestor that isn't loaded, or that has no
        /// data, is left out of the result, and its own parents are not followed.
        /// </summary>
        private HashSet<int> ComputeAllParentsForQuestId(int questId)
        {
            var result = new HashSet<int>();
            var queue = new Queue<int>();
            
            var currentQuest = LoadQuestById(questId);
            if (currentQuest == null)
                return result;
                
            var currentMessage = currentQuest.GetData();
            if (currentMessage == null)
                return result;

            // Initial loading of current parents.
            EnqueueAllParentsForMessage(queue, result, currentMessage);
            
            // Load Recursive Parents
            while (queue.Count > 0)
            {
                int parentId = queue.Dequeue();
                currentQuest = LoadQuestById(parentId);
                if (currentQuest != null)
                {
                    currentMessage = currentQuest.GetData();
                    if ( currentMessage == null )
                        continue;
                    
                    EnqueueAllParentsForMessage(queue, result, currentMessage);
                    // An id is added only after its parents are queued, so it can be queued twice
                    // before its first dequeue. The repeat just adds it again, and once an id is
                    // in the set it is never queued again, which ends any cycle.
                    result.Add(parentId);
                }
            }

            return result;
        }

        private void EnqueueAllParentsForMessage(Queue<int> queue, HashSet<int> parents, QuestMessage message)
        {
            if (message.parentIds != null)
            {
                for (int i = 0; i < message.parentIds.Length; i++)
                {
                    var parentId = message.parentIds[i];
                    EnqueueIfNotInAllParents(queue, parents, parentId);
                }
            }
            if (message.orParentIds != null)
            {
                for (int i = 0; i < message.orParentIds.Length; i++)
                {
                    var parentId = message.orParentIds[i];
                    EnqueueIfNotInAllParents(queue, parents, parentId);
                }
            }
        }

        /// <summary>
        /// Checks only the result set, not the queue, so an id already waiting in the queue can be
        /// queued again.
        /// </summary>
        private void EnqueueIfNotInAllParents(Queue<int> queue, HashSet<int> parents, int parentQuestId)
        {
            if (parents.Contains(parentQuestId))
            {
                // This parent has already been visited.
                return;
            }
            queue.Enqueue(parentQuestId);
        }
    }
}
