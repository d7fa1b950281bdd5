/*
 * Moves a collection to an index, with optional padding; animation is off by default.
 */
namespace Belsavel.UI
{
	public interface ICollectionSpatialHandler
	{
		void MoveToIndex( int index, float horizontalPadding=0, float verticalPadding=0, bool animated=false );
	}
}
