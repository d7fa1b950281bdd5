/*
 * Slots returns an empty array rather than null. AddSlot replaces Data.slots with an array one
 * longer, copying earlier slots first: three slots become four, with msg at index 3.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{
	public class OrderSlotList : GameContextModel<OrderSlotListMessage, OrderSlotList>
	{
		public SingleOrderSlotMessage[] Slots {
			get {
				if( Data.slots != null ) {
					return Data.slots;	
				}
				return new SingleOrderSlotMessage[0];
			}
		}
		
		public void AddSlot( SingleOrderSlotMessage msg )
		{
			SingleOrderSlotMessage[] priorslots = Data.slots;
		    int l = (priorslots != null) ? priorslots.Length : 0;
			
			Data.slots = new SingleOrderSlotMessage[l + 1];
			
			if( priorslots != null ) {
				priorslots.CopyTo( Data.slots, 0 );
			}

			Data.slots[l] = msg;
		}
	}
}
