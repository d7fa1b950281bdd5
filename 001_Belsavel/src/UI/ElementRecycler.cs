/*
 * Pools element objects by reuse identifier in first-in first-out queues, parking stored objects
 * under a container that is deactivated when assigned. Every IRecyclable in an element, inactive
 * children included, gets OnStore when the element goes in and OnReuse when it comes out. Elements
 * with no identifier are destroyed instead of pooled.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.UI
{
	public class ElementRecycler : MonoBehaviour, IElementRecycler
	{
		private RectTransform _reusableElementsContainer;
		private Dictionary<string, LinkedList<GameObject>> _reusableElements = new Dictionary<string, LinkedList<GameObject>>();


		public ElementRecycler()
		{
		}

		/***********************************
		 * IElementRecycler Properties
		 ***********************************/
		public RectTransform ReusableElementsContainer
		{
			set
			{
				_reusableElementsContainer = value;
				// Deactivating the container hides every element parked under it without touching
				// each one.
				_reusableElementsContainer.gameObject.SetActive(false);
			}
		}


		/***********************************
		 * IElementRecycler Methods
		 ***********************************/
		public GameObject GetReusableElement(string reuseIdentifier)
		{
			LinkedList<GameObject> reusableElementsQueue;
			if( !_reusableElements.TryGetValue(reuseIdentifier, out reusableElementsQueue) )
			{
				// A null result tells the caller that no pooled element exists and a new one must
				// be created.
				return null;
			}

			if( reusableElementsQueue.Count == 0 )
			{
				return null;
			}

			GameObject reusableElement = reusableElementsQueue.First.Value;
			reusableElementsQueue.RemoveFirst();

			IRecyclable[] recyclableObjects = reusableElement.GetComponentsInChildren<IRecyclable>( true );
			foreach( IRecyclable recyclable in recyclableObjects )
			{
				recyclable.OnReuse();
			}

			return reusableElement;
		}


		public void StoreElementForReuse(GameObject element)
		{
			// The element's name serves as its identifier.
			StoreElementForReuse(element, element.name);
		}


		public void StoreElementForReuse(GameObject element, string reuseIdentifier)
		{
			// OnStore runs even when the element is then destroyed for lacking an identifier.
			IRecyclable[] recyclableObjects = element.GetComponentsInChildren<IRecyclable>(true);
			foreach( IRecyclable recyclable in recyclableObjects )
			{
				recyclable.OnStore();
			}

			// No identifier , destroy element 
			if( string.IsNullOrEmpty( reuseIdentifier ) )
			{
				GameObject.Destroy( element.gameObject );
				return;
			}

			if( !_reusableElements.ContainsKey( reuseIdentifier ) )
			{
				_reusableElements.Add( reuseIdentifier, new LinkedList<GameObject>() );
			}
			_reusableElements[reuseIdentifier].AddLast( element );
			element.transform.SetParent( _reusableElementsContainer, false );
		}


		public void ClearAllReusableElements()
		{
			foreach( KeyValuePair<string, LinkedList<GameObject>> reusablePair in _reusableElements )
			{
				// ClearReusableElements only empties each list and never removes a key, so the
				// dictionary is not modified during this loop; it is cleared afterwards.
				ClearReusableElements(reusablePair.Key);
			}
			_reusableElements.Clear();
		}


		public void ClearReusableElements(string reuseIdentifier)
		{
			if( string.IsNullOrEmpty(reuseIdentifier) )
			{
				return;
			}

			LinkedList<GameObject> reusableQueue;
			if( !_reusableElements.TryGetValue(reuseIdentifier, out reusableQueue) )
			{
				return;
			}

			foreach( GameObject reusableObject in reusableQueue )
			{
				GameObject.Destroy(reusableObject);
			}
			reusableQueue.Clear();
		}
	}
}
