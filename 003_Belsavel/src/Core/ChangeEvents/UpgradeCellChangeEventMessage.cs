/*
 * Cell change event that carries the new item id for the cell named by cellId. The change header
 * is reached through its nested CellChangeEventMessage.
 */
using ProtoBuf;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class UpgradeCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent
    {
        public UpgradeCellChangeEventMessage() : base() {}
        public UpgradeCellChangeEventMessage(ulong cellId, int newItemId_) : this()
        {
            cellChangeEventMessage = new CellChangeEventMessage(cellId);
            newItemId = newItemId_;
        }
        
        [ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        public CellChangeEventMessage CellChangeEventMessage { get { return cellChangeEventMessage; } }
        /// <summary>
        /// Needs cellChangeEventMessage to have been set by the two-argument constructor or from
        /// serialized data; after the parameterless constructor alone it throws
        /// NullReferenceException.
        /// </summary>
        public ChangeEventMessage ChangeEventMessage { get { return cellChangeEventMessage.ChangeEventMessage; } }

        [ProtoMember(2)]
        [S8ServerDefaultValue(0)]
        public int newItemId;
    }
}
