/*
 * Change event for adding a board expansion. The constructor supplies a fresh header; the
 * expansion id, the withFavor flag and the starting cell id are left for the caller to set.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard.ChangeEvents
{
    [ProtoContract]
    public class AddExpansionChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int expansionId;

        [ProtoMember(3)]
        public bool withFavor;

        [ProtoMember(4)]
        public ulong startingCellId;

        public AddExpansionChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
