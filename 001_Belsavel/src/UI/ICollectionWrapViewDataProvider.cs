/*
 * For a wrapping view, gives the allocated element count and the starting element index.
 */
namespace Belsavel.UI
{
	public interface ICollectionWrapViewDataProvider
	{
		int GetAllocatedElementsCount();
		int GetStartingElementIndex();
	}
}
