/*
 * Told when a collection element is set up and when it is cleaned up.
 */
namespace Belsavel.UI
{
	public interface ICollectionElementCallbackSubscriber
	{
		void OnSetupElement( ICollectionViewElement element );
		void OnCleanupElement( ICollectionViewElement element );	
	}
}
