/*
 * Works out which children of a container overlap a boundary rect. It keeps a visibility flag per
 * child (1 or 0) and a change delta per child (+1 newly shown, -1 newly hidden, 0 unchanged).
 * UpdateElementsVisibility does nothing unless the container moved or the layout is marked dirty.
 * When the layout is dirty, it re-reads the child count and caches each child's rect in container
 * space. Each run then shifts the boundary into that space and compares. IsVisibilityDirty reports
 * that the last run changed something, and setting it false clears the deltas, so read them first.
 */
using UnityEngine;


namespace Belsavel.UI
{
	public class ElementVisibilityDetector : MonoBehaviour, IElementVisibilityDetector
	{
		private RectTransform _elementsContainer;
		private int _elementsCount = 0;
		private RectTransform _visibilityBoundary;
		private Rect _boundaryRect;
		private int[] _elementsVisibility;
		private int[] _elementsVisibilityDelta;

		// Cached data
		private Vector3 _containerPosition = Vector3.zero;
		/// <summary>
		/// Rects are recached only when the layout is dirty, so moving a child requires setting
		/// IsLayoutDirty.
		/// </summary>
		private Rect[] _elementsRects = new Rect[0];
		private bool _isVisibilityDirty = false;
		/// <summary>
		/// Starting dirty makes the first update build the arrays and rects.
		/// </summary>
		private bool _isLayoutDirty = true;


		public ElementVisibilityDetector()
		{
		}


		/***********************************
		 * IElementVisibilityDetector Properties
		 ***********************************/
		public RectTransform ElementsContainer {
			set {
				_elementsContainer = value;
			}
		}

		public RectTransform VisibilityBoundary {
			set {
				_visibilityBoundary = value;
			}
		}

		public int[] ElementsVisibility {
			get {
				return _elementsVisibility;
			}
		}

		public int[] ElementsVisibilityDelta {
			get {
				return _elementsVisibilityDelta;
			}
		}

		public bool IsVisibilityDirty {
			get {
				return _isVisibilityDirty;
			}
			set {
				_isVisibilityDirty = value;

				if( !_isVisibilityDirty )
				{
					ResetVisibilityDelta();
				}
			}
		}

		public bool IsLayoutDirty {
			get {
				return _isLayoutDirty;
			}
			set {
				_isLayoutDirty = value;
			}
		}


		/***********************************
		 * Public Methods
		 ***********************************/
		public void UpdateElementsVisibility()
		{
			// Compare element container's position to cached one
			// If we can detect scrolling, force recalculating the elements' visibility
			if( _containerPosition != _elementsContainer.localPosition ||
				_isLayoutDirty )
			{
				_isVisibilityDirty = true;
			}
			else
			{
				return;
			}

			if( _isLayoutDirty )
			{
				UpdateElementsCount();
				_isLayoutDirty = false;
			}

			_containerPosition = _elementsContainer.localPosition;
			_boundaryRect = _visibilityBoundary.rect;
			// Example: a boundary spanning x -100 to 100 with the container at x -300 becomes x
			// 200 to 400 in container space.
			_boundaryRect.position -= (Vector2)_containerPosition;

			ResetVisibilityDelta();
			// The flag is reset here and set again only if some element changes, so a scroll that
			// changes nothing leaves it false.
			_isVisibilityDirty = false;

			for( int elementPosition = 0; elementPosition < _elementsCount; ++elementPosition )
			{
				if( IsVisible( _elementsRects[ elementPosition ] ) )
				{
					if( _elementsVisibility[ elementPosition ] == 0 )	// Object was hidden in the last update
					{
						_elementsVisibilityDelta[ elementPosition ] = 1;
						_isVisibilityDirty = true;
					}
					_elementsVisibility[ elementPosition ] = 1;
				}
				else
				{
					if( _elementsVisibility[ elementPosition ] == 1 )	// Object was visible in the last update
					{
						_elementsVisibilityDelta[ elementPosition ] = -1;
						_isVisibilityDirty = true;
					}
					_elementsVisibility[ elementPosition ] = 0;
				}
			}
		}


		/***********************************
		 * Private Methods
		 ***********************************/
		private void UpdateElementsCount()
		{
			if( _elementsContainer != null )
			{
				_elementsCount = _elementsContainer.childCount;
			}
			else
			{
				_elementsCount = 0;
			}

			// Fresh arrays start with every flag at 0, so each visible child reports +1 on the
			// next comparison.
			_elementsVisibility = new int[_elementsCount];
			_elementsVisibilityDelta = new int[_elementsCount];

			UpdateElementsRects();
		}


		private void UpdateElementsRects()
		{
			// Store cached elements' rects
			_elementsRects = new Rect[_elementsCount];

			for( int elementIndex = 0; elementIndex < _elementsCount; ++elementIndex )
			{
				RectTransform elementTransform = _elementsContainer.GetChild( elementIndex ) as RectTransform;
				Rect elementRect = elementTransform.rect;
				// A rect is relative to its own pivot, so adding the local position puts it in
				// container space.
				elementRect.position += (Vector2)elementTransform.localPosition;

				_elementsRects[ elementIndex ] = elementRect;
			}
		}


		private void ResetVisibilityDelta()
		{
			System.Array.Clear(_elementsVisibilityDelta, 0, _elementsCount);
		}


		private bool IsVisible( Rect rect )
		{
			// Rect.Overlaps uses strict comparisons, so an element that only touches the
			// boundary's edge counts as hidden.
			return _boundaryRect.Overlaps(rect);
		}
	}
}
