/*
 * Game-context model over the shared user-info message that adds nothing to its base.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class AppLevelProgress:GameContextModel<AppUserInfoMessage, AppLevelProgress>
	{
		public AppLevelProgress() 
		{
		}
	}
}
