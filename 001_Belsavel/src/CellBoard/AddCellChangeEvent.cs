/*
 * Wraps an add-cell message so the change-event and loot code can treat it like other cell events.
 * ChangeEventFactory creates it by reflection and calls SetChangeEvent, which must run first
 * because every other member reads the two fields it sets. Serialization and the loot hash prefix
 * go through an inner CellChangeEvent built over the same message. The item id and drop position
 * come straight from the message rather than from a registered cell.
 */
using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
    public class AddCellChangeEvent : IChangeEventWrapper<AddCellChangeEventMessage>, IItemIdLootConditionChangeEvent
    {
        private AddCellChangeEventMessage _addCellChangeEventMessage;
        private CellChangeEvent _cellChangeEvent;
        
        public ChangeEventMessage ChangeEventMessage { get { return _addCellChangeEventMessage.ChangeEventMessage; } }
        
        public void SetChangeEvent(AddCellChangeEventMessage changeEventMessage)
        {
            _addCellChangeEventMessage = changeEventMessage;
            // The inner wrapper shares this message, so its loot prefix uses the message's own
            // version, time and cell id.
            _cellChangeEvent = new CellChangeEvent();
            _cellChangeEvent.SetChangeEvent(changeEventMessage);
        }
        
        public byte[] Serialize()
        {
            return _cellChangeEvent.Serialize();
        }
        
        public void Deserialize(byte[] message)
        {
            _cellChangeEvent.Deserialize(message);
        }
        
        public string GetSerializationKey()
        {
            return _cellChangeEvent.GetSerializationKey();
        }

        public string LootHashPrefix()
        {
            return _cellChangeEvent.LootHashPrefix();
        }
        
        public string EventName()
        {
            return _addCellChangeEventMessage.GetType().Name;
        }

        public Vector3 DropPosition()
        {
            // Server x and z become a ground-plane vector with y = 0 before conversion to client
            // space; no registry lookup is made.
            Vector3 vector = new Vector3(_addCellChangeEventMessage.targetX, 0, _addCellChangeEventMessage.targetZ);
            return CellBoardExtensions.ServerToClientVector(vector);            
        }

        public int ItemId
        {
            get{ return _addCellChangeEventMessage.itemId; }
        }
        
        public int SecondaryItemId
        {
            // An added cell reports no secondary item, the same 0 that CellChangeEvent returns
            // when nothing applies.
            get { return 0; }
        }
    }
}
