using UnityEngine;



namespace Belsavel.UI
{
	public interface IElementFactory
	{
		ICollectionViewDataProvider DataProvider { set; }
		
		/// <summary>
		/// Gives a standin for an index and loads prefabs through a callback.
		/// </summary>
		GameObject GetStandin( int index );
		void LoadElement( string prefabName, OnLoadCallback callback );
	}
}
