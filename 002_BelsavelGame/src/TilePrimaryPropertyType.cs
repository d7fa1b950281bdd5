/*
 * Integer codes for a tile's primary property, such as colored, breakable, mining or butterfly,
 * with zero meaning none.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum TilePrimaryPropertyType : int
    {
        None = 0,
        Colored = 1,
        Special = 2,
        DropIngredient = 3,
        Deadweight = 4,
        Breakable = 5,
        BreakableSpillable = 6,
        Alarm = 7,
        /// <summary>
        /// Mining breakables come in plain (8, 9) and super (15, 16) forms, and each form has a
        /// recipe variant.
        /// </summary>
        BreakableMining = 8,
        BreakableMiningRecipe = 9,
        Gopher = 10,
        FallingObstacle = 11,
        Vortex = 12,
        Spreadable = 13,
        Morph = 14,
        SuperBreakableMining = 15,
        SuperBreakableMiningRecipe = 16,
        SuperBreakable = 17,
        BreakableOrangutan = 18,
        Butterfly = 19,
    }
}
