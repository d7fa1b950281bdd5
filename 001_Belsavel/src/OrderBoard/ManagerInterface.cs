/*
 * Delegate shapes for order hooks; each receives the order or orders involved plus a time.
 */
namespace Belsavel.OrderBoard
{
	public delegate bool CanCompleteOrderCheck (IOrder order, long time);
	public delegate void DeliverOrderHook(IOrder order, long time);
	public delegate void PrepareOrderToReplaceOrderHook(IOrder oldOrder, IOrder newOrder, bool fromDiscard, long time);

}
