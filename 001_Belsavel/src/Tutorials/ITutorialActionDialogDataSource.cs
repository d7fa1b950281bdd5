/*
 * Reports whether a tutorial action's dialog view is shown and whether it was dismissed.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialActionDialogDataSource
	{
		bool IsViewDismissed { get; }
		bool IsViewShown { get; }
	}
}
