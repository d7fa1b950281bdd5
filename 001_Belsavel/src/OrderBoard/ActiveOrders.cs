/*
 * Holds one board's active orders keyed by string, rebuilding them from a saved dictionary message
 * through OrderFactory and offering lookup, replacement and removal by key. Enumeration yields the
 * inner dictionary's pairs directly, so changing the map while enumerating throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{
	public class ActiveOrders<T> : IEnumerable<KeyValuePair<string, T>> where T : IOrder
	{
		/// <summary>
		/// The manager files each order here under its BaseOrder.hash.
		/// </summary>
		protected Dictionary<string, T> _activeOrdersMap = new Dictionary<string, T>();
		
		public ActiveOrders()
		{
		}
		
		/// <summary>
		/// A null message leaves the map empty; otherwise each entry becomes an order under the
		/// same key. Only InvalidCastException is caught, so other failures from MakeOrder
		/// propagate to the caller.
		/// </summary>
		public ActiveOrders( ActiveOrdersDictionaryMessage dictionaryMessage )
		{
			_activeOrdersMap = new Dictionary<string, T>();
			
			if( dictionaryMessage == null ) 
			{
				return ;
			}
			
			foreach( var keyValuePair in dictionaryMessage.data ) 
			{
				var key = keyValuePair.Key;
				var orderMessage = keyValuePair.Value;
				
				T order;
				try 
				{
					order = (T)OrderFactory.MakeOrder( orderMessage );
				}
				catch( InvalidCastException e ) 
				{
					// An order that cannot be cast to T is skipped; later entries still load.
					Debug.LogWarning( "Skipping saved order for key " + key + ": " + e.Message );
					continue ;
				}
				
				_activeOrdersMap[key] = order;
			}
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator();
		}

		public IEnumerator<KeyValuePair<string, T>> GetEnumerator ()
		{
			return _activeOrdersMap.GetEnumerator();
		}
		
		/// <summary>
		/// A missing key yields default(T), which is null for reference-type orders.
		/// </summary>
		public T GetOrderForKey( string key )
		{
			return _activeOrdersMap.GetValueOrDefault<string, T>( key );
		}
		
		public bool HasOrderForKey( string key )
		{
			return _activeOrdersMap.ContainsKey( key );
		}
		
		/// <summary>
		/// Overwrites any order already stored under the key.
		/// </summary>
		public void SetOrderForKey( string key, T order )
		{
			_activeOrdersMap[key] = order;
		}
		
		public void RemoveOrderForKey( string key )
		{
			_activeOrdersMap.Remove( key );
		}
	}
}
