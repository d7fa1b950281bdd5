/*
 * A quest task with progress and target as double or int, a skip cost, and calls to start, stop,
 * sync and update its progress.
 */
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	public interface IQuestTask
	{
		// Properties
		int QuestId { get; }
		int TaskIndex { get; }
		int SkipCost { get; }
		bool IsCrossPromoQuestTask { get; }
		bool ActionButtonShouldDismissQuestView { get; }
		
		// Methods
		bool IsComplete();
		double GetProgress();
		double GetTarget();
		int GetProgressAsInt();
		int GetTargetAsInt();
		QuestTaskType GetTaskType();
		void Start();
		void Stop();
		bool ShouldSendChangeEventOnProgress();
		
		QuestTaskMessage GetData();
		
		void SyncProgress();
		bool Skip();

		void UpdateProgressAndCompleteIfNeeded();
		bool UpdateProgress();
	}

	public static class IQuestTaskExtensions
	{
		/// <summary>
		/// Identifies a task by its quest and its index in the quest.
		/// </summary>
		public static int GetTaskHashCode(this IQuestTask task)
		{
			// Multiplies the quest id by 397 and XORs in the task index, inside unchecked so
			// overflow wraps. For example, quest 2 and task 3 give 794 ^ 3 = 793. Different tasks
			// can share a value.
			return unchecked(task.QuestId * 397 ^ task.TaskIndex);
		}
	}
}
