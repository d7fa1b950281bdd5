/*
 * Keeps a dictionary of GridSlot entries keyed by board coordinate, records which slots each
 * placed object covers, and relies on one shared IGridSlotView to draw all the slots. SetParent
 * picks the view. SetupWithBoundingRects then builds a slot for every cell in the bounds and marks
 * the listed rectangles valid. ExpandWithBoundingRect later grows the board and keeps the slots it
 * already has. ObjectPlacedOnGrid and ObjectRemovedFromGrid keep each slot's ObjectInSlot in step
 * with _objectsOnGrid, so placement checks can see which slots are taken.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class BoardGrid : IGrid
    {
        /// <summary>
        /// Current bounds in board coordinates; slot keys run from xMin to xMax-1 and from yMin to
        /// yMax-1.
        /// </summary>
        public IntRect boardBounds;
        /// <summary>
        /// Starts as a no-op view, so slots can be created and queried before a scene view is
        /// attached.
        /// </summary>
        private IGridSlotView _gridSlotView = new NullGridSlotView();
        private Dictionary<IntVector2, GridSlot> _gridSlots;
        /// <summary>
        /// Maps each placed object to the slots it last covered, so removal can clear exactly those
        /// slots even after the object has moved or rotated.
        /// </summary>
        private Dictionary<IGridObject, List<IGridSlot>> _objectsOnGrid;

        public static string kGridLayerName = "Grid";

        public float SlotSize
        {
            get { return 1.0f; }
        }

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without checking for
        /// subscribers.
        /// </summary>
        public event Action OnWillConstructGrid = delegate { };
        public event Action OnDidConstructGrid = delegate { };

        public event Action OnWillDestroyGrid = delegate { };
        public event Action OnDidDestoryGrid = delegate { };

        public void SetParent(Transform parent)
        {
            // Replaces the no-op view with the first IGridSlotView found under parent; if none is
            // found the field becomes null, and SetupWithBoundingRects then stops after recording
            // the bounds.
            _gridSlotView = parent.GetComponentInChildren<IGridSlotView>();
        }

        public void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects)
        {
            boardBounds = boundingRect;

            if (_gridSlotView == null) {
                return;
            }

            // A previously built view is cleared, wrapped in the destroy events, before the new
            // one is built.
            if (!_gridSlotView.IsEmpty()) {
                OnWillDestroyGrid();
                _gridSlotView.ClearSlots();
                OnDidDestoryGrid();
            }

            OnWillConstructGrid();

            int dimX = boardBounds.width;
            int dimY = boardBounds.height;
            _gridSlotView.SetDimension(dimX, dimY);

            // Both maps are rebuilt, so earlier slots and placements are dropped and objects must
            // be placed again after setup.
            _objectsOnGrid = new Dictionary<IGridObject, List<IGridSlot>>();
            _gridSlots = new Dictionary<IntVector2, GridSlot>(dimX * dimY);

            // Every slot in the bounds is created invalid; only slots inside validRects become
            // usable in the loop below.
            for (int xPos = boardBounds.xMin; xPos < boardBounds.xMax; xPos++) {
                for (int yPos = boardBounds.yMin; yPos < boardBounds.yMax; yPos++) {
                    IntVector2 pos = IntVector2.Of(xPos, yPos);
                    _gridSlots[pos] = new GridSlot(xPos, yPos, _gridSlotView);
                }
            }

            for (int validRectIndex = 0; validRectIndex < validRects.Count; validRectIndex++) {
                var validRect = validRects[validRectIndex];
                MakeSlotsValid(validRect);
            }

            OnDidConstructGrid();
        }

        /// <summary>
        /// Each rectangle must lie inside the current bounds, because the dictionary lookup throws
        /// for a coordinate that has no slot.
        /// </summary>
        private void MakeSlotsValid(IntRect validRect)
        {
            for (int xPos = validRect.xMin; xPos < validRect.xMax; xPos++) {
                for (int yPos = validRect.yMin; yPos < validRect.yMax; yPos++) {
                    IntVector2 pos = IntVector2.Of(xPos, yPos);
                    _gridSlots[pos].IsValid = true;
                }
            }
        }

        /// <summary>
        /// Grows the bounds to the smallest rectangle holding both; e.g. bounds (0,0,4,4) and
        /// expansion (2,3,4,3) give min (0,0) and max (6,6), so a 6x6 board.
        /// </summary>
        public void ExpandWithBoundingRect(IntRect expansionBoundingRect)
        {
            int minX = Math.Min(boardBounds.xMin, expansionBoundingRect.xMin);
            int minY = Math.Min(boardBounds.yMin, expansionBoundingRect.yMin);

            int maxX = Math.Max(boardBounds.xMax, expansionBoundingRect.xMax);
            int maxY = Math.Max(boardBounds.yMax, expansionBoundingRect.yMax);

            IntRect expandedBoundingRect = new IntRect(minX, minY, maxX - minX, maxY - minY);

            if (!expandedBoundingRect.Equals(boardBounds)) {
                int dimX = expandedBoundingRect.width;
                int dimY = expandedBoundingRect.height;
                _gridSlotView.SetDimension(dimX, dimY);

                for (int xPos = minX; xPos < maxX; xPos++) {
                    for (int yPos = minY; yPos < maxY; yPos++) {
                        IntVector2 newPos = IntVector2.Of(xPos, yPos);
                        // Existing slots keep their validity and occupant; only coordinates not
                        // yet present get a new, invalid slot.
                        if (!_gridSlots.ContainsKey(newPos)) {
                            _gridSlots[newPos] = new GridSlot(xPos, yPos, _gridSlotView);
                        }
                    }
                }

                boardBounds = expandedBoundingRect;
            }

            // Runs even when the bounds did not change, so an expansion inside the current board
            // still makes those slots valid.
            MakeSlotsValid(expansionBoundingRect);
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
            // Clears the slots from the object's previous placement first, so moving an object
            // leaves no stale occupancy behind.
            ObjectRemovedFromGrid(gridObject);

            // Slot occupancy is overwritten here without any check; validity is tested separately
            // through IsObjectPlacementValid.
            List<IGridSlot> slotsOccupiedByObject = GetSlotsOccupiedByObject(gridObject);
            _objectsOnGrid[gridObject] = slotsOccupiedByObject;

            for (int i = 0; i < slotsOccupiedByObject.Count; ++i)
            {
                IGridSlot gridSlot = slotsOccupiedByObject[i];
                gridSlot.ObjectInSlot = gridObject;
            }
        }

        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
            if (_objectsOnGrid.ContainsKey(gridObject))
            {
                List<IGridSlot> slotsOccupiedByObject = _objectsOnGrid[gridObject];
                for (int i = 0; i < slotsOccupiedByObject.Count; ++i)
                {
                    IGridSlot gridSlot = slotsOccupiedByObject[i];
                    gridSlot.ObjectInSlot = null;
                }
                _objectsOnGrid.Remove(gridObject);
            }
        }

        public Vector3 GetObjectPositionInGrid(IGridObject gridObject)
        {
            // Only the slot at the object's origin is used; an origin outside the board yields
            // Vector3.zero.
            IGridSlot gridSlot = GetSlotAtPosition(gridObject.GridPosition);
            return gridSlot == null ? Vector3.zero : gridSlot.TransformPosition;
        }

        public IGridSlot GetSlotAtPosition(IntVector2 gridPosition)
        {
            return _gridSlots.ContainsKey(gridPosition) ? _gridSlots[gridPosition] : null;
        }

        public List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject)
        {
            List<IGridSlot> slots = new List<IGridSlot>();
            // go down the rows of the 2d array and across
            IntVector2 gridPosition = IntVector2.Of(gridObject.GridPosition.x, gridObject.GridPosition.y);
            // Walks Size.x steps along x and Size.y cells along y from the origin; e.g. origin
            // (2,5) with size (2,3) gives (2,5),(2,6),(2,7),(3,5),(3,6),(3,7).
            for (int row = 0; row < gridObject.Size.x; row++) {
                gridPosition = IntVector2.Of(gridPosition.x, gridObject.GridPosition.y);
                for (int col = 0; col < gridObject.Size.y; col++) {
                    IGridSlot gridSlot = GetSlotAtPosition(gridPosition);
                    // Coordinates outside the board are skipped, so the list can be shorter than
                    // Size.x*Size.y; IsObjectPlacementValid uses this to reject off-board
                    // placements.
                    slots.AddIfNotNull(gridSlot);
                    gridPosition += IntVector2.Of(0, 1);
                }
                gridPosition += IntVector2.Of(1, 0);
            }
            return slots;
        }
    }
}
