/*
 * Cell change event that records an item id and a target x, z and rotation. It is built around a
 * CellChangeEventMessage for the given cell id, and its shared change header is reached through
 * that nested message.
 */
using ProtoBuf;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class UnstoreCellChangeEventMessage : ProtobufMessage, IChangeEvent, ICellChangeEvent
    {
        /// <summary>
        /// Leaves cellChangeEventMessage null; it is filled by the five-argument constructor or
        /// from serialized data.
        /// </summary>
        public UnstoreCellChangeEventMessage() : base() {}
        public UnstoreCellChangeEventMessage(ulong cellId, int x, int z, int rotation, int itemId) : this()
        {
            cellChangeEventMessage = new CellChangeEventMessage(cellId);
            targetX = x;
            targetZ = z;
            targetRotation = rotation;
            this.itemId = itemId;
        }
        
        [ProtoMember(1, IsRequired = true)]
        public CellChangeEventMessage cellChangeEventMessage;

        public CellChangeEventMessage CellChangeEventMessage { get { return cellChangeEventMessage; } }
        /// <summary>
        /// Reads through cellChangeEventMessage, so it throws NullReferenceException while that
        /// field is still null, for example after the parameterless constructor alone.
        /// </summary>
        public ChangeEventMessage ChangeEventMessage { get { return cellChangeEventMessage.ChangeEventMessage; } }

        [ProtoMember(2)]
        [S8ServerDefaultValue(0)]
        public int targetX;

        [ProtoMember(3)]
        [S8ServerDefaultValue(0)]
        public int targetZ;

        [ProtoMember(4)]
        [S8ServerDefaultValue(0)]
        public int targetRotation;
        
        [ProtoMember(5)]
        [S8ServerDefaultValue(0)]
        public int itemId;
    }
}
