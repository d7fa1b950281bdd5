/*
 * Base for the app's board states; it fetches the AppBoardController through BoardControllerAsType
 * on first use and caches it.
 */
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	public abstract class AppBoardStateBehaviour : PuzzleBoardStateMachineBehaviour
	{
		private AppBoardController _appBoardController;

		public AppBoardController AppBoardControllerObject
		{
			get
			{
				if (_appBoardController == null)
				{
					_appBoardController = this.BoardControllerAsType<AppBoardController>();
				}
				return _appBoardController;
			}
		}
	}
}
