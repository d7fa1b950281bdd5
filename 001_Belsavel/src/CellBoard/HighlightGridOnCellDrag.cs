/*
 * Connects cell editing events to a GridHighlight. Dragging, rotating or entering edit mode
 * re-highlights the edited object's footprint, and leaving edit mode or removing a cell clears all
 * highlights. The handlers subscribe in Awake and unsubscribe in OnDestroy. SetGrid must be called
 * before the first event, since every handler uses the GridHighlight it creates.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class HighlightGridOnCellDrag : MonoBehaviour
    {
        private GridHighlight _gridHighlight;

        private void Awake()
        {
            AttachEvents();
        }

        private void OnDestroy()
        {
            DetachEvents();
        }

        public void SetGrid(IGrid grid)
        {
            // Replaces any earlier GridHighlight without clearing the highlights that one left on.
            _gridHighlight = new GridHighlight(grid);
        }


        /// <summary>
        /// The events are static, so this component stays reachable from them until DetachEvents
        /// runs; overrides must keep both methods removing exactly what they add.
        /// </summary>
        protected virtual void AttachEvents()
        {
            CellEventManager.OnCellDragUpdated += HandleDragUpdated;
            CellEventManager.OnCellRotated += HandleRotationUpdated;
            CellEventManager.OnDidEnterCellEditMode += HandleOnDidEnterEditMode;
            CellEventManager.OnDidLeaveCellEditMode += HandleOnDidLeaveEditMode;
            CellEventManager.OnCellRemoved += HandleOnCellRemoved;
        }

        protected virtual void DetachEvents()
        {
            CellEventManager.OnCellDragUpdated -= HandleDragUpdated;
            CellEventManager.OnCellRotated -= HandleRotationUpdated;
            CellEventManager.OnDidEnterCellEditMode -= HandleOnDidEnterEditMode;
            CellEventManager.OnDidLeaveCellEditMode -= HandleOnDidLeaveEditMode;
            CellEventManager.OnCellRemoved -= HandleOnCellRemoved;
        }

        private void HandleRotationUpdated(IGridObject gridObject, Quaternion rotation)
        {
            _gridHighlight.HighlightGridSlot(gridObject);
        }

        private void HandleDragUpdated(IGridObject gridObject, Vector3 position)
        {
            _gridHighlight.HighlightGridSlot(gridObject);
        }

        private void HandleOnCellRemoved(IEditableGridItem gridItem)
        {
            _gridHighlight.ClearAllHighlights();
        }

        public void HandleOnDidEnterEditMode(IGridObject gridObject)
        {
            _gridHighlight.HighlightGridSlot(gridObject);
        }

        public void HandleOnDidLeaveEditMode(IGridObject gridObject)
        {
            _gridHighlight.ClearAllHighlights();
        }

    }

}
