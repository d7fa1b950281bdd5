/*
 * Request for social user profiles, keyed by the socialIds map.
 */
using Belsavel.Core.API;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialUserProfileRequestMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage { get; set; }

		[ProtoMember(2)]
		public StringToStringDictionaryMessage socialIds;
		#endregion

        /// <summary>
        /// Presets the request name "getSocialUserProfile" and ct "b", the same ct value the
        /// sign-in and sign-out requests use.
        /// </summary>
        public SocialUserProfileRequestMessage() 
        {
            RequestMessage = new RequestMessage("getSocialUserProfile");
            RequestMessage.ct = "b";
        }
    }
}
