/*
 * Abstract order entity built from an OrderMessage; subclasses supply the underlying message and
 * the item quantities granted as rewards.
 */
using Belsavel.Items;
using Belsavel.OrderBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;


using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public abstract class Order : S8Entity<OrderMessage>, IOrder
    {
        public Order(OrderMessage orderMessage) : base(orderMessage)
        {
        }

        public abstract OrderMessage BaseOrder { get; }

        public abstract ItemQuantity[] ItemRewards { get ; }
    }
}
