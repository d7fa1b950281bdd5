/*
 * Response holding a string-to-string map in socialIdsWithSocialAccount, serialized as tag 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialSignInResponseMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public StringToStringDictionaryMessage socialIdsWithSocialAccount;
		#endregion
	}
}
