/*
 * Keeps each quest's progress in the model's Data map, keyed by quest id, and creates the map on
 * the first start. CompleteQuest and SkipQuestTask work on the entry that StartQuest writes. A
 * quest completed before it was started gets a fresh entry first. Skipping a task of a quest that
 * was never started records nothing.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
    /// <summary>
    /// The player's progress on each quest started, by quest id. Starting, completing and skipping
    /// are recorded here at once; the quest manager queues the change events.
    /// </summary>
    public class QuestProgressDictionary : GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>
    {
        public QuestProgressMessage GetProgressForQuest(int questId)
        {
            // A null Data means no quest has started yet.
            return Data == null ? null : Data.data.GetValueOrDefault(questId);
        }

        public bool HasQuestIdBeenStarted(int questId)
        {
            return GetProgressForQuest(questId) != null;
        }

        public void StartQuest(int questId)
        {
            if (Data == null)
            {
                Data = new SharedQuestProgressMapMessage();
            }
            // Starting a quest again replaces its entry, which drops any completion flag and
            // skipped tasks recorded before.
            Data.data[questId] = new QuestProgressMessage { startTime = TimeUtils.Now, skippedTaskIds = new List<int>() };
        }

        public void CompleteQuest(int questId)
        {
            if (!HasQuestIdBeenStarted(questId))
            {
                StartQuest(questId);
            }
            GetProgressForQuest(questId).isComplete = true;
        }

        public void SkipQuestTask(IQuestTask task)
        {
            QuestProgressMessage progress = GetProgressForQuest(task.QuestId);
            if (progress == null)
            {
                return;
            }

            if (progress.skippedTaskIds == null)
            {
                progress.skippedTaskIds = new List<int>();
            }
            progress.skippedTaskIds.Add(task.TaskIndex);
        }
    }
}
