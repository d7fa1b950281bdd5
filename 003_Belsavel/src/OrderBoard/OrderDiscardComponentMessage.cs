/*
 * Protobuf component holding one flag that says whether the previous order was discarded.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.OrderBoard
{
    [ProtoContract]
    public class OrderDiscardComponentMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public bool previousOrderWasDiscarded;
    }
}
