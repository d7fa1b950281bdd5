/*
 * Protobuf-net contract holding one string, token, written as field tag 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{

	[ProtoContract]
	public class SessionMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public string token;
		#endregion
	}
}
