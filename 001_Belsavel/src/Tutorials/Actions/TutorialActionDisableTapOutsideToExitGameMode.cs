/*
 * Turns off tap-outside-to-exit for the action's lifetime and restores whatever setting was in
 * place when the action started.
 */
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionDisableTapOutsideToExitGameMode : TutorialAction
	{
		private bool _wasEnabled;

		public TutorialActionDisableTapOutsideToExitGameMode()
		{
		}
		
		public override void OnActionStarted()
		{
			// The earlier value is saved so that ending restores it instead of forcing it on.
			_wasEnabled = TapOutsideObjectToExitGameMode.IsEnabled;
			TapOutsideObjectToExitGameMode.IsEnabled = false;
		}

		public override void OnActionEnded()
		{
			TapOutsideObjectToExitGameMode.IsEnabled = _wasEnabled;
		}
	}
}
