using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Quests
{
	public interface ICraftQuestTask
	{
		/// <summary>
		/// Craft tasks hold a list of requirement matchers.
		/// </summary>
		List<IRequirementMatcher> Criteria { get; }
	}
}
