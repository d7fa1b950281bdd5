/*
 * Highlights wall decoration footprints on one of two wall grids held by the WallDecoGrid on the
 * same GameObject. Each drag, rotation or entry into edit mode asks WallDecoGrid for the object's
 * wall orientation, highlights the matching grid and clears the other, so at most one grid shows
 * highlights at a time. Leaving edit mode clears both grids. Subscriptions to the static
 * WallDecoEventManager events are made in Awake and removed in OnDestroy.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Ensures the WallDecoGrid read in Awake is present on the GameObject.
    /// </summary>
    [RequireComponent(typeof(WallDecoGrid))]
    public class HighlightGridOnWallDecoDrag : MonoBehaviour
    {
        private GridHighlight _gridHighlightX;
        private GridHighlight _gridHighlightZ;

        private void Awake()
        {
            // We need both grids because wall decorations
            // may end up in either of them if the editible
            // object was dropped on a highlighted slot from
            // the other grid
            WallDecoGrid wallDecoGrid = this.GetRequiredComponent<WallDecoGrid>();
            _gridHighlightX = new GridHighlight(wallDecoGrid.XGrid);
            _gridHighlightZ = new GridHighlight(wallDecoGrid.ZGrid);
            // Events are attached only after both highlights exist, so no handler can run against
            // a null highlight.
            AttachEvents();
        }

        private void OnDestroy()
        {
            DetachEvents();
        }

        private void AttachEvents()
        {
            WallDecoEventManager.OnWallDecoDragUpdated += HandleDragUpdated;
            WallDecoEventManager.OnWallDecoRotated += HandleRotationUpdated;
            WallDecoEventManager.OnDidEnterWallDecoEditMode += HandleOnDidEnterEditMode;
            WallDecoEventManager.OnDidLeaveWallDecoEditMode += HandleOnDidLeaveEditMode;
        }

        private void DetachEvents()
        {
            WallDecoEventManager.OnWallDecoDragUpdated -= HandleDragUpdated;
            WallDecoEventManager.OnWallDecoRotated -= HandleRotationUpdated;
            WallDecoEventManager.OnDidEnterWallDecoEditMode -= HandleOnDidEnterEditMode;
            WallDecoEventManager.OnDidLeaveWallDecoEditMode -= HandleOnDidLeaveEditMode;
        }

        public void HandleRotationUpdated(IGridObject gridObject, Quaternion rotation)
        {
            HighlightGridSlot(gridObject);
        }

        public void HandleDragUpdated(IGridObject gridObject, Vector3 position)
        {
            HighlightGridSlot(gridObject);
        }

        public void HandleOnDidEnterEditMode(IGridObject gridObject)
        {
            HighlightGridSlot(gridObject);
        }

        public void HandleOnDidLeaveEditMode(IGridObject gridObject)
        {
            _gridHighlightX.ClearAllHighlights();
            _gridHighlightZ.ClearAllHighlights();
        }

        private void HighlightGridSlot(IGridObject gridObject)
        {
            WallOrientation wallOrientation = WallDecoGrid.GetWallOrientation(gridObject);
            // Any orientation other than X goes to the Z grid.
            if (wallOrientation == WallOrientation.X) {
                _gridHighlightX.HighlightGridSlot(gridObject);
                _gridHighlightZ.ClearAllHighlights();
            } else {
                _gridHighlightZ.HighlightGridSlot(gridObject);
                _gridHighlightX.ClearAllHighlights();
            }
        }
    }
}
