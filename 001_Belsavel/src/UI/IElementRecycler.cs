/*
 * Pools element GameObjects by reuse identifier inside a container, and clears one identifier or
 * all of them.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IElementRecycler
	{
		RectTransform ReusableElementsContainer { set; }
		
		GameObject GetReusableElement( string reuseIdentifier );
		void StoreElementForReuse( GameObject element );
		void ClearAllReusableElements();
		void ClearReusableElements( string reuseIdentifier );
	}
}
