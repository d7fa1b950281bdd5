/*
 * Tracks which slots currently show a highlight and recolors them as an object moves. Slots under
 * the object turn green when IsObjectPlacementValid passes and red when it fails, and slots the
 * object has left are unhighlighted. ClearAllHighlights turns off every tracked slot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class GridHighlight
    {
        private IGrid _grid;
        /// <summary>
        /// Holds the slots highlighted by the most recent call, so the next call knows which ones
        /// to turn off.
        /// </summary>
        private HashSet<IGridSlot> _highlightedSlots;

        public GridHighlight(IGrid grid)
        {
            _grid = grid;
            _highlightedSlots = new HashSet<IGridSlot>();
        }

        public void ClearAllHighlights()
        {
            foreach (IGridSlot gridSlot in _highlightedSlots)
            {
                UnhighlightSlot(gridSlot);
            }
            // UnhighlightSlot does not touch the set, so the set is emptied here, after the loop
            // has finished.
            _highlightedSlots.Clear();
        }

        public void HighlightGridSlot(IGridObject gridObject)
        {
            List<IGridSlot> slotsOccupiedByObject = _grid.GetSlotsOccupiedByObject(gridObject);
            bool isValid = _grid.IsObjectPlacementValid(gridObject);

            // Snapshot of the previous highlights; e.g. going from {A, B} to {B, C}, B and C are
            // highlighted and only A is left to unhighlight.
            HashSet<IGridSlot> tempToBeRemoved = new HashSet<IGridSlot>(_highlightedSlots);
            _highlightedSlots.Clear();
            Color color = Color.green;
            if (!isValid)
            {
                color = Color.red;
            }

            foreach (IGridSlot gridSlot in slotsOccupiedByObject)
            {
                HighlightSlot(gridSlot, color);
                tempToBeRemoved.Remove(gridSlot);   // Remove it from the 'to be removed list' if it's still eligible to be highlighted
            }

            // Unhighlight everything that shouldn't be highlighted
            foreach (IGridSlot gridSlotToBeRemoved in tempToBeRemoved)
            {
                UnhighlightSlot(gridSlotToBeRemoved);
            }
        }

        private void HighlightSlot(IGridSlot slot, Color color)
        {
            _highlightedSlots.Add(slot);
            slot.Highlight(color);
        }

        private void UnhighlightSlot(IGridSlot slot)
        {
            slot.Unhighlight();
        }
    }
}
