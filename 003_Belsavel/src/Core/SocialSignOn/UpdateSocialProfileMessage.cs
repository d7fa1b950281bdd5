/*
 * API request whose constructor names it "updateSocialProfile" in a new RequestMessage. It carries
 * the profile as a single string field, socialProfile.
 */
using ProtoBuf;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{
	[ProtoContract]
	public class UpdateSocialProfileMessage : ProtobufMessage, IAPIRequest
	{
		public UpdateSocialProfileMessage()
		{
			RequestMessage = new RequestMessage("updateSocialProfile");
		}

		[ProtoMember(1, Name="requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage
		{
			get;
			set;
		}

		[ProtoMember(2)]
		public string socialProfile;
	}
}
