/*
 * Protobuf message holding the x and y coordinates of two slots as four plain integers, with no
 * range checks or other logic.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialActionSwapMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int slot1X;
        
        [ProtoMember(2)]
        public int slot1Y;
        
        [ProtoMember(3)]
        public int slot2X;
        
        [ProtoMember(4)]
        public int slot2Y;
        
        public TutorialActionSwapMessage() {}
    }
}
