/*
 * Tracks selection over the selectable elements that are children of a container, keeping one
 * selected index, with -1 meaning none. SetupSelectionObject marks an element selected when its
 * index matches and subscribes to its OnElementSelected event, and CleanupSelectionObject reverses
 * this. Without multiselection, selecting one element unselects the previous one. Without
 * deselection, a request to deselect leaves the element selected.
 */
using UnityEngine;


namespace Belsavel.UI
{
	public class ElementSelector : MonoBehaviour, IElementSelector
	{
		private int _selectedIndex = -1;


		public ElementSelector()
		{
		}


		/***********************************
		 * IElementSelector Properties
		 ***********************************/
		public bool AllowDeselection {
			get;
			set;
		}

		public bool AllowMultiselection {
			get;
			set;
		}

		public RectTransform ElementsContainer {
			private get;
			set;
		}

		public int SelectedIndex {
			get {
				return _selectedIndex;
			}
			set {
				_selectedIndex = value;
			}
		}


		/***********************************
		 * IElementSelector Methods
		 ***********************************/
		public void SelectElement( int index, bool selected )
		{
			// The index is treated as a child position in ElementsContainer.
			ISelectableElement element = GetElementAtIndex( index );
			SelectElement( element, selected );
		}


		public void SelectElement( ISelectableElement element, bool selected )
		{
			UpdateElementSelection( element, selected );
		}


		public void ClearSelection()
		{
			ISelectableElement element = GetElementAtIndex( SelectedIndex );
			if( element != null )
			{
				// SelectedIndex is reset below, so a later SetupSelectionObject for the same
				// index leaves the element unselected.
				element.Selected = false;
			}
			SelectedIndex = -1;
		}


		public void SetupSelectionObject( ISelectableElement element )
		{
			if( element == null )
			{
				return;
			}

			bool selected = SelectedIndex == element.Index;
			UpdateElementSelection( element, selected, true );
			element.OnElementSelected += SelectElement;
		}


		public void CleanupSelectionObject( ISelectableElement element )
		{
			if( element == null )
			{
				return;
			}

			element.OnElementSelected -= SelectElement;
			// Cleanup forces the element unselected but keeps SelectedIndex, so setting the
			// element up again with the same index shows it selected.
			UpdateElementSelection( element, false, true );
		}


		/***********************************
		 * Private Methods
		 ***********************************/
		private ISelectableElement GetElementAtIndex( int index )
		{
			// Out-of-range indices, -1 included, give null; ElementsContainer must be set first.
			if( index < ElementsContainer.childCount &&
				index >= 0 )
			{
				Transform element = ElementsContainer.GetChild( index );
				if( element != null )
				{
					return element.GetComponent<ISelectableElement>();
				}
			}
			return null;
		}


		/// <summary>
		/// ignoreFlags lets setup and cleanup apply the given state regardless of AllowDeselection.
		/// </summary>
		private void UpdateElementSelection( ISelectableElement element, bool selected, bool ignoreFlags = false )
		{
			if( element == null )
			{
				return;
			}

			if( !AllowMultiselection &&
				selected )
			{
				// The previous selection is looked up by child position.
				ISelectableElement selectedElement = GetElementAtIndex( SelectedIndex );
				if( selectedElement != null && selectedElement != element )
				{
					selectedElement.Selected = false;
				}
			}

			if( AllowDeselection ||
				ignoreFlags )
			{
				element.Selected = selected;
			}
			else
			{
				// Example: with AllowDeselection false, a user deselect sets Selected back to true
				// and keeps SelectedIndex.
				element.Selected = true;
			}

			// Deselecting never changes SelectedIndex; only ClearSelection returns it to -1.
			if( element.Selected == true )
			{
				SelectedIndex = element.Index;
			}
		}
	}
}
