/*
 * The action made for a message whose type names no action class: it keeps the message's delay
 * and revert flag, does nothing when started or ended, and is finished at once.
 */
namespace Belsavel.Tutorials
{
	public class NullTutorialAction : TutorialAction
	{
		public override void OnActionStarted()
		{
		}

		public override void OnActionEnded()
		{
		}
	}
}
