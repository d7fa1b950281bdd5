using UnityEngine;

namespace Belsavel.UI
{
	public interface ICollectionViewDataProvider
	{
		int GetElementsCount();
		string GetElementName( int index );
		/// <summary>
		/// Each index has an element name and a standin name.
		/// </summary>
		string GetStandinName( int index );
		
		Size GetElementSize( int index );
		
		/// <summary>
		/// Minimum size and flexible width and height for each element.
		/// </summary>
		Size GetElementMinSize( int index );
		int GetElementFlexibleWidth( int index );
		int GetElementFlexibleHeight( int index );
	}
}
