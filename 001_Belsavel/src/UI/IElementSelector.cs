/*
 * Tracks selection over collection elements by index or by element, with switches for deselection
 * and multiselection, and sets up or cleans up each element's selection object.
 */
using UnityEngine;


namespace Belsavel.UI
{
	public interface IElementSelector
	{
		bool AllowDeselection { get; set; }
		bool AllowMultiselection { get; set; }
		
		int SelectedIndex { get; set; }
		
		RectTransform ElementsContainer { set; }
		
		void ClearSelection();

		void SelectElement( int index, bool selected );
		void SelectElement( ISelectableElement element, bool selected );
		
		void SetupSelectionObject( ISelectableElement element );
		void CleanupSelectionObject( ISelectableElement element );	
	}
}
