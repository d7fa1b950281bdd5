/*
 * Told when a collection view finishes its layout.
 */
namespace Belsavel.UI
{
	public interface ICollectionViewCallbackSubscriber
	{	
		void OnCollectionLayoutComplete( ICollectionView collectionView );
	}
}
