using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.UI {
		public class CollectionView : MonoBehaviour, ICollectionView {
		
		#region Component References
		
		/// <summary>
		/// Children are addressed by data index: ReplaceElement and Cleanup reach them through
		/// GetChild.
		/// </summary>
		public RectTransform elementsContainer;
		/// <summary>
		/// Kept inactive so pooled elements are hidden; when unassigned, it is created as a sibling
		/// of elementsContainer.
		/// </summary>
		public RectTransform reusableElementsContainer;
		
		#endregion

		#region Setup
		
		/// <summary>
		/// When false, replaced elements are detached and destroyed instead of being stored in the
		/// recycler.
		/// </summary>
		[SerializeField] private bool _shouldRecycle = true;
		
		private int _elementsCount;
		private IElementVisibilityDetector _visibilityDetector;
		private IElementRecycler _elementRecycler;
		private IElementFactory _elementFactory;
		
		private ICollectionViewDataProvider _dataProvider;
		public ICollectionViewDataProvider DataProvider { 
			get{return _dataProvider;}
			// Passes the provider on to the factory if the factory already exists; Awake does the
			// same once the factory is found or added.
			set { _dataProvider = value; 
				if (_elementFactory != null) {
					_elementFactory.DataProvider = _dataProvider;	
				}
			}
		}
		
		public IElementSelector ElementSelector {get; private set;}
		
		/// <summary>
		/// Collaborators come from components on this GameObject, with the default detector,
		/// factory and recycler added when absent. The selector is used only if present.
		/// </summary>
		private void Awake() {
			if (elementsContainer == null) {
				throw new MissingReferenceException("CollectionView ("+gameObject.name+") is missing an ElementsContainer.");	
			}
			
			if (DataProvider == null) {
				DataProvider = GetComponent<ICollectionViewDataProvider>();	
			}
			
			_visibilityDetector = GetComponent<IElementVisibilityDetector>();
			if (_visibilityDetector == null) {
				_visibilityDetector = gameObject.AddComponent<ElementVisibilityDetector>();	
			}
			_visibilityDetector.ElementsContainer = elementsContainer;
			_visibilityDetector.VisibilityBoundary = base.gameObject.transform as RectTransform;
			
			_elementFactory = GetComponent<IElementFactory>();
			if (_elementFactory == null) {
				_elementFactory = gameObject.AddComponent<ElementFactory>();	
			}
			_elementFactory.DataProvider = _dataProvider;
			
			if (reusableElementsContainer == null) {
				reusableElementsContainer = new GameObject("ReusableElements", new [] { typeof(RectTransform)}).GetComponent<RectTransform>();
				reusableElementsContainer.SetParent(elementsContainer.parent, false);
			}
			reusableElementsContainer.gameObject.SetActive(false);
			
			_elementRecycler = GetComponent<IElementRecycler>();
			if (_elementRecycler == null) {
				_elementRecycler = gameObject.AddComponent<ElementRecycler>();	
			}
			_elementRecycler.ReusableElementsContainer = reusableElementsContainer;
			
			ElementSelector = GetComponent<IElementSelector>();
			if (ElementSelector != null) {
				ElementSelector.ElementsContainer = elementsContainer;
			}
			
			// A spatial handler is attached only when this object has a ScrollRect.
			if(gameObject.HasComponent<ScrollRect>()) {
				SpatialHandler = gameObject.GetOrAddComponent<ScrollSpatialHandler>();
			}
			
			// Subscribers on the same GameObject are registered automatically; others join through
			// Subscribe.
			ICollectionViewCallbackSubscriber[] subscribers = GetComponents<ICollectionViewCallbackSubscriber>();
			for (int i = 0; i < subscribers.Length; i++) {
				_subscribers.Add(subscribers[i]);
			}
		}
		#endregion
		
		#region IUpdateSubscriber implementation
		/// <summary>
		/// Visibility is computed here, and the resulting swaps are applied in LateUpdate only when
		/// the detector reports them dirty.
		/// </summary>
		private void Update () {
			if (_visibilityDetector != null) {
				_visibilityDetector.UpdateElementsVisibility();	
			}
		
		}
		
		private void LateUpdate() {
			if (_visibilityDetector != null && _visibilityDetector.IsVisibilityDirty) {
				UpdateElementsVisibility();
			}
		}
		#endregion
		
		#region Selection Handling
		public ICollectionElementCallbackSubscriber ElementCallbackSubscriber {get; set;}
		
		private List<ICollectionViewCallbackSubscriber> _subscribers = new List<ICollectionViewCallbackSubscriber>();
		
		public void Subscribe(ICollectionViewCallbackSubscriber subscriber) {
			_subscribers.Add(subscriber);	
		}
		
		public void Unsubscribe(ICollectionViewCallbackSubscriber subscriber) {
			_subscribers.Remove(subscriber);	
		}
		#endregion
		
		#region Spatial Handling 
		
		public ICollectionSpatialHandler SpatialHandler {get; private set;}
		#endregion
		
		#region Data Handling
		public void ReloadData() {
			if (DataProvider == null) {
				throw new MissingReferenceException("CollectionView ("+gameObject.name+") has not been connected to a Data Provider.");	
			}
			
			Cleanup();
			
			_elementsCount = DataProvider.GetElementsCount();
			
			for (int i = 0; i < _elementsCount; ++i) {
				GameObject standin = _elementRecycler.GetReusableElement(DataProvider.GetStandinName(i));
				if (standin == null) {
					standin = _elementFactory.GetStandin(i);
				}
				
				standin.transform.SetParent(elementsContainer.transform, false);
			}
			
			if (gameObject.activeInHierarchy) {
				StartCoroutine(DirtyLayoutLater());
			}
		}
		
		private IEnumerator DirtyLayoutLater() {
			yield return new WaitForEndOfFrame();
			_visibilityDetector.IsLayoutDirty = true;
			OnCollectionLayoutComplete();
		}
		
		/// <summary>
		/// Only an index currently marked visible (1) is reloaded. Its delta is set to 1, so the
		/// next LateUpdate swaps in a fresh element as if it had just become visible.
		/// </summary>
		public void ReloadIndex(int index) {
			if (_visibilityDetector.ElementsVisibility.ContainsIndex(index) && _visibilityDetector.ElementsVisibility[index] == 1) {
				_visibilityDetector.ElementsVisibilityDelta[index] = 1;	
				_visibilityDetector.IsVisibilityDirty = true;
			}
		}

		public void Cleanup () {
			// Iterates from last to first, so the remaining indices stay valid if recycling
			// detaches children.
			for (int i = elementsContainer.childCount-1; i >=0 ; --i) {
				Transform childTransform = elementsContainer.GetChild(i);
				ICollectionViewElement view = childTransform.GetComponent<ICollectionViewElement>();
				CleanupElementComponent(view, i);
				RecycleElement(childTransform.gameObject, i);
			}			
		}
		
		/// <summary>
		/// A delta of 1 means the index became visible and -1 that it became hidden; any other
		/// value leaves the element as it is.
		/// </summary>
		private void UpdateElementsVisibility() {
			for (int i = 0; i < _elementsCount; ++i) {
				
				int visibilityDelta = _visibilityDetector.ElementsVisibilityDelta[i];
				if (visibilityDelta == 1) {
					
					string elementName = DataProvider.GetElementName(i);
					GameObject element = _elementRecycler.GetReusableElement(elementName);
					if (element != null) {
						element.name = ElementDisplayNameForIndex(i);
						ReplaceElement(element, i);
					}
					else {
						// The loop variable is copied for the asynchronous closure. If the index
						// has been hidden again before loading finishes, the loaded element goes
						// straight to recycling instead of being placed.
						int i2 = i;
						_elementFactory.LoadElement(elementName, delegate(GameObject loadedElement) {
							loadedElement.name = ElementDisplayNameForIndex(i2);
							if (_visibilityDetector.ElementsVisibility[i2] == 0) {
								RecycleElement(loadedElement, i2);
							}
							else {
								ReplaceElement(loadedElement, i2);
							}
						});
					}
				}
				else if (visibilityDelta == -1) {
					
					GameObject element = _elementRecycler.GetReusableElement(DataProvider.GetStandinName(i));
					if (element == null) {
						element = _elementFactory.GetStandin(i);
					}
					
					ReplaceElement(element, i);
				}
			}
			
			_visibilityDetector.IsVisibilityDirty = false;
		}
		
		private void ReplaceElement(GameObject element, int index) {
			// Finds the slot's current occupant by child index. The new element takes its rect,
			// scale, parent and sibling position, and the old one is cleaned up and recycled.
			RectTransform rectForReplacement = elementsContainer.GetChild(index) as RectTransform;
			ReplaceRectTransform(rectForReplacement, element.transform as RectTransform);
			
			CleanupElementComponent(rectForReplacement.GetComponent<ICollectionViewElement>(), index);
			RecycleElement(rectForReplacement.gameObject, index);
			
			SetupElementComponent(element.GetComponent<ICollectionViewElement>(), index);
		}
		
		private void RecycleElement(GameObject element, int index) {
			if (_shouldRecycle) {
				if(!IsElementStandin(element)) {
					// Full elements carry an _index suffix from ElementDisplayNameForIndex.
					// Stripping it restores the prefab name the recycler is later asked for, so
					// 'Card_12' at index 12 becomes 'Card'.
					element.name = ElementOriginalNameForIndex(element.name, index);
				}
				_elementRecycler.StoreElementForReuse(element);
			}
			else {
				element.transform.SetParent(null, false);
				Destroy(element);
			}
		}
		
		/// <summary>
		/// Copies size and inset from the parent's left and top edges, then position and scale. It
		/// takes the same sibling index before detaching the current element.
		/// </summary>
		private void ReplaceRectTransform(RectTransform current, RectTransform replacement) {
			replacement.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, current.localPosition.x, current.rect.width);
			replacement.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, current.localPosition.y, current.rect.height);
			
			replacement.localScale = current.localScale;
			replacement.localPosition = current.localPosition;
			
			replacement.SetParent(current.parent, false);
			replacement.SetSiblingIndex(current.GetSiblingIndex());
			
			current.SetParent(null, false);
		}
		
		private void SetupElementComponent(ICollectionViewElement element, int index) {
			if (element == null) { 
				return;
			}
			element.Index = index;
			
			if (ElementCallbackSubscriber != null) {
				ElementCallbackSubscriber.OnSetupElement(element);
			}
			
			if (ElementSelector != null) {
				ElementSelector.SetupSelectionObject(element as ISelectableElement);
			}
		}
		
		private void CleanupElementComponent(ICollectionViewElement element, int index) {
			if (element == null) { 
				return;
			}
			
			if (ElementSelector != null) {
				ElementSelector.CleanupSelectionObject(element as ISelectableElement);
			}
			
			if (ElementCallbackSubscriber != null) {
				ElementCallbackSubscriber.OnCleanupElement(element);
			}
		}
		
		private string ElementDisplayNameForIndex(int index) {
			return DataProvider.GetElementName(index) + "_" + index.ToString();
		}
		
		/// <summary>
		/// Cuts at the last '_index' occurrence. Because startPos must be above 0, a name that
		/// begins with the suffix stays unchanged. With index 3, 'Item_3' gives 'Item' and 'Item'
		/// stays 'Item'.
		/// </summary>
		private string ElementOriginalNameForIndex(string indexedName, int index) {	
			int startPos = indexedName.LastIndexOf("_"+index.ToString());
			if (startPos>0 && startPos < indexedName.Length) {
				return indexedName.Substring(0, startPos);
			}
			return indexedName;
		}
		
		private bool IsElementStandin (GameObject element) {
			return element.GetComponent<ICollectionViewElement>() == null;
		}
		#endregion
		
		#region Callback Functions
		private void OnCollectionLayoutComplete() {
			for (int i=0; i<_subscribers.Count; i++) {
				_subscribers[i].OnCollectionLayoutComplete(this);
			}
		}
		#endregion
	}
}
