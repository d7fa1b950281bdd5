using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    /// <summary>
    /// The header of the change events on one cell: the change event header and the cell id.
    /// </summary>
    [ProtoContract]
    public class CellChangeEventMessage : ProtobufMessage
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public ulong cellId;

        public CellChangeEventMessage()
        {
        }

        public CellChangeEventMessage(ulong cellId) : this()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
            this.cellId = cellId;
        }
    }
}
