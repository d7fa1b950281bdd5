/*
 * Treats the saved ticket list as a queue whose top is index 0. Peek and pop return null when the
 * list is null or empty, and GetTickets creates an empty list on first use.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.OrderBoard
{
	public class OrderTicketList : GameContextModel<OrderTicketListMessage, OrderTicketList>
	{
		/// <summary>
		/// Expects Data.tickets to be set and returns the first ticket with a matching id, or null.
		/// </summary>
		private SingleOrderTicketMessage LoadById( string id )
		{
			foreach( var ticket in Data.tickets ) 
			{
				if( id == ticket.id ) 
				{
					return ticket;
				}
			}
			
			return null;
		}
		
		public List<SingleOrderTicketMessage> GetTickets()
		{
			if( Data.tickets == null ) 
			{
				Data.tickets = new List<SingleOrderTicketMessage>();
			}
			
			return Data.tickets;
		}
		
		public bool HasTickets()
		{
			return (Data.tickets != null && Data.tickets.Count > 0);
		}
		
		public string PeekTopTicket()
		{
			return (HasTickets()) ? Data.tickets[0].id : null;
		}
		
		public SingleOrderTicketMessage PopTopTicket()
		{
			if( !HasTickets() ) 
			{
				return null;
			}
			
			var ticket = Data.tickets[0];
			Data.tickets.RemoveAt(0);
			return ticket;
		}
		
		public int MinTickets {
			get {
				return Data.minTickets;
			}
		}
	}
}
