/*
 * A collection view fed by a data provider. It reports element setup to one subscriber and layout
 * completion to any subscribed listeners, and it reloads one index or all data.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface ICollectionView 
	{
		ICollectionViewDataProvider DataProvider{ get; set; }
		ICollectionElementCallbackSubscriber ElementCallbackSubscriber { get; set; }
 
		void Subscribe( ICollectionViewCallbackSubscriber subscriber );
		void Unsubscribe( ICollectionViewCallbackSubscriber subscriber );
		
		IElementSelector ElementSelector { get; }
		
		void ReloadIndex( int index );
		void ReloadData();
		void Cleanup();
	}
}
