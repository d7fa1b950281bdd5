/*
 * Sign-in request carrying a LoginMessage.
 */
using Belsavel.Core.API;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{

	[ProtoContract]
	public class SocialSignInMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
	{
		#region ProtoBuf Variables
		[ProtoMember(1, Name = "requestMessage", IsRequired = true)]
		public RequestMessage RequestMessage { get; set; }

		[ProtoMember(2)]
		public LoginMessage loginMessage;
		#endregion

        /// <summary>
        /// Every new instance gets a RequestMessage named "socialSignin" with ct set to "b", so
        /// callers only need to supply loginMessage.
        /// </summary>
        public SocialSignInMessage() 
        {
            RequestMessage = new RequestMessage("socialSignin");
            RequestMessage.ct = "b";
        }
    }
}
