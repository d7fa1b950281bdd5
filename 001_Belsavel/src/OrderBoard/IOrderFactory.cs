/*
 * Builds an order from an untyped message object; the implementer checks its type.
 */
namespace Belsavel.OrderBoard
{
	public interface IOrderFactory
	{
		IOrder MakeOrder (object orderMessage);
	}
}
