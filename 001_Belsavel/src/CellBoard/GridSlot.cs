/*
 * One logical cell of BoardGrid that stores its occupant and validity and forwards all drawing to
 * a shared IGridSlotView by its board coordinates. Slots start invalid and become usable only when
 * IsValid is set, which also updates the view.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class GridSlot : IGridSlot
    {
        public GridSlot(int positionX, int positionY, IGridSlotView slotView)
        {
            _positionX = positionX;
            _positionY = positionY;
            _slotView = slotView;
            _isValid = false;
        }

        #region IGridSlot implementation

        public IGridObject ObjectInSlot { get; set; }

        public bool ContainsObject
        {
            get { return ObjectInSlot != null; }
        }   

        private int _positionX;
        private int _positionY;
        public Vector3 TransformPosition
        {
            get
            {
                // The position comes from the view for this coordinate, or is zero when there is
                // no view.
                return _slotView != null ? _slotView.SlotTransformPosition(_positionX, _positionY) :
                    Vector3.zero;
            }
        }

        private IGridSlotView _slotView;

        /// <summary>
        /// Null-checked variant; GridHighlight goes through Highlight and Unhighlight below
        /// instead.
        /// </summary>
        public void HighlightSlot(Color color)
        {
            if (_slotView != null)
            {
                _slotView.HighlightSlot(color, _positionX, _positionY);
            }
        }

        public void UnhighlightSlot()
        {
            if (_slotView != null)
            {
                _slotView.UnhighlightSlot(_positionX, _positionY);
            }
        }

        private bool _isValid;
        public bool IsValid {
            get
            {
                return _isValid;
            }
            set
            {
                // Each change is pushed to the view so the slot's look matches the flag.
                _isValid = value;
                if (_slotView != null)
                {
                    _slotView.SetValid(_isValid, _positionX, _positionY);
                }
            }
        }

        /// <summary>
        /// Unlike HighlightSlot, this calls the view without a null check; BoardGrid creates slots
        /// only after its view has been used, so those slots always carry a non-null view.
        /// </summary>
        public void Highlight(Color color)
        {
            _slotView.HighlightSlot(color, _positionX, _positionY);
        }

        public void Unhighlight()
        {
            _slotView.UnhighlightSlot(_positionX, _positionY);
        }

        #endregion
    }
}
