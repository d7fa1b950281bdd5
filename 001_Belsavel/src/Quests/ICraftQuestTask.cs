/*
 * Interface exposing a task's requirement matchers, plus extension methods that ask whether a
 * given item or craft id satisfies any of them. The id is wrapped in a small IItemMatchable object
 * so the matchers can test it.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Quests
{
	public interface ICraftQuestTask
	{
		List<IRequirementMatcher> Criteria { get; }
	}

	public static class ICraftQuestTaskExtensions
	{
		private class TestItemMatchable : IItemMatchable, IMatchable
		{
			public TestItemMatchable(int itemId)
			{
				this.ItemId = itemId;
			}

			public int ItemId { get; set; }
		}
		
		/// <summary>
		/// Craft ids are checked exactly as item ids are.
		/// </summary>
		public static bool RequiresCraftId(this ICraftQuestTask questTask, int craftId)
		{
			return questTask.RequiresItemId(craftId);
		}

		public static bool RequiresItemId(this ICraftQuestTask questTask, int itemId)
		{
			// Null or empty criteria make the answer false.
			if ((null == questTask.Criteria) || (questTask.Criteria.Count <= 0))
				return false;

			TestItemMatchable testMatchable = new TestItemMatchable(itemId);
			
			foreach (IRequirementMatcher criterion in questTask.Criteria)
			{
				// The method returns on the first matching criterion; one match is enough.
				if (criterion.Matches(testMatchable))
					return true;
			}
			
			return false;
		}
	}
}
