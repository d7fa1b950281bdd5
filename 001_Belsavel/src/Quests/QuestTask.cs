/*
 * Implements a quest task that keeps its progress in the quest's shared progress message, listens
 * to game events while started, and reports progress and completion to the quest manager. The
 * constructor builds matchers from the message criteria, loads the quest's progress message and
 * lets the subclass choose its change-event mode. After Start attaches the subclass to events,
 * each event is filtered by the criteria and passed to HandleReceivedEvent; a true result reports
 * progress and, once the task is complete, runs CompleteTask, which may Stop the task. Skip spends
 * favor points, marks the task skipped in the shared model and reloads progress before completing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.CellBoard;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
    public abstract class QuestTask : IEventListener, IQuestTask
    {
        protected IQuest _quest;
        protected QuestTaskMessage _taskMessage;
        protected QuestProgressMessage _progressMessage;

        /// <summary>
        /// Set by the subclass in SetSendChangeEventMode and read only by
        /// ShouldSendChangeEventOnProgress.
        /// </summary>
        protected SendQTChangeEventMode _sendCEMode;
        /// <summary>
        /// Stays null when the message has no criteria, in which case MatchesCriteria accepts every
        /// event.
        /// </summary>
        protected List<IRequirementMatcher> _criteria;
        /// <summary>
        /// Guards Start and Stop so that attaching, detaching and the manager notices happen once
        /// per start/stop pair.
        /// </summary>
        private bool _started = false;

        public abstract void AttachToEvents();
        protected abstract void SetSendChangeEventMode();
        protected abstract bool HandleReceivedEvent(IEvent eventReceived);
        public abstract void DetachFromEvents();
        public abstract QuestTaskType GetTaskType();

        /// <summary>
        /// SetSendChangeEventMode is a virtual call made from this constructor, so the subclass
        /// override runs before the subclass constructor body and can rely only on state already
        /// set here.
        /// </summary>
        public QuestTask(QuestTaskMessage message, IQuest quest)
        {
            this._taskMessage = message;
            this._quest = quest;

            if (_taskMessage != null && _taskMessage.criteria != null && _taskMessage.criteria.Length > 0)
                SetupCriteria();

            // With a null quest the progress message stays null, so progress and custom target
            // read as 0 and IsComplete returns false.
            SyncProgress();

            SetSendChangeEventMode();
        }

        /// <summary>
        /// AND requires every matcher to accept an event; a subclass returning OR accepts an event
        /// that any single matcher accepts.
        /// </summary>
        protected virtual QuestTaskCriterionType CriterionType
        {
            get { return QuestTaskCriterionType.AND; }
        }

        // public accessor

        public int QuestId
        {
            get { return _taskMessage.questId; }
        }

        public int TaskIndex
        {
            get { return _taskMessage.taskIndex; }
        }

        public List<IRequirementMatcher> Criteria
        {
            get { return _criteria; }
        }
        
        /// <summary>
        /// Example: skipCost 100, target 10, progress 4, delta 3 gives 100*6/3 = 200, capped to
        /// 100; with delta 0 it gives 100*6/10 = 60. A complete task or a zero skipCost costs 0.
        /// </summary>
        public int SkipCost
        {
            get
            {
                if (_taskMessage.skipCost > 0 && !IsComplete())
                {
                    // Progress and target are truncated to int before the remaining amount is
                    // taken.
                    int curProgress = (int)GetProgress();
                    int target = (int)GetTarget();

                    int skipCost = _taskMessage.skipCost;

                    // This computes the remaining price to skip the task
                    double cost;
                    if (_taskMessage.delta > 0)
                    {
                        cost = (skipCost * (((double)(target - curProgress)) / _taskMessage.delta));

                        if (cost > skipCost)
                        {
                            cost = skipCost;
                        }
                    }
                    else
                    {
                        cost = (skipCost * (((double)(target - curProgress)) / target));
                    }

                    // Rounds a partial price up, e.g. 100*2/3 = 66.67 becomes 67.
                    return (int)Math.Ceiling(cost);
                }
                return 0;
            }
        }

        public bool IsSkipped
        {
            get
            {
                // Skipped tasks are recorded by task index in the shared progress message.
                return _progressMessage.skippedTaskIds != null && _progressMessage.skippedTaskIds.Contains(TaskIndex);
            }
        }

        public virtual bool ActionButtonShouldDismissQuestView
        {
            get { return true; }
        }

        // public function

        public QuestTaskMessage GetData()
        {
            return _taskMessage;
        }

        public void SyncProgress()
        {
            if (_quest != null)
            {
                _progressMessage = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest(_quest.Id);
            }
        }

        public void Start()
        {
            // Does nothing if already started, or if the task is complete and the subclass does
            // not allow updates after completion.
            if (!_started && !(IsComplete() && !CanStillUpdateWhenComplete()))
            {
                _started = true;
                AttachToEvents();
                QuestManager.Instance.QuestTaskStarted(this);
            }
        }

        public void Stop()
        {
            if (_started)
            {
                DetachFromEvents();
                _started = false;
                QuestManager.Instance.QuestTaskStopped(this);
            }
        }

        public virtual bool IsComplete()
        {   
            if (_progressMessage == null)
            {
                return false;
            }

            // A skipped task counts as complete even when its stored progress is below the target.
            return (GetProgress() >= GetTarget()) || IsSkipped;
        }

        public double GetProgress()
        {
            // If the task was skipped, it should return the target.
            if (_progressMessage == null)
            {
                return 0;
            }

            if (IsSkipped)
            {
                // A skipped task reports its full target so its displayed progress matches its
                // complete state.
                return GetTarget();
            }

            return _progressMessage.GetProgressForTaskIndex(_taskMessage.taskIndex);
        }

        public int GetProgressAsInt()
        {
            if (_progressMessage == null)
            {
                return 0;
            }

            if (IsSkipped)
            {
                return GetTargetAsInt();
            }

            double progress = _progressMessage.GetProgressForTaskIndex(_taskMessage.taskIndex);
            // The stored double is rounded through MathUtils rather than truncated.
            return MathUtils.RoundDoubleToInt(progress);
        }

        public void SetProgress(double newValue)
        {
            if (_progressMessage != null)
            {
                _progressMessage.SetProgressForTaskIndex(_taskMessage.taskIndex, newValue);
            }
        }

        public void AddToProgress(double delta)
        {
            if (_progressMessage != null)
            {
                // Builds on GetProgress, so for a skipped task the delta is added to the target
                // rather than to the stored value.
                _progressMessage.SetProgressForTaskIndex(_taskMessage.taskIndex,  GetProgress() + delta);
            }
        }

        public double GetTarget()
        {
            // A positive custom target from the progress message overrides the message value; zero
            // or a negative value falls back to it.
            double customTarget = GetCustomTarget();
            if (customTarget > 0){
                return customTarget;
            }
            return _taskMessage.value;
        }

        public int GetTargetAsInt()
        {
            double customTarget = GetCustomTarget();
            if (customTarget > 0){
                return MathUtils.RoundDoubleToInt(customTarget);
            }
            return _taskMessage.value;
        }

        private double GetCustomTarget()
        {
            if (_progressMessage == null)
            {
                return 0;
            }

            return _progressMessage.GetCustomTargetForTaskIndex( _taskMessage.taskIndex);
        }

        // protected function

        protected virtual void SetupCriteria()
        {
            // One criterion entry can add several matchers, one per field that is set, all in one
            // flat list, so under AND every set field of every entry has to match.
            _criteria = new List<IRequirementMatcher>();

            foreach (var taskCriteria in _taskMessage.criteria)
            {
                if (taskCriteria.itemId > 0)
                {
                    var itemMatcher = new ItemMatcher();
                    itemMatcher.SetValueToCompare(taskCriteria.itemId, true);

                    _criteria.Add(itemMatcher);
                }

                if (taskCriteria.category > 0)
                {
                    var categoryMatcher = new CategoryMatcher();
                    categoryMatcher.SetValueToCompare(taskCriteria.category, taskCriteria.subcategory);
                    _criteria.Add(categoryMatcher);
                }

                if (!string.IsNullOrEmpty(taskCriteria.name))
                {
                    var keyValueMatcher = new KeyValueMatcher();
                    keyValueMatcher.SetValueToCompare("QuestCriterionMessage.name", taskCriteria.name);
                    _criteria.Add(keyValueMatcher);
                }

                if (taskCriteria.rating > 0)
                {
                    var matcher = new MinRatingMatcher();
                    matcher.SetValueToCompare("QuestCriterionMessage.rating", taskCriteria.rating);

                    _criteria.Add(matcher);
                }

                // The exact target is compared with the event's exact value, as in the subclasses.
                if (taskCriteria.exactTarget != null && taskCriteria.exactTarget != "")
                {
                    var matcher = new MinRatingMatcher();
                    // int.Parse throws a FormatException if exactTarget is not an integer string,
                    // which would surface from the constructor.
                    matcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(taskCriteria.exactTarget));
                    _criteria.Add(matcher);
                }
            }
        }

        public bool Skip()
        {
            // The expiry check comes first, so no currency is spent on an expired quest; a failed
            // spend leaves the task untouched and returns false.
            if (!_quest.IsExpired && CurrencyManager.Instance.SpendCurrency(SkipCost, CurrencyType.FAVORPOINTS))
            {
                var skipTaskEvent = new SkipQuestTaskChangeEventMessage(_taskMessage.questId, this.TaskIndex, this.SkipCost);
                ChangeEventController.Instance.AddChangeEvent(skipTaskEvent);

                // add skip reward item to player inventory
                if (_taskMessage.skipRewardItemId > 0 && _taskMessage.skipRewardItemQuantity > 0)
                {
                    // Only tops storage up to the reward quantity: with 2 stored and a quantity of
                    // 5 it stores 3, and with 5 or more stored it stores nothing.
                    var numInStorage = BoardStorageManager.Instance.GetNumberInStorage(_taskMessage.skipRewardItemId);
                    if ( numInStorage < _taskMessage.skipRewardItemQuantity)
                    {
                        BoardStorageManager.Instance.StoreBoardItem(_taskMessage.skipRewardItemId, _taskMessage.skipRewardItemQuantity - numInStorage, true, true);
                    }
                }

                // The skip is written to the shared model and then reloaded, so IsComplete sees
                // the task index in skippedTaskIds when CompleteTask runs.
                GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.SkipQuestTask(this);
                SyncProgress();
                CompleteTask();
                return true;
            }
            return false;
        }

        private bool MatchesCriteria(IMatchable eventReceived)
        {
            // No criteria means every event matches.
            if (_criteria != null && _criteria.Count > 0)
            {
                if (CriterionType == QuestTaskCriterionType.AND)
                {
                    for (int i = 0; i < _criteria.Count; i++)
                    {
                        var criteria = _criteria[i];

                        if (!criteria.Matches(eventReceived))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if (CriterionType == QuestTaskCriterionType.OR)
                {
                    for (int i = 0; i < _criteria.Count; i++)
                    {
                        var criteria = _criteria[i];
                        
                        if (criteria.Matches(eventReceived))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        public void OnEventReceived(IEvent eventReceived)
        {
            if (!_quest.IsExpired)
            {
                // Events that are not IMatchable skip criteria filtering and go straight to the
                // subclass.
                if (!(eventReceived is IMatchable) || MatchesCriteria(eventReceived as IMatchable))
                {
                    // Progress is reported only when the subclass says the event changed
                    // something.
                    if (this.HandleReceivedEvent(eventReceived))
                    {
                        this.OnTaskProgressed();
                    }
                }
            }
        }

        protected void OnTaskProgressed()
        {
            // The manager hears about progress before the completion check, so a completing event
            // yields a progress notice followed by a completion notice.
            QuestManager.Instance.QuestTaskProgress(this);

            if (this.IsComplete())
            {
                CompleteTask();
            }
        }

        // private function

        private void CompleteTask()
        {
            // Asks the quest to complete, stops this task if the quest finished or the task cannot
            // keep updating, and sends the completion notice in both cases.
            if (this.IsComplete())
            {
                _quest.CompleteIfPossible();
                if (_quest.IsComplete || !CanStillUpdateWhenComplete())
                {
                    this.Stop();
                }

                QuestManager.Instance.QuestTaskComplete(this);
            }
        }

        /// <summary>
        /// Override to return true for tasks that keep listening and updating after reaching their
        /// target.
        /// </summary>
        protected virtual bool CanStillUpdateWhenComplete()
        {
            return false;
        }

        // changeEvent related

        public bool ShouldSendChangeEventOnProgress()
        {
            // Unknown modes send nothing.
            switch (_sendCEMode)
            {
                case SendQTChangeEventMode.NeverSend:
                    return false;

                case SendQTChangeEventMode.SendOnCompletion:
                    return IsComplete();

                case SendQTChangeEventMode.AlwaysSend:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Polling path: the subclass recomputes progress in UpdateProgress; the base
        /// UpdateProgress returns false, so for tasks that do not override it this does nothing.
        /// </summary>
        public void UpdateProgressAndCompleteIfNeeded()
        {
            if (!IsComplete() || CanStillUpdateWhenComplete() ) {
                if (UpdateProgress())
                {
                    this.OnTaskProgressed();
                }
            }
        }
        
        /// <summary>
        /// True for the four binary task types: install, level-up, login and reach-island.
        /// </summary>
        public bool IsCrossPromoQuestTask
        {
            get
            {
                return (this.GetTaskType() == QuestTaskType.QuestTaskInstallBinary ||
                        this.GetTaskType() == QuestTaskType.QuestTaskLevelUpBinary ||
                        this.GetTaskType() == QuestTaskType.QuestTaskLoginBinary ||
                        this.GetTaskType() == QuestTaskType.QuestTaskReachIslandBinary);
            }
        }

        public virtual bool UpdateProgress() {
            return false;
        }


        /// <summary>
        /// Chosen through the CriterionType property and used only in MatchesCriteria.
        /// </summary>
        protected enum QuestTaskCriterionType
        {
            AND,
            OR
        }
    }
}
