/*
 * Defines the game-context property key used for the buffered-orders model.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.OrderBoard
{
	public abstract class BufferedOrders : GameContextModel<UserBufferedOrdersMessage>
	{
		public const string kPropertyName = "BufferedOrders";
	}
}
