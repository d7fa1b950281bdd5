/*
 * Holds a fixed origin, a settable rotation and a base size, and Size reports the footprint after
 * rotation.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class GridObject : IGridObject
    {
        public GridObject(IntVector2 gridPosition, int gridRotation, IntVector2 size)
        {
            GridPosition = gridPosition;
            GridRotation = gridRotation;
            Size = size;
        }

        #region IGridObject implementation

        public IntVector2 GridPosition { get; private set; }

        public int GridRotation { get; set; }

        private IntVector2 _size;

        public IntVector2 Size {
            get
            {
                // Swaps the axes when the rotation is not a multiple of 180; e.g. a stored (2,3)
                // reads as (3,2) at 90 or 270 and as (2,3) at 0 or 180, and 45 also swaps because
                // 45 % 180 is not zero.
                return GridRotation % 180 == 0 ? _size : 
                    IntVector2.Of(_size.y, _size.x);
            }
            private set { _size = value; }
        }
        #endregion
    }
}
