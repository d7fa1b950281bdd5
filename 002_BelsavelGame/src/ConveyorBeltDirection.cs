/*
 * Integer codes for conveyor belt directions. Codes 1 to 4 are the four straight directions, 5 to
 * 12 are two-part turns, and zero means none.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum ConveyorBeltDirection : int
    {
        None = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        Left = 4,
        UpRight = 5,
        UpLeft = 6,
        DownRight = 7,
        DownLeft = 8,
        LeftUp = 9,
        LeftDown = 10,
        RightUp = 11,
        RightDown = 12,
    }
}
