/*
 * Variant of the item-have task that stops recounting once complete, so its progress stays at the
 * value reached even if the items are later lost.
 */
#region Usings

using Belsavel.Core.GameContext;

#endregion

namespace Belsavel.Quests
{
	internal class HaveItemOnceQuestTask : HaveItemQuestTask
	{	
		public HaveItemOnceQuestTask( QuestTaskMessage message, IQuest quest ) : base( message, quest ) {}
		
		protected override bool CanStillUpdateWhenComplete()
		{
			return false;
		}

		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskItemHaveOnce;
		}
		
		public override bool UpdateProgress()
		{
			if (!IsComplete())
			{
				return base.UpdateProgress();
			}
			return false; // Task is complete, no point updating Progress
		}
	}
}
