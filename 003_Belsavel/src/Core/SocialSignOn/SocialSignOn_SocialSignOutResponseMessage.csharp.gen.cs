/*
 * Response with one flag, userReloaded, serialized as tag 1 and false by default.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialSignOutResponseMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public bool userReloaded;
		#endregion
	}
}
