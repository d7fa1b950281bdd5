/*
 * Keeps every board's active orders, keyed by board id, as a game-context model over a per-board
 * dictionary message. While the component is alive it listens for game-context updates. Whenever
 * an update carries the "ActiveOrdersPerBoard" property, it discards its map and rebuilds each
 * board's ActiveOrders from Data.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.OrderBoard
{
	/// <summary>
	/// The non-generic base holds the property name so that code without the type arguments can
	/// reach it, as the active-orders system does when it names the model.
	/// </summary>
	public abstract class ActiveOrdersPerBoard : GameContextModel<UserActiveOrdersPerBoardDictionaryMessage>
	{
		public const string kPropertyName = "ActiveOrdersPerBoard";
	}

	[System.Serializable]
	public class ActiveOrdersPerBoard<T> : ActiveOrdersPerBoard, IEnumerable<KeyValuePair<int, ActiveOrders<T>>> where T : IOrder
	{
		protected Dictionary<int, ActiveOrders<T>> _activeOrdersBoardMap = new Dictionary<int, ActiveOrders<T>>();
		
		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator();
		}
		
		/// <summary>
		/// Unity calls Awake and OnDestroy, so the subscription lasts for the component's lifetime
		/// and the static event never calls into a destroyed model.
		/// </summary>
		private void Awake ()
		{
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}
		
		private void OnDestroy ()
		{
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}

		public IEnumerator<KeyValuePair<int, ActiveOrders<T>>> GetEnumerator ()
		{
			return _activeOrdersBoardMap.GetEnumerator();
		}
		
		public ActiveOrders<T> GetActiveOrdersForBoardId( int boardId )
		{
			return _activeOrdersBoardMap.GetValueOrDefault( boardId );
		}
		
		public bool HasActiveOrdersForBoardId( int boardId )
		{
			return _activeOrdersBoardMap.ContainsKey( boardId );
		}
		
		public void SetActiveOrdersForBoardId( int boardId, ActiveOrders<T> activeOrders )
		{
			_activeOrdersBoardMap[boardId] = activeOrders;
		}
		
		protected void HandleGameContextUpdated( Dictionary<string, object> gameContextData )
		{
			if( !gameContextData.ContainsKey( kPropertyName ) ) {
				return ;
			}
			
			ReloadData();
		}
		
		/// <summary>
		/// Boards added through SetActiveOrdersForBoardId but absent from Data are lost here, and
		/// any ActiveOrders instances handed out earlier are no longer in the map.
		/// </summary>
		protected void ReloadData()
		{
			_activeOrdersBoardMap.Clear();

			foreach( var kvp in Data.data ) 
			{
				var boardId = kvp.Key;
				var dictionaryMessage = kvp.Value;
				
				var activeOrders = new ActiveOrders<T>( dictionaryMessage );
				_activeOrdersBoardMap[boardId] = activeOrders;
			}
		}
	}
}
