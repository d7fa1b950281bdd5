/*
 * A floating text view with its text and image, dismissible on demand.
 */
namespace Belsavel.UI
{
	public interface IFloatingTextViewController
	{
		string Text { get; }
		string Image { get; }
		void DismissFloatingText();
	}
}
