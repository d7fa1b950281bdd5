/*
 * Change event recording that a pack was shown, with packId and seenTime as the payload. The
 * parameterless constructor creates the ChangeEventMessage header, so required tag 1 has a value
 * to write.
 */
using System;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Core.ChangeEvents
{
	[Serializable]
	[ProtoContract]
	public class ShownPackChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage { get; set; }
		
		[ProtoMember(2)]
		public int packId;

		[ProtoMember(3)]
		public long seenTime;
		#endregion
		
		public ShownPackChangeEventMessage(){
			this.ChangeEventMessage = new ChangeEventMessage();
		}
	}
}
