/*
 * Protobuf message carrying only a TutorialHighlightType value, which protobuf-net writes as an
 * integer.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialComponentSpotlightMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public TutorialHighlightType highlightType;
        
        public TutorialComponentSpotlightMessage() {}
    }
}
