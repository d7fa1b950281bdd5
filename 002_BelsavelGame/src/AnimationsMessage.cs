/*
 * Groups five string-to-string dictionaries under protobuf-net tags 1 to 5, one per named
 * animation set, and travels as the animations field of AppConstantsMessage.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AnimationsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public StringToStringDictionaryMessage baby_quad;
        [ProtoMember(2)]
        public StringToStringDictionaryMessage standard_biped;
        [ProtoMember(3)]
        public StringToStringDictionaryMessage obstacle_gopher_recipe;
        [ProtoMember(4)]
        public StringToStringDictionaryMessage gopherObstacle;
        [ProtoMember(5)]
        public StringToStringDictionaryMessage obstacle_orangutan_recipe;
    }
}
