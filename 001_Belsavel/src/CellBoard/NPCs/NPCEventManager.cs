using System;

namespace Belsavel.CellBoard.NPCs
{
	/// <summary>
	/// Navigation pauses and resumes of any NPC, for listeners that follow all of them.
	/// </summary>
	public static class NPCEventManager
	{
		public static event Action NPCNavigationPaused = delegate { };
		public static event Action NPCNavigationResumed = delegate { };

		public static void NavigationPaused()
		{
			NPCNavigationPaused();
		}

		public static void NavigationResumed()
		{
			NPCNavigationResumed();
		}
	}
}
