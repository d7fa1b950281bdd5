/*
 * Fills a ScrollRectWrap's content with a fixed number of element objects that show data items in
 * wrapping order. Existing children are reused before new ones are loaded through an element
 * factory. The data provider supplies the item count and element names, and the wrap provider
 * supplies how many elements to allocate and where to start. Each shown element gets its index,
 * selection setup and a subscriber callback, and each hidden one gets the reverse. A child's name
 * holds its data index, which ReloadIndex and Cleanup rely on. Once every slot is filled, a
 * coroutine waits a frame, initializes the scroller and notifies subscribers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;


namespace Belsavel.UI
{
	/// <summary>
	/// Collection View optimized for wrapping elements.
	/// </summary>
	[RequireComponent(typeof(ScrollRectWrap))]
	public class CollectionWrapView : MonoBehaviour, ICollectionView
	{
		private IElementFactory _elementFactory;
		private ScrollRectWrap _scrollRectWrap;

		/// <summary>
		/// ReloadData uses this without a null check, so it must be set before reloading.
		/// </summary>
		private ICollectionWrapViewDataProvider _wrapDataProvider;
		private ICollectionViewDataProvider _dataProvider;

		private List<ICollectionViewCallbackSubscriber> _subscribers = new List<ICollectionViewCallbackSubscriber>();


		public CollectionWrapView()
		{
		}


		public RectTransform Content {
			get {
				return _scrollRectWrap.rootContent;
			}
		}


		public ICollectionWrapViewDataProvider WrapDataProvider {
			get {
				return _wrapDataProvider;
			}
			set {
				_wrapDataProvider = value;
			}
		}


		private void Awake()
		{
			_scrollRectWrap = GetComponent<ScrollRectWrap>();

			// A factory component already on the object is used; only when none exists is a
			// default ElementFactory added.
			_elementFactory = GetComponent<IElementFactory>();
			if( _elementFactory == null )
			{
				_elementFactory = gameObject.AddComponent<ElementFactory>();
			}
			if( _dataProvider != null )
			{
				_elementFactory.DataProvider = _dataProvider;
			}
		}


		/// <summary>
		/// Wraps page forward.
		/// </summary>
		public void PageForward()
		{
			_scrollRectWrap.PageForward();
		}


		/// <summary>
		/// Wraps page back.
		/// </summary>
		public void PageBack()
		{
			_scrollRectWrap.PageBack();
		}


		/***********************************
		 * ICollectionView Properties
		 ***********************************/
		public ICollectionViewDataProvider DataProvider {
			get {
				return _dataProvider;
			}
			set {
				_dataProvider = value;
				if( _elementFactory != null )
				{
					// A factory added in Awake after this setter ran receives the provider
					// in Awake.
					_elementFactory.DataProvider = _dataProvider;
				}
			}
		}

		/// <summary>
		/// Selection setup and cleanup are skipped while this is null.
		/// </summary>
		public IElementSelector ElementSelector {
			get;
			private set;
		}

		public ICollectionElementCallbackSubscriber ElementCallbackSubscriber {
			get;
			set;
		}


		/***********************************
		 * ICollectionView Methods
		 ***********************************/
		public void Subscribe(ICollectionViewCallbackSubscriber subscriber)
		{
			_subscribers.Add(subscriber);
		}


		public void Unsubscribe(ICollectionViewCallbackSubscriber subscriber)
		{
			_subscribers.Remove(subscriber);
		}


		public void ReloadData()
		{
			if( DataProvider == null )
			{
				Debug.LogError("CollectionView requires a data provider implementing IDataProvider interface.");
				return;
			}

			// Don't reload data if there's no data to show
			if( DataProvider.GetElementsCount() == 0 )
			{
				return;
			}

			// With an allocation count of zero, every child is removed and no slot is filled, so
			// the completion coroutine never starts.
			int elementsAllocatedCount = _wrapDataProvider.GetAllocatedElementsCount();
			// Example: a starting index of 7 with 5 items wraps to 2.
			int startingWrappedIndex = MathUtils.Wrap(_wrapDataProvider.GetStartingElementIndex(), 0, DataProvider.GetElementsCount());

			int numHasAllocated = 0;
			
			// Destroy extra elements
			for( int i = Content.childCount - 1; i >= elementsAllocatedCount ; --i )
			{
				Transform element = Content.GetChild(i);
				element.SetParent( null, false );
				Destroy( element.gameObject );
			}

			// Use recycled elements
			for( int elementPosition = 0; elementPosition < Content.childCount; ++elementPosition )
			{
				// Example: starting index 2 with 5 items gives slots 0 to 3 the items 2, 3, 4 and
				// 0.
				int elementIndex = (startingWrappedIndex + elementPosition ) % DataProvider.GetElementsCount();
				GameObject loadedElement = Content.GetChild( elementPosition ).gameObject;
				// The name records the data index so ReloadIndex and Cleanup can find the element
				// later.
				loadedElement.name = elementIndex.ToString();
				OnElementShow( elementIndex, loadedElement );
				numHasAllocated++;
				if( numHasAllocated >= elementsAllocatedCount )
				{
					// Inside the loop this starts when the count is reached; extra children are
					// detached before Destroy, so childCount does not exceed the allocated count.
					StartCoroutine( DelayedOnAllocationComplete() );
				}

			}

			// Load new elements
			for( int elementPosition = Content.childCount; elementPosition < elementsAllocatedCount; ++elementPosition )
			{
				int elementIndex = (startingWrappedIndex + elementPosition ) % DataProvider.GetElementsCount();
				string elementName = DataProvider.GetElementName( elementIndex );
				// Loads may finish later. elementIndex is declared inside the loop, so each
				// callback keeps its own value, and the shared counter starts the coroutine when
				// the last slot is filled.
				_elementFactory.LoadElement( elementName, delegate(GameObject loadedElement)
					{
						loadedElement.name = elementIndex.ToString();
						loadedElement.transform.SetParent( Content, false );
						OnElementShow( elementIndex, loadedElement );
						numHasAllocated++;
						if( numHasAllocated >= elementsAllocatedCount )
						{
							StartCoroutine( DelayedOnAllocationComplete() );
						}

					});
			}

		}


		/// <summary>
		/// Sets up again the element showing the given data index, if one is allocated.
		/// </summary>
		public void ReloadIndex(int index)
		{
			for( int i = 0; i < Content.childCount; ++i )
			{
				GameObject element = Content.GetChild(i).gameObject;
				// Every child with this name is reset, because wrapping can show one item in more
				// than one slot when more elements are allocated than there are items.
				if( element.name == index.ToString() )
				{
					OnElementHide( index, element );
					OnElementShow( index, element );
				}
			}
		}


		/// <summary>
		/// Cleans up every allocated element; their names hold the data index they show.
		/// </summary>
		public void Cleanup()
		{
			for( int i = 0; i < Content.childCount; ++i )
			{
				GameObject element = Content.GetChild(i).gameObject;
				int elementId;
				// Children whose names are not numbers are skipped.
				if( int.TryParse( element.name, out elementId ) )
				{
					OnElementHide( elementId, element );
				}
			}
		}


		/***********************************
		 * Private methods
		 ***********************************/
		
		private IEnumerator DelayedOnAllocationComplete()
		{
			yield return null;
			// The unwrapped starting index is passed here, while the slots above used the wrapped
			// one.
			_scrollRectWrap.Initialize( DataProvider.GetElementsCount(), _wrapDataProvider.GetStartingElementIndex() );

			for( int i = 0; i < _subscribers.Count; ++i )
			{
				_subscribers[i].OnCollectionLayoutComplete(this);
			}
		}


		/***********************************
		 * ScrollRectWrap Callbacks
		 ***********************************/
		public void OnElementHide( int elementId, GameObject element )
		{
			CleanupElementComponent( element.GetComponent<ICollectionViewElement>(), elementId );
		}


		public void OnElementShow( int elementId, GameObject element )
		{
			SetupElementComponent( element.GetComponent<ICollectionViewElement>(), elementId );
		}


		/***********************************
		 * Utils
		 ***********************************/
		private void SetupElementComponent( ICollectionViewElement element, int elementId )
		{
			if( element == null )
			{
				return;
			}

			// The index is set before selection setup, because the selector compares SelectedIndex
			// against it.
			element.Index = elementId;

			if( ElementSelector != null )
			{
				ElementSelector.SetupSelectionObject( element as ISelectableElement );
			}

			if( ElementCallbackSubscriber != null )
			{
				ElementCallbackSubscriber.OnSetupElement( element );
			}
		}


		private void CleanupElementComponent( ICollectionViewElement element, int elementId )
		{
			if( element == null )
			{
				return;
			}

			// Cleanup runs in the reverse order of setup: subscriber first, then selector.
			if( ElementCallbackSubscriber != null )
			{
				ElementCallbackSubscriber.OnCleanupElement( element );
			}

			if( ElementSelector != null )
			{
				ElementSelector.CleanupSelectionObject( element as ISelectableElement );
			}
		}
	}
}
