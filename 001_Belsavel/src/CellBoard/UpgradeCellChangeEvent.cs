/*
 * Wraps an upgrade message for the change-event and loot systems, handing most work to an inner
 * CellChangeEvent built over the same message. SetChangeEvent, called through the factory, must
 * run first because every member reads the fields it sets. The item id comes from the message's
 * new item id. The secondary id and drop position come from the registered cell, so they describe
 * that cell as it is when they are read.
 */
using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
    public class UpgradeCellChangeEvent : IChangeEventWrapper<UpgradeCellChangeEventMessage>, IItemIdLootConditionChangeEvent
    {
        private UpgradeCellChangeEventMessage _upgradeCellChangeEventMessage;
        private CellChangeEvent _cellChangeEvent;
        
        public ChangeEventMessage ChangeEventMessage { get { return _upgradeCellChangeEventMessage.ChangeEventMessage; } }
        
        public void SetChangeEvent(UpgradeCellChangeEventMessage changeEventMessage)
        {
            _upgradeCellChangeEventMessage = changeEventMessage;
            _cellChangeEvent = new CellChangeEvent();
            // Serialization, the loot prefix and the drop position all go through this inner
            // wrapper.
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
            return _upgradeCellChangeEventMessage.GetType().Name;
        }

        public Vector3 DropPosition()
        {
            return _cellChangeEvent.DropPosition();
        }
        
        public int ItemId
        {
            // Unlike CellChangeEvent.ItemId, this does not consult the registry, so it does not
            // fall back to 0 when the cell is missing.
            get{ return _upgradeCellChangeEventMessage.newItemId; }
        }
        
        public int SecondaryItemId
        {
            get{ return _cellChangeEvent.SecondaryItemId; }
        }
    }
}
