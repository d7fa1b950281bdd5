/*
 * Plain messages holding an order's delivery start time and maturity duration, wrapped by the
 * order components.
 */
using UnityEngine;
using Belsavel.CellBoard;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Items;

namespace Belsavel.OrderBoard
{
// base

	public class OrderDeliveryComponentMessage
	{
		public long orderDeliveryStartedTime;
	}
	
	public class OrderMaturityComponentMessage
	{
		public int maturityDuration;
	}
}
