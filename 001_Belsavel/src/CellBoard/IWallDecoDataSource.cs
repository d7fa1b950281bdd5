/*
 * Looks up a wall block from a rotation plus a position, given as a world vector, a grid cell or
 * two floats. A separate call returns a projected wall, and another checks whether a grid object
 * can be placed as wall decoration.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CellBoard {
    public interface IWallDecoDataSource {

        WallBlock GetWallWithCoordinates(Vector3 pos, Quaternion rot);
        WallBlock GetWallWithCoordinates(IntVector2 gridPosition, Quaternion rot);
        WallBlock GetWallWithCoordinates(float x, float y, Quaternion rot);

        WallBlock GetProjectedWallWithCoordinates(Vector3 pos, Quaternion rot);

        bool IsWallDecoPlacementValid(IGridObject gridObject);
    }

} // end Belsavel.CellBoard
