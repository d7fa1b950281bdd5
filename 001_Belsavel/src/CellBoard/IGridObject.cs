/*
 * Exposes a grid object's cell position, footprint size and rotation as integer values.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard {
    public interface IGridObject {

        IntVector2 GridPosition { get; }
        IntVector2 Size { get; }
        int GridRotation { get; }
    }

} // end Belsavel.CellBoard
