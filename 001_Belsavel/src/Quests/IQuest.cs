/*
 * Describes a quest: its id, rewards, tasks, read-only state flags and data message. Lifecycle
 * calls start, stop, touch and complete it, and tasks can be found by index or type. Chain members
 * report whether the quest has several parents and whether a given quest id is one of them.
 */
using Belsavel.Core.GameContext;
using Belsavel.Rewards;

using System.Collections.Generic;

namespace Belsavel.Quests
{
	public interface IQuest
	{
		int Id { get; }
		List<IReward> Rewards { get; }
		List<IQuestTask> Tasks { get; }
		
		int DisplayOrderFlag { get; }
		
		bool IsGuided { get; }
		bool IsTutorial { get; }
		bool IsNew { get; set; }
		bool IsAutoStart { get; }
		bool IsRecurring { get; }
		bool IsCrossPromoQuest { get; }
		bool IsFeatured { get; }
		bool IsTimeDependent { get; }
		bool IsComplete { get; }
		bool IsVisible { get; }
		bool IsExpired { get; }
		
		bool HasExpiredView { get; }
		long LastTouchedTime { get; }
		
		QuestMessage GetData();
		
		void CompleteIfPossible();
		
		bool CanStart();
		bool CanComplete();
		void OnQuestCompleted();

		void Start();
		void Stop();
		
		void Touch();
		
		IQuestTask GetTaskWithIndex(int taskIndex);
		List<IQuestTask> GetTasksWithType(QuestTaskType type);
		
		long GetTimeRemaining();
		
		string ChainName { get; }
		bool HasMultipleParents { get; }
		bool IsMyParent(int parentQuestId);
	}
}
