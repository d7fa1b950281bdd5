/*
 * Wraps a string array as protobuf-net field 1; it is null until assigned.
 */
using System;
using ProtoBuf;

namespace Belsavel.Core.Protobuf
{

	[Serializable]
	[ProtoContract]
	public class StringArrayMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public string[] data;
		#endregion
	}
}
