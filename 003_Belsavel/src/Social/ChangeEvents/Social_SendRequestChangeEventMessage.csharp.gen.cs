/*
 * Change event sending a request for one item to a list of profile ids.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.API;

namespace Belsavel.Social.ChangeEvents
{
	[ProtoContract]
	public class SendRequestChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }
		
		[ProtoMember(2)]
		public List<string> toProfileIds;
		
		[ProtoMember(3)]
		public int requestItemId;
		#endregion
		
		/// <summary>
		/// Leaves the header and the list null; only the two-argument constructor sets them.
		/// </summary>
		public SendRequestChangeEventMessage(){}
		/// <summary>
		/// Keeps the caller's list by reference, so later changes to it show in this event;
		/// duplicates or an empty list pass through unchecked.
		/// </summary>
		public SendRequestChangeEventMessage(List<string> toProfileIds, int requestItemId) : this()
		{
			ChangeEventMessage = new ChangeEventMessage();
			this.toProfileIds = toProfileIds;
			this.requestItemId = requestItemId;
		}
	}
}
