/*
 * Reports a dialog's show or hide view state.
 */
namespace Belsavel.UI
{
	public interface IDialog
	{
		ViewShowHideHelper.ViewState DialogViewState();
	}
}
