/*
 * An order system manager that raises hooks when an order is delivered or replaced and holds a
 * list of checks that gate order completion.
 */
using Belsavel.OrderEntityComponentSystem;

using System.Collections.Generic;

namespace Belsavel.OrderBoard
{
	public interface IOrderManager : IS8SystemManager
	{
		event DeliverOrderHook	DeliverOrderHooks;
		event PrepareOrderToReplaceOrderHook	PrepareOrderToReplaceOrderHooks;
		List<CanCompleteOrderCheck> CanCompleteOrderChecks {get;}
	}
}
