/*
 * Typed order components whose properties read and write their message data source directly, so
 * any edit lands in the underlying message. Delivery and maturity values feed the delivery
 * system's timing checks. The discard flag is set when one order replaces another. The rewards
 * component converts its message entries into ItemQuantity values each time its data source is
 * set.
 */
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
	public abstract class OrderComponent<T> : S8Component<T> where T : new()
	{
	}

	public class OrderDeliveryComponent : OrderComponent<OrderDeliveryComponentMessage>
	{
		public long orderDeliveryStartedTime {
			get {
				return DataSource.orderDeliveryStartedTime;
			}
			set {
				DataSource.orderDeliveryStartedTime = value;
			}
		}

		/// <summary>
		/// A start time of zero or less counts as not started.
		/// </summary>
		public bool HasOrderDeliveryStartedTime()
		{
			return (orderDeliveryStartedTime > 0);
		}
	}
	
	public class OrderDiscardComponent : OrderComponent<OrderDiscardComponentMessage>
	{
		public bool PreviousOrderWasDiscarded {
			get {
				return DataSource.previousOrderWasDiscarded;
			}
			set {
				DataSource.previousOrderWasDiscarded = value;
			}
		}
	}

	public class OrderItemRewardsComponent : OrderComponent<OrderItemRewardsComponentMessage>
	{
		private ItemQuantity[] _itemRewards = null;
		
		public ItemQuantity[] ItemRewards {
			get {
				return _itemRewards;
			}
		}
		
		/// <summary>
		/// Expects DataSource.itemRewards to be set; the array is rebuilt from scratch on every
		/// call.
		/// </summary>
		protected override void SetDataSource(OrderItemRewardsComponentMessage dataSource)
		{
			base.SetDataSource( dataSource );
			
			var l = DataSource.itemRewards.Length;
			_itemRewards = new ItemQuantity[l];
			
			for( var i = 0; i < l; i++ )
			{
				var itemQuantity = new ItemQuantity( DataSource.itemRewards[i] );
				_itemRewards[i] = itemQuantity;
			}
		}
	}
	
	public class OrderMaturityComponent : OrderComponent<OrderMaturityComponentMessage>
	{
		public int maturityDuration {
			get {
				return DataSource.maturityDuration;
			}
			set {
				DataSource.maturityDuration = value;
			}
		}
	}
}
