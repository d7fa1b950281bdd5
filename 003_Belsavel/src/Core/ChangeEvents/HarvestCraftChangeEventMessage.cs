/*
 * Records the harvest of a crafted product on one board cell as a change event. The two-argument
 * constructor wraps the cell id in a new CellChangeEventMessage and stores the product item id.
 * The parameterless constructor leaves that cell event null. Both interface properties read
 * through the cell event, so ChangeEventMessage throws while it is still null.
 */
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract()]
    public class HarvestCraftChangeEventMessage: ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray
    {
        public HarvestCraftChangeEventMessage() {}
        public HarvestCraftChangeEventMessage(ulong cellId, int productItemId)
            : this()
        {
            this.cellChangeEventMessage = new CellChangeEventMessage(cellId);
            this.productItemId = productItemId;
        }

        [ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        [ProtoMember(2)]
        public int productItemId;

        public CellChangeEventMessage CellChangeEventMessage
        {
            get { return cellChangeEventMessage;  }
        }


        public ChangeEventMessage ChangeEventMessage
        {
            get { return cellChangeEventMessage.ChangeEventMessage;  }
        }
    }
}
