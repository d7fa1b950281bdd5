/*
 * Plain carrier for the Facebook sign-in values (user id, profile, access token and app requests)
 * at tags 1 to 4, with no logic.
 */
namespace Belsavel.Core.SocialSignOn
{
    [ProtoBuf.ProtoContract]
    public class FacebookSignInParametersMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public string fbuid;

        [ProtoBuf.ProtoMember(2)]
        public string fbProfile;
        
        [ProtoBuf.ProtoMember(3)]
        public string facebookAccessToken;
        
        [ProtoBuf.ProtoMember(4)]
        public string appRequests;
    }
}
