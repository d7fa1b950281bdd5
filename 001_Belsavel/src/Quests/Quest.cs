/*
 * Wraps a quest message and builds its tasks through the task factory at construction, skipping
 * any task the factory returns as null. Progress is not stored here. Completion, expiry and start
 * time are read by quest id from the shared quest progress dictionary on every call. CanStart and
 * CanComplete combine that progress with the release time, the player's level, the parent quests
 * and task completion. Start and Stop pass on to the tasks, and CompleteIfPossible hands the quest
 * to the quest manager when CanComplete holds.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Rewards;

namespace Belsavel.Quests
{
    /// <summary>
    /// A quest as the server describes it, with its tasks and the player's progress on it. Its
    /// rewards are made from its own reward fields and applied when it completes.
    /// </summary>
    public class Quest : IQuest, IRewardDescriptor
    {
        /// <summary>
        /// Every property reads straight from this message, so changes made to it elsewhere show up
        /// in them.
        /// </summary>
        private readonly QuestMessage _message;
        /// <summary>
        /// Holds only the tasks the factory could make, so it can be shorter than message.tasks.
        /// </summary>
        private readonly List<IQuestTask> _tasks = new List<IQuestTask>();
        /// <summary>
        /// Built on the first read of Rewards and then kept.
        /// </summary>
        private List<IReward> _rewards;

        public Quest(QuestMessage message)
        {
            _message = message;
            if (message.tasks != null)
            {
                foreach (QuestTaskMessage taskMessage in message.tasks)
                {
                    IQuestTask task = QuestTaskFactory.MakeQuestTask(taskMessage, this);
                    if (task != null)
                    {
                        _tasks.Add(task);
                    }
                }
            }
        }

        public int Id { get { return _message.questId; } }
        public string Title { get { return _message.title; } }
        public string AchievementId { get { return _message.achievementId; } }
        public string ChainName { get { return _message.chainName; } }

        public List<IReward> Rewards
        {
            get
            {
                if (_rewards == null)
                {
                    IRewardFactory factory = RewardFactoryManager.GetFactory();
                    // With no factory the quest gets an empty list, and that list is cached like
                    // any other.
                    _rewards = factory == null ? new List<IReward>() : factory.MakeRewardsWithDescriptor(this);
                }
                return _rewards;
            }
        }

        public List<IQuestTask> Tasks { get { return _tasks; } }

        public int DisplayOrderFlag { get { return _message.displayPriority; } }

        /// <summary>
        /// Each flag tests customType for equality, so a quest holds at most one of these custom
        /// types.
        /// </summary>
        public bool IsGuided { get { return IsCustomType(QuestMessage.CustomType.Guided); } }
        public bool IsTutorial { get { return IsCustomType(QuestMessage.CustomType.Tutorial); } }
        public bool IsAutoStart { get { return IsCustomType(QuestMessage.CustomType.HiddenAutoStart); } }
        public bool IsRecurring { get { return IsCustomType(QuestMessage.CustomType.Recurring); } }
        public bool IsFeatured { get { return IsCustomType(QuestMessage.CustomType.Featured); } }

        /// <summary>
        /// Hidden triggers and hidden auto-start quests run without being listed.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // A quest with any other custom type, or with none, is visible.
                return !IsCustomType(QuestMessage.CustomType.HiddenTrigger) && !IsCustomType(QuestMessage.CustomType.HiddenTriggerNoPopup) && !IsAutoStart;
            }
        }

        public bool IsCrossPromoQuest
        {
            get { return _tasks.Exists(task => task.IsCrossPromoQuestTask); }
        }

        /// <summary>
        /// Set when the player starts the quest for the first time, cleared once it has been seen.
        /// </summary>
        public bool IsNew { get; set; }

        public bool IsTimeDependent
        {
            // A positive value in either field makes the quest timed; zero means no limit of that
            // kind.
            get { return _message.expirationTime > 0 || _message.timeLimit > 0; }
        }

        public bool IsComplete
        {
            get
            {
                QuestProgressMessage progress = Progress;
                return progress != null && progress.isComplete;
            }
        }

        public bool IsExpired
        {
            get
            {
                QuestProgressMessage progress = Progress;
                // An expiry recorded in progress holds even if time remains.
                if (progress != null && progress.isExpired)
                {
                    return true;
                }
                // A completed quest never expires by time. For example, expirationTime 1000 with
                // now at 1200 leaves -200, so an incomplete quest counts as expired.
                return !IsComplete && IsTimeDependent && GetTimeRemaining() <= 0;
            }
        }

        public bool HasExpiredView { get { return _message.expirationView != null; } }

        public long LastTouchedTime { get; private set; }

        public QuestMessage GetData()
        {
            return _message;
        }

        public void CompleteIfPossible()
        {
            if (CanComplete())
            {
                QuestManager.Instance.QuestComplete(this);
            }
        }

        /// <summary>
        /// A quest starts once released, within the player's level range, after all its parents and
        /// one of its or-parents are complete.
        /// </summary>
        public bool CanStart()
        {
            // Completed or expired quests never start again.
            if (IsComplete || IsExpired || _message.releaseTime > TimeUtils.Now)
            {
                return false;
            }

            UserInfo userInfo = GameContextModel<IUserInfoMessage, UserInfo>.Instance;
            // Level bounds apply only when user info has data, and a bound of 0 means no bound:
            // minLevel 5 with maxLevel 0 admits level 5 and up.
            if (userInfo.HasData() && ((_message.minLevel > 0 && userInfo.Level < _message.minLevel) || (_message.maxLevel > 0 && userInfo.Level > _message.maxLevel)))
            {
                return false;
            }

            // A null parent array counts as empty, so a quest with no parents passes this loop.
            foreach (int parentId in _message.parentIds ?? new int[0])
            {
                if (!IsQuestComplete(parentId))
                {
                    return false;
                }
            }

            int[] orParentIds = _message.orParentIds ?? new int[0];
            // Or-parents need just one completed quest, and an empty list sets no condition.
            return orParentIds.Length == 0 || Array.Exists(orParentIds, IsQuestComplete);
        }

        public bool CanComplete()
        {
            // A quest with no tasks can complete once it is neither complete nor expired, because
            // TrueForAll on an empty list is true.
            return !IsComplete && !IsExpired && _tasks.TrueForAll(task => task.IsComplete());
        }

        /// <summary>
        /// Credits the quest's rewards to the player.
        /// </summary>
        public void OnQuestCompleted()
        {
            foreach (IReward reward in Rewards)
            {
                reward.Apply();
            }
        }

        public void Start()
        {
            // Read before the manager is told, so it reflects whether any progress existed before
            // this start.
            IsNew = Progress == null;
            QuestManager.Instance.QuestStarted(this);
            foreach (IQuestTask task in _tasks)
            {
                task.Start();
            }
        }

        public void Stop()
        {
            foreach (IQuestTask task in _tasks)
            {
                task.Stop();
            }
        }

        public void Touch()
        {
            LastTouchedTime = TimeUtils.Now;
        }

        public IQuestTask GetTaskWithIndex(int taskIndex)
        {
            // Matches each task's own TaskIndex, not its list position, and gives null when none
            // matches.
            return _tasks.Find(task => task.TaskIndex == taskIndex);
        }

        public List<IQuestTask> GetTasksWithType(QuestTaskType type)
        {
            return _tasks.FindAll(task => task.GetTaskType() == type);
        }

        /// <summary>
        /// Seconds left before the quest expires, by its expiration time or its time limit from its
        /// start; long.MaxValue for a quest without either.
        /// </summary>
        public long GetTimeRemaining()
        {
            long now = TimeUtils.Now;
            // Starting at long.MaxValue lets Math.Min pick the tighter limit. An expiration in 300
            // s and a 600 s limit started 400 s ago give min(300, 200) = 200.
            long remaining = long.MaxValue;
            if (_message.expirationTime > 0)
            {
                remaining = _message.expirationTime - now;
            }

            QuestProgressMessage progress = Progress;
            // The time limit counts only once a start time is recorded; before that, only the
            // expiration time applies.
            if (_message.timeLimit > 0 && progress != null && progress.startTime > 0)
            {
                remaining = Math.Min(remaining, progress.startTime + _message.timeLimit - now);
            }
            return remaining;
        }

        public bool HasMultipleParents
        {
            // And-parents and or-parents are counted together, so one of each already gives true.
            get { return (_message.parentIds ?? new int[0]).Length + (_message.orParentIds ?? new int[0]).Length > 1; }
        }

        public bool IsMyParent(int parentQuestId)
        {
            // Either kind of parent counts; QuestChain uses this to put a quest after its parents.
            return Array.IndexOf(_message.parentIds ?? new int[0], parentQuestId) >= 0 || Array.IndexOf(_message.orParentIds ?? new int[0], parentQuestId) >= 0;
        }

        #region IRewardDescriptor
        public int Cash { get { return _message.rewardCash; } }
        public int Cash2 { get { return _message.rewardSecondary; } }
        public int Experience { get { return _message.rewardExperience; } }
        public int FavorPoints { get { return _message.rewardFavorPoints; } }
        public int Food { get { return _message.rewardFood; } }
        public int Stars { get { return _message.rewardStars; } }
        public int Energy { get { return _message.rewardEnergy; } }
        public int ItemId { get { return _message.rewardItemId; } }
        public int ItemQuantity { get { return _message.rewardItemQuantity; } }
        public ICurrencyReward CurrencyReward { get { return _message.GetCurrencyReward(); } }
        /// <summary>
        /// Quest rewards are given without a storage space check.
        /// </summary>
        public bool CheckStorageCapacity { get { return false; } }
        public bool ApplyItemReward { get { return true; } }
        public int UnlockItemId { get { return _message.rewardUnlockItemId; } }
        public int UnlockCraftId { get { return _message.rewardUnlockCraftId; } }
        public int UnlockExpansionId { get { return _message.rewardUnlockExpansionId; } }
        #endregion

        private QuestProgressMessage Progress
        {
            // Looked up on every read, so progress updates show at once.
            get { return GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest(Id); }
        }

        private bool IsCustomType(QuestMessage.CustomType type)
        {
            return _message.customType == (int)type;
        }

        private static bool IsQuestComplete(int questId)
        {
            // A parent quest with no progress entry counts as not complete.
            QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest(questId);
            return progress != null && progress.isComplete;
        }
    }
}
