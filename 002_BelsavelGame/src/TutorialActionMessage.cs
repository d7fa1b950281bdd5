/*
 * Protobuf message that pairs an integer actionType with optional swap and useBoostOnSlot
 * sub-messages; no code in it links the number to either field.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TutorialActionMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int actionType;
        
        [ProtoMember(2)]
        public TutorialActionSwapMessage swap;
        
        [ProtoMember(3)]
        public TutorialActionUseBoostOnSlotMessage useBoostOnSlot;
        
        public TutorialActionMessage() {}
    }
}
