/*
 * A callback raised with an element and whether it became selected or deselected.
 */
namespace Belsavel.UI
{
	public delegate void ElementSelectionCallback( ISelectableElement element, bool selected );
}
