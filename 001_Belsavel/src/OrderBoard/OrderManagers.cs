/*
 * Drives an order's life: a buffered order becomes active with a fresh assigned time. It is
 * delivered once its cooldown has passed and its required items are in storage. It is then
 * completed to grant rewards and promote the next buffered order. OrderManager holds these rules
 * and exposes a completion-check list and two hook events, which attached systems fill in
 * SetupCallbacks. The delivery system stamps the delivery time and holds completion until maturity
 * ends, and the discard system flags whether a replacement came from a discard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using UnityEngine;

namespace Belsavel.OrderBoard
{
	/// <summary>
	/// Subclasses supply only the base cooldown speed-up cost and the partial-complete cost.
	/// </summary>
	public abstract class OrderManager<TOrder, TActiveOrdersPerBoard, TBufferedOrders, S> : S8SystemManager<S>, IOrderManager
		where TOrder : IOrder
		where TActiveOrdersPerBoard : ActiveOrdersPerBoard<TOrder>
		where TBufferedOrders : BufferedOrders<TOrder>
		where S : MonoBehaviour
	{
		/// <summary>
		/// Both events start with an empty delegate, so raising them with no subscribers does not
		/// throw.
		/// </summary>
		public event DeliverOrderHook DeliverOrderHooks = delegate{};
		public event PrepareOrderToReplaceOrderHook PrepareOrderToReplaceOrderHooks = delegate{};
		
		/// <summary>
		/// Attached systems fill this list, and CanCompleteOrder needs every entry to return true,
		/// so an empty list lets any non-null order complete.
		/// </summary>
		private List<CanCompleteOrderCheck> _canCompleteOrderChecks = new List<CanCompleteOrderCheck>();
		public List<CanCompleteOrderCheck> CanCompleteOrderChecks {
			get {
				return _canCompleteOrderChecks;
			}
		}
		
		public virtual bool CanCompleteOrder( TOrder order, long time )
		{
			if( order == null )
			{
				return false;
			}
			
			// Checks run in registration order and the loop stops at the first false.
			for( var i = 0; i < CanCompleteOrderChecks.Count; ++i )
			{
				var ccoc = CanCompleteOrderChecks[i];
				var canComplete = ccoc( order, time );
				
				if( !canComplete )
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// The cooldown ends at assignedTime + cooldownDurationSeconds. For example, an order
		/// assigned at 1000 with a 300 s cooldown is refused at 1299 and allowed from 1300 if every
		/// required item is in storage. An order with no requirements needs only the cooldown to
		/// pass.
		/// </summary>
		public virtual bool CanDeliverOrder( TOrder order, long time )
		{
			if( order == null ) 
			{
				return false;
			}
			
			if( order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds > time ) 
			{
				return false;
			}
			
			for( int i=0; i<order.BaseOrder.ItemRequirements.Length; ++i ) 
			{
				var itemRequirement = order.BaseOrder.ItemRequirements[i];
				
				if( !BoardStorageManager.Instance.HasItem( itemRequirement ) )
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Allowed only while the cooldown is still running or ends exactly at time, with a null
		/// time meaning now. A zero cost is allowed without asking CurrencyManager; otherwise the
		/// player must afford it in CASH.
		/// </summary>
		public virtual bool CanFertilizeCooldownOnOrder( TOrder order, long? time )
		{
			if( order == null )
			{
				return false;
			}
			
			time = time ?? TimeUtils.Now;
			
			if( time.HasValue && order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds < time.Value ) 
			{
				return false;
			}
			
			var cost = GetFavorCostToSpeedUpCooldownOnOrder( order, time );
			if( cost == 0 )
			{
				return true;
			}
			else
			{
				return CurrencyManager.Instance.CheckIfUserCanAfford( cost, CurrencyType.CASH );
			}
		}
		
		/// <summary>
		/// Uses the opposite timing from fertilizing: the cooldown must have ended by now. The same
		/// zero-is-free rule then applies to the partial-complete cost.
		/// </summary>
		public virtual bool CanBuyMissingItemsForOrder( TOrder order ) 
		{
			if( order == null )
			{
				return false;
			}
			
			if( order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds > TimeUtils.Now ) 
			{
				return false;
			}
			
			var cost = GetPartialCompleteFavorCost( order );
			if( cost == 0 )
			{
				return true;
			}
			else
			{
				return CurrencyManager.Instance.CheckIfUserCanAfford( cost, CurrencyType.CASH );
			}
		}
		
		/// <summary>
		/// One time value serves both the check and the hooks, so the delivery system records the
		/// same instant that was validated. Items are unstored only after the whole check passes,
		/// so a refused delivery removes nothing.
		/// </summary>
		protected bool DeliverOrder( TOrder order, Action callback )
		{
			var time = TimeUtils.Now;
			
			if( !CanDeliverOrder( order, time ) ) 
			{
				return false;
			}
			
			for( int i=0; i<order.BaseOrder.ItemRequirements.Length; ++i ) 
			{
				var itemRequirement = order.BaseOrder.ItemRequirements[i];
			
				BoardStorageManager.Instance.UnstoreItem( itemRequirement );
			}
			
			DeliverOrderHooks( order, time );
			
			if( callback != null )
			{
				callback();
			}
		
			return true;
		}
		
		/// <summary>
		/// Returns false without any change unless both systems are attached. With shouldDiscard
		/// the completion checks are skipped and no rewards are stored.
		/// </summary>
		protected bool CompleteOrder( TOrder order, string nextOrderHash, bool shouldDiscard, Action<TOrder> callback )
		{
			if( !CheckIfSystemsExist( typeof(OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>),
			                         typeof(OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>) ) )
			{
				return false;
			}
			
			var activeOrdersPerBoardSystem = GetSystem<OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>>();
			var bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>>();
			
			var time = TimeUtils.Now;
			
			if( !CanCompleteOrder( order, time ) && !shouldDiscard ) 
			{
				return false;
			}
			
			if( !shouldDiscard )
			{
				for( int i=0; i<order.ItemRewards.Length; ++i ) 
				{
					var itemReward = order.ItemRewards[i];
				
					BoardStorageManager.Instance.StoreBoardItem( itemReward );
				}
			}
			
			// An empty or unknown hash gives no next order, so nothing is promoted and the hooks
			// are not raised, but the callback still runs with default.
			var upNextOrder = bufferedOrdersSystem.GetBufferedOrder( nextOrderHash );
			if( upNextOrder != null ) 
			{
				// Promotion comes before the hooks, so they see the new order already active with
				// its fresh assignedTime.
				SetBufferedOrderToActive( upNextOrder );
				
				PrepareOrderToReplaceOrderHooks( order, upNextOrder, shouldDiscard, time );
			}
			
			if( callback != null ) 
			{
				callback( upNextOrder );
			}
			
			// The old order is removed only after the callback, so both orders are active during
			// the callback. With shouldDiscard a null order can reach this point.
			if( order != null ) 
			{
				activeOrdersPerBoardSystem.DeleteActiveOrder( order.BaseOrder.hash );
			}
			
			return true;
		}
		
		/// <summary>
		/// The cost is priced again from the same time argument and then spent. Zeroing the
		/// cooldown makes it end at assignedTime, which lets CanDeliverOrder's cooldown test pass.
		/// The callback receives the amount spent.
		/// </summary>
		protected bool FertilizeCooldownOnOrder( TOrder order, long? time, Action<int> callback )
		{
			if( !CanFertilizeCooldownOnOrder( order, time ) ) 
			{
				return false;
			}
			
			var cost = GetFavorCostToSpeedUpCooldownOnOrder( order, time );
			CurrencyManager.Instance.SpendCurrency( cost, CurrencyType.CASH );
			
			order.BaseOrder.cooldownDurationSeconds = 0;
			
			if( callback != null ) 
			{
				callback( cost );
			}
			
			return true;
		}
		
		/// <summary>
		/// After paying, each requirement is topped up by its shortfall. Needing 5 with 2 stored
		/// adds 3, while having 7 stored gives Math.Max(0, -2) = 0 and adds nothing.
		/// </summary>
		protected bool BuyMissingItemsForOrder( TOrder order, Action<int> callback )
		{
			if( !CanBuyMissingItemsForOrder( order ) ) 
			{
				return false;
			}
			var cost = GetPartialCompleteFavorCost( order );
			CurrencyManager.Instance.SpendCurrency( cost, CurrencyType.CASH );
			
			for( int i=0; i < order.BaseOrder.ItemRequirements.Length; i++ ) 
			{
				var reqItem = order.BaseOrder.ItemRequirements[i];
				
				int numMissing = Math.Max( 0, reqItem.quantity - BoardStorageManager.Instance.GetNumberInStorage( reqItem.itemId ) );
				if( numMissing > 0 ) 
				{
					BoardStorageManager.Instance.StoreBoardItem( reqItem.itemId, numMissing, false, true);
				}
			}
			
			if( callback != null ) 
			{
				callback( cost );
			}
			
			return true;
		}
		
		/// <summary>
		/// Does nothing unless both systems exist and the buffer holds the order's hash. Otherwise
		/// it restarts the cooldown by stamping assignedTime with now. It files the order under
		/// that hash on the current shared board, creating that board's map if needed, and only
		/// then removes it from the buffer.
		/// </summary>
		protected void SetBufferedOrderToActive( TOrder order )
		{
			if( !CheckIfSystemsExist( typeof(OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>),
			                         typeof(OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>) ) )
			{
				return;
			}
			
			var activeOrdersPerBoardSystem = GetSystem<OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>>();
			var bufferedOrdersSystem = GetSystem<OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>>();
			
			var orderKey = order.BaseOrder.hash;
			
			if( !bufferedOrdersSystem.HasOrderForKey( orderKey ) )
			{
				return;
			}
			
			order.BaseOrder.assignedTime = TimeUtils.Now;
			
			var activeOrders = activeOrdersPerBoardSystem.GetOrCreateActiveOrdersForBoardId( CellBoard.SharedBoard.Instance.BoardId );
			activeOrders.SetOrderForKey( orderKey, order );
			
			bufferedOrdersSystem.RemoveOrderForKey( orderKey );
		}
		
		protected abstract int GetBaseFertilizeCostToSpeedUpCooldown();

		/// <summary>
		/// A null time means now. The converter receives the full cooldown, the subclass's base
		/// cost and the seconds left, and its result is returned unchanged.
		/// </summary>
		protected virtual int GetFavorCostToSpeedUpCooldownOnOrder( TOrder order, long? time )
		{
			time = time ?? TimeUtils.Now;
			
			// Time left in the cooldown; e.g. assigned at 1000, 300 s cooldown,
			// now 1100 gives 200. The casts to int truncate large values.
			long timeLeft = order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds - time.Value;
			
			var currencyConverter = CurrencyConverterFactory.GetFactory();
			int fpCost = currencyConverter.ProratedFertilizeCost( order.BaseOrder.cooldownDurationSeconds, 
			                                                      GetBaseFertilizeCostToSpeedUpCooldown(), 
			                                                      (int)timeLeft, 
			                                                      (int)CurrencyType.CASH );
			return fpCost;
		}
		
		/// <summary>
		/// A result of zero lets CanBuyMissingItemsForOrder pass without a currency check.
		/// </summary>
		protected abstract int GetPartialCompleteFavorCost( TOrder order );
	}

	/// <summary>
	/// Every member reads the model that InitGameContextModel creates, so InitGameContextModel must
	/// run first.
	/// </summary>
	public class OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard> : OrderManagerSystem
            where TOrder : IOrder
            where TActiveOrdersPerBoard : ActiveOrdersPerBoard<TOrder>
	{
		protected TActiveOrdersPerBoard _activeOrdersPerBoard;

		public List<TOrder> GetAllActiveOrders()
		{
			var activeOrders = new List<TOrder>();
			
			foreach( var boardOrdersKvp in _activeOrdersPerBoard )
			{
				var boardOrders = boardOrdersKvp.Value;
				
				foreach( var orderKvp in boardOrders )
				{
					activeOrders.Add( orderKvp.Value );
				}
			}
			
			return activeOrders;
		}
		
		/// <summary>
		/// A null or empty key returns default. Boards are searched in turn, skipping null entries,
		/// and the first board holding the key wins.
		/// </summary>
		public TOrder GetActiveOrder( string key )
		{
			if( string.IsNullOrEmpty( key ) ) 
			{
				return default( TOrder );
			}
			
			foreach( var boardOrdersKvp in _activeOrdersPerBoard )
			{
				var boardOrders = boardOrdersKvp.Value;
				
				if( boardOrders != null )
				{
					var order = boardOrders.GetOrderForKey( key );
					if( order != null )
					{
						return order;
					}
				}
			}
			
			return default( TOrder );
		}
		
		/// <summary>
		/// Removes the key from the first board that has it and then stops, so a hash stored on two
		/// boards keeps its second copy.
		/// </summary>
		public void DeleteActiveOrder( string key ) 
		{
			if( string.IsNullOrEmpty( key ) ) 
			{
				return;
			}
			
			foreach( var boardOrdersKvp in _activeOrdersPerBoard )
			{
				var boardOrders = boardOrdersKvp.Value;
				
				if( boardOrders != null && boardOrders.HasOrderForKey( key ) )
				{
					boardOrders.RemoveOrderForKey( key );
					return;
				}
			}
		}
		
		/// <summary>
		/// A missing board gets a new empty ActiveOrders. A later reload triggered by a
		/// game-context update clears the map and rebuilds it only from saved data.
		/// </summary>
		public ActiveOrders<TOrder> GetOrCreateActiveOrdersForBoardId( int boardId )
		{
			if( !_activeOrdersPerBoard.HasActiveOrdersForBoardId( boardId ) ) 
			{
				_activeOrdersPerBoard.SetActiveOrdersForBoardId( boardId, new ActiveOrders<TOrder>() );
			}
			
			return GetActiveOrdersForBoardId( boardId );
		}
		
		public ActiveOrders<TOrder> GetActiveOrdersForBoardId( int boardId )
		{
			return _activeOrdersPerBoard.GetActiveOrdersForBoardId( boardId );
		}

		/// <summary>
		/// Creates a child object, adds the concrete model component, and sets its property name,
		/// optional flag and user cache type before calling the model's own InitGameContextModel.
		/// </summary>
		public override void InitGameContextModel (GameContextController gcController, MonoBehaviour parent)
		{
			var activeOrdersPerBoardGo = parent.transform.AddChild( "ActiveOrdersPerBoard" );
			_activeOrdersPerBoard = activeOrdersPerBoardGo.AddComponent<TActiveOrdersPerBoard>();
			_activeOrdersPerBoard.propertyName = ActiveOrdersPerBoard.kPropertyName;
			_activeOrdersPerBoard.optional = true;
			_activeOrdersPerBoard.cacheType = CacheDataType.User;
			_activeOrdersPerBoard.InitGameContextModel( gcController );
		}
	}

	/// <summary>
	/// Passes calls through to the buffered-orders model, which must likewise be created by
	/// InitGameContextModel before use.
	/// </summary>
	public class OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders> : OrderManagerSystem 
            where TOrder : IOrder 
            where TBufferedOrders : BufferedOrders<TOrder>
	{
		protected TBufferedOrders _bufferedOrders;
		
		public IEnumerator<TOrder> GetAllBufferedOrders()
		{
			return _bufferedOrders.Values.GetEnumerator();
		}
		
		/// <summary>
		/// A null or empty hash returns default without consulting the model, which is how
		/// CompleteOrder ends up with no next order.
		/// </summary>
		public TOrder GetBufferedOrder( string key )
		{
			if( string.IsNullOrEmpty( key ) ) 
			{
				return default(TOrder);
			}
			
			return _bufferedOrders.GetOrderForKey( key );
		}
		
		public bool AddOrderToBuffer( TOrder order )
		{
			return _bufferedOrders.AddOrderToBuffer( order );
		}
		
		public bool HasOrderForKey( string key )
		{
			return _bufferedOrders.HasOrderForKey( key );
		}
		
		public bool RemoveOrderForKey( string key )
		{
			return _bufferedOrders.RemoveOrderForKey( key );
		}
		
		public void RemoveAllBufferedOrders()
		{
			_bufferedOrders.Clear();
		}

		public override void InitGameContextModel (GameContextController gcController, MonoBehaviour parent)
		{
			var bufferedOrdersGo = parent.transform.AddChild( "BufferedOrders" );
			_bufferedOrders = bufferedOrdersGo.AddComponent<TBufferedOrders>();
			_bufferedOrders.propertyName = BufferedOrders.kPropertyName;
			_bufferedOrders.optional = true;
			_bufferedOrders.cacheType = CacheDataType.User;
			_bufferedOrders.InitGameContextModel( gcController );
		}
	}

	/// <summary>
	/// Ties delivery timing to completion: delivering stamps a start time, and completion waits
	/// until start time plus maturity duration.
	/// </summary>
	public class OrderManagerDeliverySystem : OrderManagerSystem
	{
		/// <summary>
		/// Zeroing maturityDuration makes the exit time equal the delivery start time, so
		/// CanCompleteOrderCheck passes from then on.
		/// </summary>
		public bool FertilizeMaturityOnOrder( IOrder order, long time )
		{
			if( !CanFertilizeMaturityOnOrder( order, time ) ) 
			{
				return false;
			}
			
			int cost = GetMaturityFertilizeCost( order, time );
			var success = CurrencyManager.Instance.SpendCurrency( cost, CurrencyType.CASH );
			
			var orderMaturityComponent = order.GetComponent<OrderMaturityComponent>();
			orderMaturityComponent.maturityDuration = 0;				
			return true;
		}
		
		/// <summary>
		/// Needs both components and a recorded start, and refuses once time is past start plus
		/// maturity; for example, a start at 5000 with 600 s allows 5600 but not 5601.
		/// </summary>
		protected bool CanFertilizeMaturityOnOrder( IOrder order, long time ) 
		{
			if( !order.CheckIfComponentsExist( typeof(OrderDeliveryComponent), 
			                                   typeof(OrderMaturityComponent) ) )
			{
				return false;
			}
			
			var orderDeliveryComponent = order.GetComponent<OrderDeliveryComponent>();
			var orderMaturityComponent = order.GetComponent<OrderMaturityComponent>();
			
			if( !orderDeliveryComponent.HasOrderDeliveryStartedTime() ) 
			{
				return false;
			}
			
			long entryTime = orderDeliveryComponent.orderDeliveryStartedTime + orderMaturityComponent.maturityDuration;
			if( time > entryTime ) 
			{
				return false;
			}
			
			var cost = GetMaturityFertilizeCost( order, time );
			if( cost < 0 ) 
			{
				// this should never happen
				return false;
			}
			
			if( !CurrencyManager.Instance.CheckIfUserCanAfford( cost, CurrencyType.CASH ) ) 
			{
				return false;
			}
			
			return true;
		}
		
		protected int GetMaturityFertilizeCost( IOrder order, long time )
		{
			return 0;
		}
		
		/// <summary>
		/// Registers this system on its manager's check list and delivery event, both reached
		/// through _orderManager.
		/// </summary>
		protected override void SetupCallbacks()
		{
			_orderManager.CanCompleteOrderChecks.Add( CanCompleteOrderCheck );
			_orderManager.DeliverOrderHooks += DeliverOrderHook;
		}
		
		/// <summary>
		/// Orders lacking either component or a start time cannot complete while this check is
		/// registered. For example, a start at 5000 with 600 s maturity fails at 5599 and passes
		/// from 5600.
		/// </summary>
		protected bool CanCompleteOrderCheck( IOrder order, long time )
		{
			if( !order.CheckIfComponentsExist( typeof(OrderDeliveryComponent), typeof(OrderMaturityComponent) ) )
			{
				return false;
			}
			
			var orderDeliveryComponent = order.GetComponent<OrderDeliveryComponent>();
			var orderMaturityComponent = order.GetComponent<OrderMaturityComponent>();
			
			if( !orderDeliveryComponent.HasOrderDeliveryStartedTime() ) 
			{
				return false;
			}
			
			long exitTime = orderDeliveryComponent.orderDeliveryStartedTime + orderMaturityComponent.maturityDuration;
			if( time < exitTime ) 
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Orders without a delivery component are left untouched.
		/// </summary>
		protected void DeliverOrderHook( IOrder order, long time )
		{
			var orderDeliveryComponent = order.GetComponent<OrderDeliveryComponent>();
			if( orderDeliveryComponent != null )
			{
				orderDeliveryComponent.orderDeliveryStartedTime = time;
			}
		}
	}

	public class OrderManagerDiscardSystem : OrderManagerSystem
	{
		protected override void SetupCallbacks ()
		{
			_orderManager.PrepareOrderToReplaceOrderHooks += PrepareOrderToReplaceOrderHook;
		}
		
		/// <summary>
		/// The new order records whether it replaced another through a discard; orders without the
		/// component are skipped.
		/// </summary>
		protected void PrepareOrderToReplaceOrderHook( IOrder oldOrder, IOrder newOrder, bool fromDiscard, long time )
		{
			var orderDiscardComponent = newOrder.GetComponent<OrderDiscardComponent>();
			if( orderDiscardComponent != null )
			{
				orderDiscardComponent.PreviousOrderWasDiscarded = fromDiscard;
			}
		}
	}
	
	public class OrderManagerSystem : S8System
	{
		/// <summary>
		/// The cast yields null when the manager does not implement IOrderManager.
		/// </summary>
		protected IOrderManager _orderManager {
			get {
				return _manager as IOrderManager;
			}
		}
	}
}
