/*
 * IGridSlotView that draws nothing and serves as BoardGrid's initial view. It reports IsEmpty as
 * true so setup skips the clear step, and it returns zero for every slot position.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class NullGridSlotView : IGridSlotView
    {
        #region IGridSlotView implementation

        public bool IsEmpty()
        {
            return true;
        }

        public void SetValid(bool valid, int x, int y)
        {
        }

        public void HighlightSlot(Color color, int x, int y)
        {
        }

        public void UnhighlightSlot(int x, int y)
        {
        }

        public Vector3 SlotTransformPosition(int x, int y)
        {
            return default(Vector3);
        }

        public void SetDimension(int dimX, int dimY)
        {
        }

        public void ClearSlots()
        {
        }


        #endregion
    }
}
