using Belsavel.Protobuf.Messages;
using Belsavel.Items;
using Belsavel.OrderBoard;
using Com.Clash.Proto.Messages;
using Belsavel.Core;
using Belsavel.Core.GameContext;

using ClashOrderBoardVariables = Com.Clash.Proto.Messages.OrderBoardVariables;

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
