/*
 * Integer codes for properties of a board slot, such as walls, glass, chain or honey, with zero
 * meaning none.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum TileSlotPropertyType : int
    {
        None = 0,
        DropTarget = 1,
        Glass = 2,
        Trapped = 3,
        WallRight = 4,
        WallTop = 5,
        Chain = 6,
        Honey = 7,
        Butterfly = 8,
        Plate = 9,
    }
}
