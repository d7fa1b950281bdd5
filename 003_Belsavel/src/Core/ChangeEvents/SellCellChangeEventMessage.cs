/*
 * Change event for selling a cell. The ulong cell id sits inside a nested CellChangeEventMessage,
 * which is the only serialized field, and both properties expose data through that nested message.
 */
using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents{
   /*
    * Class: SellCellChangeEventMessage
    */
    [ProtoContract]
    public class SellCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent, ISerializableByteArray{
        [ProtoMember(1, IsRequired=true)]public CellChangeEventMessage cellChangeEventMessage;
        
        public CellChangeEventMessage CellChangeEventMessage{
            get{
                return cellChangeEventMessage;
            }
        }
        
        /// <summary>
        /// Reaches the shared event through the nested cell message, so it throws
        /// NullReferenceException while cellChangeEventMessage is still null after the
        /// parameterless constructor.
        /// </summary>
        public ChangeEventMessage ChangeEventMessage{
            get{
                return cellChangeEventMessage.ChangeEventMessage;
            }
        }
       

        public SellCellChangeEventMessage(){
        }
        
        public SellCellChangeEventMessage(ulong cellId) : this(){ 
           cellChangeEventMessage = new CellChangeEventMessage(cellId); 
        }
    }
}
