/*
 * Supplies typed data for the collection element at an index.
 */
namespace Belsavel.UI
{
	public interface ICollectionElementDataProvider<ElementDataType>
	{
		ElementDataType GetElementData( int index );
	}
}
