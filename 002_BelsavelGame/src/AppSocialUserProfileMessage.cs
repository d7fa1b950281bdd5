/*
 * Carries one social network profile entry as plain protobuf-net tagged fields with no behaviour:
 * whether it is the current profile, the account id, network names, a name, a level and a favor
 * amount.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;


namespace Belsavel.Game
{
    [ProtoContract]
    public class AppSocialUserProfileMessage : ProtobufMessage
    {
        
        [ProtoMember(1)]
        public bool isCurrentProfile;

        [ProtoMember(2)]
        public string accountId;

        [ProtoMember(3)]
        public string network;

        [ProtoMember(4)]
        public string networkDisplayName;

        [ProtoMember(5)]
        public string name;

        [ProtoMember(6)]
        public int level;

        [ProtoMember(7)]
        public int favorAmount;

    }
}
