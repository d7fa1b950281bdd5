using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.Crafting
{
    /// <summary>
    /// The craft of a board cell. The shared core only asks for the harvest (tutorials harvest a
    /// cell's craft); the game that crafts supplies the craft rules in a subclass.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public abstract class CraftCellBehaviour : MonoBehaviour, IHarvestCraftModel
    {
        public abstract bool HarvestCraft();

        public abstract int ErrorCode();
    }
}
