/*
 * Response carrying an autoSelect flag and a SelfDescribingProtobufMessage that holds the profile.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialUserProfileResponseMessage : ProtobufMessage
	{
		#region ProtoBuf Variables
		[ProtoMember(1)]
		public bool autoSelect;

		[ProtoMember(2)]
		public SelfDescribingProtobufMessage socialUserProfile;
		#endregion
	}
}
