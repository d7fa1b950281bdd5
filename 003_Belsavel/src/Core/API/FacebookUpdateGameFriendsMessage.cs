/*
 * Request that sends a caller-supplied game-friends string under a fixed call name. Unlike the
 * other request constructors here, it leaves ct as RequestMessage's constructor sets it.
 */
namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class FacebookUpdateGameFriendsMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        public FacebookUpdateGameFriendsMessage(string facebookGameFriends)
        {
            this.RequestMessage = new RequestMessage("updateFacebookGameFriendsProtobuf");
            this.facebookGameFriends = facebookGameFriends;
        }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }
        
        [ProtoBuf.ProtoMember(2)]
        public string facebookGameFriends;
    }
}
