/*
 * A collection element with a selected state and a selection callback.
 */
namespace Belsavel.UI
{
	public interface ISelectableElement : ICollectionViewElement
	{
		bool Selected { get; set; }
		ElementSelectionCallback OnElementSelected { get; set; }
	}
}
