/*
 * Builds the Facebook login request: the constructor names the call and sets its ct marker, and
 * the caller fills in the Facebook fields before serializing.
 */
namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class FacebookLoginMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        public FacebookLoginMessage()
        {
            this.RequestMessage = new RequestMessage("facebookProtobufLogin");
            this.RequestMessage.ct = "b";
        }

        /// <summary>
        /// Tag 1 holds the request envelope; the Name only labels it in schema output and does not
        /// change the wire bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string fbuid;
        
        [ProtoBuf.ProtoMember(3)]
        public string fbProfile;

        [ProtoBuf.ProtoMember(4)]
        public string appRequests;

        [ProtoBuf.ProtoMember(5)]
        public string accessToken;

        [ProtoBuf.ProtoMember(6)]        
        public string encryptedFbProfile;
    }
}
