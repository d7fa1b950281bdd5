/*
 * Builds the grid as a child GameObject with one SimpleGridSlot component per cell, stored in a 2D
 * array that is indexed from zero by x and z. SetParent must run before SetupWithBoundingRects.
 * Setup destroys any earlier view, creates a new one just above the parent, and fills it with
 * slots one unit apart. ExpandWithBoundingRect grows the array and reuses the existing slot
 * objects. Placement bookkeeping matches BoardGrid: _objectsOnGrid remembers the slots each object
 * covered. The valid rectangles are not used here, and every SimpleGridSlot reports itself valid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class Grid : IGrid
    {
        public IntRect bounds;
        /// <summary>
        /// Serialized, so a view assigned in the inspector is reparented by SetParent and replaced
        /// on setup.
        /// </summary>
        [SerializeField]
        private GameObject _view;
        /// <summary>
        /// Indexed [x, z]; the first dimension gives NumSlotsX and the second gives NumSlotsZ, and
        /// both are zero before setup.
        /// </summary>
        private SimpleGridSlot[,] _slots;
        private Dictionary<IGridObject, List<IGridSlot>> _objectsOnGrid;
        private string _name = "Grid";
        private Transform _parent;

        public event Action OnWillConstructGrid = delegate { };
        public event Action OnDidConstructGrid = delegate { };

        public event Action OnWillDestroyGrid = delegate { };
        public event Action OnDidDestoryGrid = delegate { };

        public Grid()
        {
        }

        public Grid(string name)
        {
            _name = name;
        }

        public float SlotSize
        {
            get { return 1.0f; }
        }

        public int NumSlotsX
        {
            get
            {
                if (_slots == null)
                {
                    return 0;
                }
                return _slots.GetLength(0);
            }
        }

        public int NumSlotsZ
        {
            get
            {
                if (_slots == null)
                {
                    return 0;
                }
                return _slots.GetLength(1);
            }
        }

        public void SetParent(Transform parent)
        {
            if (_view != null)
            {
                _view.transform.parent = parent;
            }
            _parent = parent;
        }

        public void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects)
        {
            bounds = boundingRect;

            if (_view != null)
            {
                OnWillDestroyGrid();
                GameObject.Destroy(_view);
                OnDidDestoryGrid();
            }

            OnWillConstructGrid();

            // The new view is created under _parent, which stays null until SetParent has been
            // called.
            _view = _parent.AddChild(_name, new Vector3(0, 0.02f, 0));

            int dimX = bounds.width;
            int dimY = bounds.height;
            _slots = new SimpleGridSlot[dimX, dimY];

            // Placements recorded before are forgotten, and the old slot objects were removed
            // along with the destroyed view.
            _objectsOnGrid = new Dictionary<IGridObject, List<IGridSlot>>();

            // The slot at array index [x, z] sits at local position (x, 0, z), matching a SlotSize
            // of 1.
            for (int z = 0; z < dimY; z++)
            {
                for (int x = 0; x < dimX; x++)
                {
                    Vector3 localPosition = new Vector3(x, 0, z);
                    GameObject slot = _view.transform.AddChild(
                            string.Format("GridSlot x:{0} z:{1}", localPosition.z, localPosition.x),
                            localPosition);
                    _slots[x, z] = slot.AddComponent<SimpleGridSlot> ();
                }
            }

            OnDidConstructGrid();
        }

        /// <summary>
        /// Must follow SetupWithBoundingRects, since new slots are added under _view; no construct
        /// or destroy events are raised here.
        /// </summary>
        public void ExpandWithBoundingRect(IntRect rect)
        {
            bounds.Encapsulate(rect);
            int dimX = bounds.width;
            int dimY = bounds.height;
            // These sizes are read before _slots is replaced, so they describe the old array.
            int oldNumSlotsX = NumSlotsX;
            int oldNumSlotsY = NumSlotsZ;

            SimpleGridSlot[,] slots = new SimpleGridSlot[dimX, dimY];
            for (int x = 0; x < dimX; ++x)
            {
                for (int z = 0; z < dimY; ++z)
                {
                    // Cells inside the old array keep their existing slot object and occupant;
                    // e.g. growing from 3x2 to 4x2 creates new slots only at [3,0] and [3,1].
                    if (x < oldNumSlotsX && z < oldNumSlotsY) {
                        slots[x, z] = _slots[x, z];
                    } else {
                        Vector3 localPosition = new Vector3(x, 0, z);
                        GameObject slot = _view.transform.AddChild(
                            string.Format("GridSlot x:{0} z:{1}", localPosition.z, localPosition.x),
                            localPosition);
                        slots[x, z] = slot.AddComponent<SimpleGridSlot> ();
                    }
                }
            }

            _slots = slots;
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
            // Same order as BoardGrid: old occupancy is cleared before the new slots are recorded.
            ObjectRemovedFromGrid(gridObject);

            List<IGridSlot> slotsOccupiedByObject = GetSlotsOccupiedByObject(gridObject);
            _objectsOnGrid[gridObject] = slotsOccupiedByObject;

            foreach (IGridSlot gridSlot in slotsOccupiedByObject)
            {
                gridSlot.ObjectInSlot = gridObject;
            }
        }

        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
            // Clears the occupant of each recorded slot; the object's dictionary entry stays until
            // the next ObjectPlacedOnGrid overwrites it.
            if (_objectsOnGrid.ContainsKey(gridObject))
            {
                List<IGridSlot> slotsOccupiedByObject = _objectsOnGrid[gridObject];
                foreach (IGridSlot gridSlot in slotsOccupiedByObject)
                {
                    gridSlot.ObjectInSlot = null;
                }
            }
        }

        public Vector3 GetObjectPositionInGrid(IGridObject gridObject)
        {
            IGridSlot gridSlot = GetSlotAtPosition(gridObject.GridPosition);
            // When the origin is outside the array, the nearest slot inside the bounds is used
            // instead of zero.
            return gridSlot == null ? GetClosestPositionInGrid(gridObject) : gridSlot.TransformPosition;
        }

        /// <summary>
        /// Clamps the origin between xMin and xMax-1 and between yMin and yMax-1; e.g. with xMin 0
        /// and xMax 5, an origin x of 7 becomes 4 and -2 becomes 0.
        /// </summary>
        private Vector3 GetClosestPositionInGrid(IGridObject gridObject)
        {
            int gridX = bounds.xMin;
            int gridMaxX = bounds.xMax - 1;
            int gridY = bounds.yMin;
            int gridMaxY = bounds.yMax - 1;
            int closestX = gridObject.GridPosition.x.Clamp(gridX, gridMaxX);
            int closestY = gridObject.GridPosition.y.Clamp(gridY, gridMaxY);

            IGridSlot gridSlot = GetSlotAtPosition(IntVector2.Of(closestX, closestY));
            // Still returns zero when even the clamped cell has no slot, e.g. before setup while
            // the array is null.
            return gridSlot == null ? Vector3.zero : gridSlot.TransformPosition;
        }

        public IGridSlot GetSlotAtPosition(IntVector2 gridPosition)
        {
            // Positions are used directly as array indices, with z taken from the y component;
            // anything outside the array gives null.
            if(gridPosition.y < 0 || gridPosition.y >= NumSlotsZ) {
                return null;
            }
            if(gridPosition.x < 0 || gridPosition.x >= NumSlotsX) {
                return null;
            }
            
            return _slots[gridPosition.x, gridPosition.y];
        }

        public List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject)
        {
            List<IGridSlot> slots = new List<IGridSlot>();
            IntVector2 firstSlot = gridObject.GridPosition;
            // Steps Size.x times along IntVector2.Right and Size.y times along IntVector2.Up from
            // the origin; positions outside the array are dropped, so the count can fall below
            // Size.x*Size.y.
            for (int x = 0; x < gridObject.Size.x; x++)
            {
                for (int y = 0; y < gridObject.Size.y; y++)
                {
                    IntVector2 newGridPosition = firstSlot + x * IntVector2.Right + y * IntVector2.Up;
                    IGridSlot gridSlot = GetSlotAtPosition(newGridPosition);
                    slots.AddIfNotNull(gridSlot);
                }
            }
            return slots;
        }
    }

}
