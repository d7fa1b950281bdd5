/*
 * Protobuf message holding one slot's x and y coordinates as plain integers, with no validation or
 * other logic.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialActionUseBoostOnSlotMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int slotX;
        
        [ProtoMember(2)]
        public int slotY;
        
        public TutorialActionUseBoostOnSlotMessage() {}
    }
}
