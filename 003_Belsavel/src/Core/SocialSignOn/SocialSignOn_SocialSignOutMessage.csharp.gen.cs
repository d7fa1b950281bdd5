/*
 * Sign-out request listing, as a string-to-string map, the social ids to sign out of.
 */
using Belsavel.Core.API;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialSignOutMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage { get; set; }

		[ProtoMember(2)]
		public StringToStringDictionaryMessage socialIds;
		#endregion

        /// <summary>
        /// Presets the request name "socialSignout" and ct "b"; socialIds stays null until the
        /// caller fills it.
        /// </summary>
        public SocialSignOutMessage() {
            RequestMessage = new RequestMessage("socialSignout");
            RequestMessage.ct = "b";
        }
    }
}
