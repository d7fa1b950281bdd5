/*
 * Change event carrying one key and value string pair behind a ChangeEventMessage header. The
 * constructor creates the header, so the required field 1 is not null on new instances.
 */
using ProtoBuf;
using UnityEngine;
using SimpleJSON;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
	[ProtoContract]
	public class TrackerChangeEventMessage : ProtobufMessage, IChangeEvent
	{
		public TrackerChangeEventMessage()
		{
			ChangeEventMessage = new ChangeEventMessage();
		}

		[ProtoMember(1, Name="changeEventMessage", IsRequired = true)]
		public ChangeEventMessage ChangeEventMessage
		{
			get;
			set;
		}
		
		[ProtoMember(2)]
		public string key;

		[ProtoMember(3)]
		public string value;
	}
}
