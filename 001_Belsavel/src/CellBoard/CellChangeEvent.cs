/*
 * Adapts any cell-related change event so the registry and loot code can read it through one
 * interface. SetChangeEvent must run before any other member: it keeps the event for serialization
 * and naming, and its cell message for the cell id, version and time. Serialization calls pass
 * straight through to the wrapped event. Item ids and the drop position are looked up live in
 * CellRegistry by cell id, so they reflect the cell's current state and fall back to 0 or the
 * origin when no cell has that id.
 */
using UnityEngine;

using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Loot;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Change event wrapper to make it easier for
    /// the "CellRegistry" to lookup and process various
    /// change events.
    /// </summary>
    public class CellChangeEvent : IChangeEventWrapper<ICellChangeEvent>, IItemIdLootConditionChangeEvent
    {
        private IChangeEvent _changeEvent;
        private CellChangeEventMessage _cellChangeEventMessage; // leave it as CellChangeEventMessage so we can call extensions on it
        
        public ulong CellId { get { return _cellChangeEventMessage.cellId; } }
        
        public ChangeEventMessage ChangeEventMessage { get { return _cellChangeEventMessage.ChangeEventMessage; } }
        
        public void SetChangeEvent(ICellChangeEvent cellChangeEvent)
        {
            _changeEvent = cellChangeEvent;
            _cellChangeEventMessage = cellChangeEvent.CellChangeEventMessage;
        }
        
        public byte[] Serialize()
        {
            return _changeEvent.Serialize();
        }
        
        public void Deserialize(byte[] message)
        {
            _changeEvent.Deserialize(message);
        }
        
        public string GetSerializationKey()
        {
            return _changeEvent.GetSerializationKey();
        }

        public string LootHashPrefix()
        {
            // Joins the version, time, cell id and wrapped type name with no separators; for
            // example, version 12, time 1000, cell 7 and TapOnCellChangeEventMessage give
            // "1210007TapOnCellChangeEventMessage". Once the event is queued, the version comes
            // from ChangeEventQueue.AddChangeEvent and a zero time has been replaced by
            // ChangeEventController.AddChangeEvent.
            return ChangeEventMessage.version.ToString() + ChangeEventMessage.time.ToString() + CellId.ToString() + EventName();
        }
        
        public string EventName()
        {
            return _changeEvent.GetType().Name;
        }

        public Vector3 DropPosition()
        {
            Cell cell = CellRegistry.Instance.GetCellById(CellId);
            if (cell != null)
            {
                return cell.transform.position; // this doesn't require any translation since the reward animation's MainLayer goes through viewmapper
            }
            else
            {
                return Vector3.zero;
            }
        }
        
        public int ItemId
        {
            get 
            {
                // Returns 0 when no cell with this id is registered.
                Cell cell = CellRegistry.Instance.GetCellById(CellId);
                if (cell == null)
                    return 0;
                
                return cell.ItemId;
            }
        }
        
        public int SecondaryItemId
        {
            get
            {
                Cell cell = CellRegistry.Instance.GetCellById(CellId);
                if (cell == null)
                    return 0;
                    
                // A secondary item id takes priority over a craft id: with secondaryItemId 0 and
                // craftId 40 the result is 40, and when both are above 0 the secondary id is
                // returned.
                if (cell.CellInfo.BaseCell.secondaryItemId > 0)
                    return cell.CellInfo.BaseCell.secondaryItemId;
                if (cell.CellInfo.BaseCell.craftId > 0)
                    return cell.CellInfo.BaseCell.craftId;
                return 0;
            }
        }
    }
}
