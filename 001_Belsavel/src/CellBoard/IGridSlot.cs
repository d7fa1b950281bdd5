/*
 * Describes one grid cell: its validity, its current occupant, its world position, and highlight
 * control. The occupant can be set through this interface as well as read.
 */
using UnityEngine;

namespace Belsavel.CellBoard {
    public interface IGridSlot {

        bool ContainsObject { get; }
        bool IsValid { get; }
        Vector3 TransformPosition { get; }

        // Highlight System
        void Highlight(Color color);
        void Unhighlight();

        IGridObject ObjectInSlot { get; set; }
    }

} // end Belsavel.CellBoard
