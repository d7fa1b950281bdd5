/*
 * Holds per-network sign-in parameters; the only network field is facebook, tag 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialNetworkSignInParametersMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public FacebookSignInParametersMessage facebook;
		#endregion
	}
}
