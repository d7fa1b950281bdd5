/*
 * Request message carrying a LoginMessage, plus the call result, device and social account ids,
 * and whether the social account is new. It has no constructor, so RequestMessage stays null until
 * assigned or deserialized.
 */
using Belsavel.Core.API;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialLoginMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage { get; set; }

		[ProtoMember(2)]
		public LoginMessage loginMessage;

		[ProtoMember(3)]
		public string callResult;

		[ProtoMember(4)]
		public long deviceId;

		[ProtoMember(5)]
		public long socialAccountId;

		[ProtoMember(6)]
		public long socialUserId;

		[ProtoMember(7)]
		public bool isNewSocialAccount;

		#endregion
	}
}
