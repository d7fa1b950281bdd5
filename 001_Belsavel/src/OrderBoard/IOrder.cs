/*
 * An order entity exposing its base order message and its item rewards as quantities.
 */
using Belsavel.OrderEntityComponentSystem;

using Belsavel.Items;


namespace Belsavel.OrderBoard
{
	public interface IOrder : IS8Entity
	{
		OrderMessage BaseOrder { get; }
		ItemQuantity[] ItemRewards {get;}
	}
}
