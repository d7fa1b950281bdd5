/*
 * Builds and maintains the cell board. ReloadData destroys the previous board view, sets up the
 * grid from the shared board model, and creates a Cell under a fresh view object for every cell
 * message. It reports load progress as each cell's item loads or fails to load. After loading,
 * AddCell, RemoveCell, StoreCell and the sell methods keep three things in step: grid occupancy,
 * the shared board model, and the change events queued for the server along with the broadcast
 * game events. Placement queries convert between world positions and grid slots, and adjacency
 * lookups use physics casts against the adjacency layers.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.GameModes;
using Belsavel.Items;
using System;
using System.Collections.Generic;
using TypeReferences;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class BoardManager : BoardFeature, ICellDataSource, ICellListener, IProgressNotifier
    {
        /// <summary>
        /// Both progress events start with an empty handler, so they can be raised without a null
        /// check even when nothing subscribes.
        /// </summary>
        public event Action<IProgressNotifier> ProgressUpdatedEvent = delegate(IProgressNotifier t){};
        public event Action<IProgressNotifier> ProgressCompleteEvent = delegate(IProgressNotifier t){};

        public delegate void CellCallback(Cell cell);
        public delegate void CellSetupCallback(List<Cell> cells);
        public delegate void CellTransformCallback(Cell cell, TransformData fromTransform, TransformData toTransform);

        /// <summary>
        /// These events are static, so listeners can subscribe without a reference to the manager.
        /// The empty default handlers let them be raised with no subscribers.
        /// </summary>
        public static event CellCallback OnCellAddedToBoard = delegate(Cell a) { };
        public static event CellCallback OnCellRemovedFromBoard = delegate(Cell a) { };
        public static event CellSetupCallback OnInitialCellsAddedToBoard = delegate(List<Cell> a) { };
        public static event CellTransformCallback OnCellTransformWillChange = delegate(Cell a, TransformData b, TransformData c) { };
        public static event CellTransformCallback OnCellTransformDidChange = delegate(Cell a, TransformData b, TransformData c) { };
        public static event Action OnBoardDestroyed = delegate() { };

        [SerializeField]
        protected GameObject _cellPrefab;

        GameObject _boardView;
        /// <summary>
        /// Largest cell id seen while loading or adding cells, and NextCellId is one past it. For
        /// example, loading ids 4, 9 and 7 gives NextCellId 10. It is reset to zero on every load
        /// that has a cell list.
        /// </summary>
        ulong _highestCellId = 0;

        /// <summary>
        /// Set in HandleAwake, so it refers to whichever manager ran HandleAwake last.
        /// </summary>
        public static BoardManager Instance;

        public float Progress { get { return CellLoadProgress; } }

        public ulong NextCellId { get {return _highestCellId + 1;} }

        [SerializeField]
        private LayerMask _adjacencyCheckLayers;

        /// <summary>
        /// Chosen in the inspector and limited to types implementing IGrid. The Grid property
        /// creates an instance of it on first use.
        /// </summary>
        [ClassImplements(typeof(IGrid))]
		public ClassTypeReference gridTypeRef; 
        private IGrid _grid;

        [SerializeField]
        public SharedBoard Model
        {
            get { return GameContextModel<BoardMessage, SharedBoard>.Instance; }
        }

        public Vector3 BoardCenter
        {
            // The model's 2D center maps x to world x and y to world z, on the y = 0 plane.
            get { return new Vector3(Model.Center.x, 0, Model.Center.y); }
        }

        public virtual bool ShouldCellsClampOnModel
        {
            get { return true; }
        }
        
        protected override void HandleAwake()
        {
            // Registers this manager as the cell factory's board and as the static Instance.
            BoardCellFactory.Instance = new BoardCellFactory(this);
            Instance = this;

            // A missing prefab is replaced with an empty named placeholder, so the later
            // Instantiate calls still receive an object.
            if (_cellPrefab == null)
            {
                _cellPrefab = new GameObject("ERROR_CELL_NOT_FOUND");
            }
        }

        void Start()
        {
            // Subscribed here and removed in HandleOnDestroy. Because the event is static, a
            // subscription left in place would keep calling this manager after it is destroyed.
            BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
        }

        protected override void HandleOnDestroy()
        {
            BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
        }

        /// <summary>
        /// The order matters. The old view is destroyed and OnBoardDestroyed is raised before the
        /// new view exists. The grid is set up before the cells because each loaded cell is placed
        /// on the grid and parented to the new view.
        /// </summary>
        protected override void ReloadData()
        {
            if (_boardView != null)
            {
                GameObject.Destroy(_boardView);
            }

            Singleton<GameModeManager>.Instance.EnableInitialGameMode();

            OnBoardDestroyed();

            // create a new board
            _boardView = new GameObject(Model.Description);
            _boardView.transform.parent = this.transform;

            // The manager itself moves to the model's position, and the new view follows as its
            // child.
            transform.position = Model.Position;

            SetupGrid();
            SetupCells();
        }

        private void SetupGrid()
        {
            Grid.SetParent(this.transform);
            Grid.SetupWithBoundingRects(Model.BoundingRect, Model.ValidBoundingRects);

            var highlighter = this.gameObject.GetOrAddComponent<HighlightGridOnCellDrag>();
            highlighter.SetGrid(Grid);
        }

        private void SetupCells()
        {
            // With no cell list the load finishes at once. The counters are zeroed so Progress
            // reports 1.
            if (Model.Cells == null)
            {
                _totalCellsToLoad = 0;
                _totalCellsLoaded = 0;
                ProgressCompleteEvent(this);
                return;
            }

            _highestCellId = 0;

			// One load result is expected per cell, whether its item loads or fails.
			_totalCellsToLoad = Model.Cells.Count;
			_totalCellsLoaded = 0;

            List<Cell> loadedCells = new List<Cell>();
            foreach (ICellMessage cellMessage in this.Model.Cells)
            {
                var wrapper = this.InstantiateBoardElementForCell(cellMessage);
                Cell cell = wrapper.GetComponent<Cell>();

                // Listeners are attached before InitWithMessage, so a load or failure reported
                // during initialization is still counted.
                AttachCellItemListeners(cell);
                cell.InitWithMessage(cellMessage, this, this);
                
                ulong cellId = cellMessage.BaseCell.cellId;
                if (cellId > _highestCellId)
                {
                    _highestCellId = cellId;
                }

                loadedCells.Add(cell);
                // Marks the cell's slots as occupied so that later placement checks see it.
                Grid.ObjectPlacedOnGrid(cell);
            }

            // Raised once with all the created cells. ProgressCompleteEvent is separate and fires
            // when the last item load reports.
            OnInitialCellsAddedToBoard(loadedCells);

            // A non-null but empty cell list completes here, since no item events will arrive for
            // it.
            if (_totalCellsToLoad == 0)
            {
                ProgressCompleteEvent(this);
            }
        }

		private int _totalCellsToLoad = 0;
		private int _totalCellsLoaded = 0;
		
		/// <summary>
		/// A failure counts toward progress the same way a success does, so one failed item does
		/// not hold back ProgressCompleteEvent.
		/// </summary>
		void HandleCellItemLoadFailed(Cell sender)
		{
            UpdateItemLoadProgress();
			RemoveCellItemListeners(sender);
		}
		
		void HandleCellItemLoaded(Cell sender)
		{
            UpdateItemLoadProgress();
			RemoveCellItemListeners(sender);
		}

        /// <summary>
        /// The update event fires before the complete check. With 4 cells, Progress reads 0.25,
        /// 0.5, 0.75 and then 1, and the fourth call also raises ProgressCompleteEvent.
        /// </summary>
        void UpdateItemLoadProgress()
        {
            _totalCellsLoaded += 1;

            ProgressUpdatedEvent(this);
            if (_totalCellsLoaded == _totalCellsToLoad)
            {
                ProgressCompleteEvent(this);
            }
        }
		
		void AttachCellItemListeners(Cell cell)
		{
			cell.CellItemLoaded += HandleCellItemLoaded;
			cell.CellItemLoadFailed += HandleCellItemLoadFailed;
		}
		
		/// <summary>
		/// Called after a cell's first load result, so each cell is counted only once.
		/// </summary>
		void RemoveCellItemListeners(Cell cell)
		{
			cell.CellItemLoaded -= HandleCellItemLoaded;
			cell.CellItemLoadFailed -= HandleCellItemLoadFailed;
		}

        private GameObject InstantiateBoardElementForCell(ICellMessage cellMessage)
        {
            var wrapper = GameObject.Instantiate(this.CellWrapperPrefab(cellMessage)) as GameObject;
            wrapper.transform.parent = _boardView.transform;
            return wrapper;
        }

        /// <summary>
        /// Subclasses can return a different prefab for each cell message. The default returns the
        /// serialized prefab for every cell.
        /// </summary>
        protected virtual GameObject CellWrapperPrefab(ICellMessage cellMessage)
        {
            return _cellPrefab;
        }


        public virtual int getNumberOfUserExpansions()
        {
            return Model.UserExpansions.data.Keys.Count;
        }

		public void HandleOnExpansionAdded(int expansionId)
		{
			// Looks up the new expansion by id and grows the grid with the expansion's integer
			// bounding rect.
			IExpansionMessage message = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);
            Grid.ExpandWithBoundingRect(message.BaseExpansion.GetIntBoundingRect());
        }

        public bool IsCellPlacementValid(Cell cell)
        {
            if (cell == null)
            {
                return false;
            }

            return Grid.IsObjectPlacementValid(cell);
        }

        public bool IsCellInsideModelBoundaries(Cell cell)
        {
            Rect r = cell.GetBoundingRect();
            // The cell rect is shifted by half a unit before the containment test. For example, a
            // rect starting at (2, 3) is tested as starting at (2.5, 3.5).
            Vector2 offset = new Vector2(0.5f, 0.5f);
            r.position += offset;

            return Model.BoundingRect.floatRect.Contains(r);
        }

		public bool IsPositionValid(Vector3 position)
		{
            // Rounds the position to a board point, treats it as a one-slot GridObject of size
            // IntVector2.One, and asks the grid whether that placement is valid.
            IntVector2 gridPoint = GetBoardPoint(position);    
            GridObject obj = new GridObject(gridPoint, 0, IntVector2.One);
            return Grid.IsObjectPlacementValid(obj);
		}

        public Vector3 GetCellPositionInModelSpace(Cell cell)
        {
            return Grid.GetObjectPositionInGrid(cell);
        }

        public float GetCellDistanceToCenter(Cell cell)
        {
            return Vector3.Distance(this.BoardCenter, cell.transform.position);
        }
        

        public Cell[] GetCellsAdjacentToCell(Cell cell)
        {
            // The radius is half a slot's diagonal. With SlotSize 1 the sphere radius is about
            // 0.707, and with the 0.01 margin the cast distance is about 0.717.
            float boundsRadiusForTolerance = Mathf.Sqrt(2) * Grid.SlotSize * 0.5f;
            float errorTolerance = 0.01f;
            float scanRadius = boundsRadiusForTolerance + errorTolerance;

            Vector3 startingBase = new Vector3(cell.GridPosition.x, 0, cell.GridPosition.y);
            // The cast starts scanRadius below the cell's grid position, where grid x and y become
            // world x and z. It then travels up by the same distance, so the sweep ends at board
            // height.
            Vector3 startingPoint = startingBase + (Vector3.down * scanRadius);
            Ray scanRay = new Ray(startingPoint, Vector3.up);
            int scanMask = _adjacencyCheckLayers.value;

            var hitColliders = Physics.SphereCastAll(scanRay, boundsRadiusForTolerance, scanRadius, scanMask);
            if (hitColliders.Length == 0)
            {
                return new Cell[]{};
            }

            List<Cell> adjacents = new List<Cell>();
            foreach (var hit in hitColliders)
            {
                GameObject go = hit.collider.gameObject;
                var hitCell = go.GetComponent<Cell>();
                // Hits without a Cell component are skipped. Any cell that the queried cell does
                // not report as adjacent is skipped too.
                if(hitCell == null || !cell.IsAdjacentToCell(hitCell))
                {
                    continue;
                }

                adjacents.Add(hitCell);
            }
            return adjacents.ToArray();
        }

        public Cell GetCellAtPosition(Vector3 position)
        {
            // The ray starts 10 units below the point and runs 11 units up. It returns the first
            // collider on the adjacency layers between 10 below and 1 above the point, and the
            // result is that object's Cell, or null when it has none.
            float sphereRadius = 1.0f;
            float scanRadius = 10;

            Vector3 startingPoint = position + (Vector3.down * scanRadius);
            Ray scanRay = new Ray(startingPoint, Vector3.up);

            RaycastHit hit;
            if (!Physics.Raycast(scanRay, out hit, scanRadius + sphereRadius, (int)_adjacencyCheckLayers))
            {
                return null;
            }

            var go = hit.collider.gameObject;
            return go.GetComponent<Cell>();

        }

        /// <summary>
        /// A slot counts as free only if it holds no object and is valid. Positions come back in
        /// the order the grid lists its slots.
        /// </summary>
        public Vector3[] GetFreePositionsAdjacentToCell(Cell cell, int layer = 0)
        {
            List<Vector3> positions = new List<Vector3>();
          
            var slots = Grid.GetSlotsAdjacentToObject(cell, layer);
            foreach (var slot in slots)
            {
                if (slot.ContainsObject || !slot.IsValid)
                {
                    continue;
                }

                positions.Add(slot.TransformPosition);
            }
            
            return positions.ToArray();
        }

        public Vector3[] GetFreePositionsAdjacentsToPosition(Vector3 position)
        {
            // Uses the same rounding as GetBoardPoint and treats the point as a one-slot object.
            IntVector2 gridPosition = IntVector2.Of(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
            GridObject gridObject = new GridObject(gridPosition, 0, IntVector2.One);
            
            List<Vector3> positions = new List<Vector3>();
            var slots = Grid.GetSlotsAdjacentToObject(gridObject);
            foreach (var slot in slots)
            {
                if (slot.ContainsObject || !slot.IsValid)
                {
                    continue;
                }
                
                positions.Add(slot.TransformPosition);
            }
            return positions.ToArray();     
        }
        
        public Vector3[] GetPositionsOccupiedByCell(Cell cell)
        {
            List<IGridSlot> slots = Grid.GetSlotsOccupiedByObject(cell);
            Vector3[] points = new Vector3[slots.Count];

            for (int i = 0; i < slots.Count; i ++)
            {
                IGridSlot slot = slots[i];
                points[i] = slot.TransformPosition;
            }

            return points;
        }
        
        public Vector3[] GetPositionsOccupiedByCellModel(Cell cell)
        {
            // Works like GetPositionsOccupiedByCell, except it asks the grid about a
            // CellModelGridObject wrapping the cell instead of the cell itself.
            CellModelGridObject cellModel = new CellModelGridObject(cell);
            List<IGridSlot> slots = Grid.GetSlotsOccupiedByObject(cellModel);
            Vector3[] points = new Vector3[slots.Count];
            
            for (int i = 0; i < slots.Count; i ++)
            {
                IGridSlot slot = slots[i];
                points[i] = slot.TransformPosition;
            }
            
            return points;
        }

        public Vector3? GetNearestFreePositionFromCell(Cell cell)
        {
            // Searches outward one ring at a time, starting at ring 1, and returns the first free,
            // valid slot. It returns null once the cell's rect, widened by the current ring,
            // contains the board's rect.
            int layerOffset = 1;
            Rect boundsRect = cell.GetBoundingRect(layerOffset);
            
            Rect overallRect = Model.BoundingRect.floatRect;
            while (!boundsRect.Contains(overallRect))
            {
                List<IGridSlot> positions = Grid.GetSlotsAdjacentToObject(cell, layerOffset, true);
                foreach (var slot in positions)
                {
                    if (slot.ContainsObject || !slot.IsValid)
                    {
                        continue;
                    }

                    return slot.TransformPosition;
                }
                layerOffset += 1;
                boundsRect = cell.GetBoundingRect(layerOffset);
            }

            return null;
        }

        public Vector3? GetNearestFreePositionFromPoint(Vector3 point)
        {
            // If the rounded one-slot position can already be placed, the original unrounded point
            // is returned. Otherwise rings from 0 upward are tried, up to the smaller of the
            // board's width and height; a 20x30 board allows 20 rings.
            IntVector2 gridPosition = IntVector2.Of(Mathf.RoundToInt(point.x), Mathf.RoundToInt(point.z));
            GridObject gridObject = new GridObject(gridPosition, 0, IntVector2.One);
            if(Grid.IsObjectPlacementValid(gridObject))
            {
                return point;
            }
            
            for(int i=0;i<Model.BoundingRect.width && i<Model.BoundingRect.height;i++)
            {
                List<IGridSlot> positions = Grid.GetSlotsAdjacentToObject(gridObject, i, true);
                foreach (var slot in positions)
                {
                    if (slot.ContainsObject || !slot.IsValid)
                    {
                        continue;
                    }

                    return slot.TransformPosition;
                }
            }

            return null;
        }

        public bool IsAlreadyPurchasedCell(Cell cell)
        {
            return Model.IsAlreadyPurchasedCell(cell.CellId);
        }

        /// <summary>
        /// Only announces the move. The model and grid are updated in CellDidMoveToPosition.
        /// </summary>
        public void CellWillMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            OnCellTransformWillChange(cell, fromTransform, toTransform);
        }

        public void CellDidMoveToPosition(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            // The model is updated first, then the grid, then the listeners, so
            // OnCellTransformDidChange handlers run after both are updated.
            Model.SetCellPosition(cell.CellInfo.BaseCell.cellId, toTransform.position, toTransform.rotation);
            Grid.ObjectPlacedOnGrid(cell);

            OnCellTransformDidChange(cell, fromTransform, toTransform);
        }

        public bool StoreCell(Cell cell)
        {
            // The cell leaves the board only when the model accepts storing it.
            if (Model.StoreCell(cell.CellId))
            {
                RemoveCell(cell);
                return true;
            }
            return false;
        }

        public bool SellCell(Cell cell)
        {
            // If we can't sell it (e.g. it's being edited), do nothing
            if (!cell.CanSellEditableItem())
            {
                return false;
            }

            CellBoardItemList itemsList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;
            if (!itemsList.ContainsKey(cell.ItemId))
            {
                return false;
            }

            ICellBoardItemMessage cbim = itemsList[cell.ItemId];
            // Cash is credited and the change event queued before the cell is removed.
            CurrencyManager.Instance.AddCurrency(cbim.CellBoardItem.sellingPrice, CurrencyType.CASH);

            SellCellChangeEventMessage changeEvent = new SellCellChangeEventMessage(
                cell.CellId
            );
            
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
            
            RemoveCell(cell);
            return true;
        }

        /// <summary>
        /// Returns whether the given cell can be added
        /// </summary>
        /// <returns><c>true</c>, if the cell can be added, <c>false</c> otherwise.</returns>
        /// <param name="cell">The cell in question.</param>
        public virtual bool CanAddCell(Cell cell)
        {
            // Check for nulls and empty cells
            if (cell == null)
            {
                return false;
            }

            // The item must exist in both the general item list and the cell board item list.
            IItemMessage itemMessage = GameContextModel<ItemDictionaryMessage, ItemList>.Instance.LoadById(cell.ItemId);
            
            if (itemMessage == null)
            {
                return false;
            }

            // Run through normal checks for regular cells
            CellBoardItemList itemsList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;
            if (!itemsList.ContainsKey(cell.ItemId))
            {
                return false;
            }

            // If we don't already have it in our storage and we can't purchase it, no bueno
            var cbim = itemsList[cell.ItemId];
            var canPurchase = cbim.CanPurchase();
            // Having a stored copy lets the cell be added even when the item can't be purchased.
            if (!BoardStorageManager.Instance.HasItem(cell.ItemId) && !canPurchase)
            {
                return false;
            }
            
            return true;
        }

        public void EnterGroundEditMode(int itemId)
        {
            GroundEditMode.tileId = itemId;
            var behaviors = GetComponents<IGameModeListener<GroundEditMode>>();
            Singleton<GameModeManager>.Instance.EnableGameMode<GroundEditMode>(behaviors);
        }

        /// <summary>
        /// The callback runs only when a cell was created. If the cell's position finder gives no
        /// recommendation, the cell keeps the position and rotation it was created with.
        /// </summary>
        public void CreateCell(int itemId, int flags, Action<Cell> creationCallback)
        {
            var cell = CreateCell(itemId, flags);
            if (cell != null)
            {
                TransformData? position = cell.BoardPositionFinder.GetRecommendedPointForNewItem(cell, this);
                if (position != null)
                {
                    cell.transform.position = position.Value.position;
                    cell.transform.rotation = position.Value.rotation;
                    cell.UpdatePivot();
                }
                creationCallback(cell);
            }
        }

        /// <summary>
        /// The defaults are the zero vector and the all-zero quaternion, not Quaternion.identity.
        /// </summary>
        public Cell CreateCell(int itemId, int flags, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion())
        {
            ICellMessage cellMessage = CellMessageFactory.MakeCellMessage(flags);
            // The id is taken from NextCellId, but _highestCellId only advances once AddCell
            // accepts the cell.
            cellMessage.BaseCell.cellId = NextCellId;
            cellMessage.BaseCell.SetPosition(position);
            cellMessage.BaseCell.SetRotation(rotation);
            cellMessage.BaseCell.itemId = itemId;
            
            // The cell is placed under the board view but not registered with the model or the
            // grid. AddCell does that.
            var wrapper = InstantiateBoardElementForCell(cellMessage);
            Cell cell = wrapper.GetComponent<Cell>();
            cell.InitWithMessage(cellMessage, this, this);
            return cell;
        }

        protected virtual void PurchaseCell(ICellBoardItemMessage cellItemMessage)
        {
            cellItemMessage.Purchase();
        }

        public virtual bool AddCell(Cell cell)
        {
            if (!CanAddCell(cell))
            {
                return false;
            }

            // Position and rotation are converted to server form before reparenting. The change
            // events round them to integers.
            Vector3 gridPosition = GetCellPositionInModelSpace(cell);
            Vector3 serverVector = gridPosition.ClientToServerVector();
            
            int serverRot = cell.transform.localRotation.ClientToServerRotation();
            
            bool isItemPurchase = false;
            if (cell.transform.parent != _boardView.transform)
            {
                // Passing true keeps the cell's world position while it is reparented under the
                // board view.
                cell.transform.SetParent(_boardView.transform, true);
            }
            
            Model.AddCell(cell.CellInfo);
            Grid.ObjectPlacedOnGrid(cell);
            
            if (cell.CellId > _highestCellId)
            {
                _highestCellId = cell.CellId;
            }
            
            // If a stored copy exists, it is unstored rather than bought: an unstore event is
            // queued and the item is taken out of storage. Otherwise an add event is queued, the
            // item is purchased, and it is recorded in the model as purchased.
            if (BoardStorageManager.Instance.HasItem(cell.ItemId))
            {
                var unstoreCellChangeEvent = new UnstoreCellChangeEventMessage(
                    cell.CellId, 
                    Mathf.RoundToInt(serverVector.x),
                    Mathf.RoundToInt(serverVector.z),
                    Mathf.RoundToInt(serverRot),
                    cell.ItemId 
                );
                ChangeEventController.Instance.AddChangeEvent(unstoreCellChangeEvent);
                
                BoardStorageManager.Instance.UnstoreItem(cell.ItemId);
            }
            else
            {
                var addCellChangeEvent = new AddCellChangeEventMessage(
                    cell.CellId, 
                    Mathf.RoundToInt(serverVector.x),
                    Mathf.RoundToInt(serverVector.z),
                    Mathf.RoundToInt(serverRot),
                    cell.ItemId 
                );
                ChangeEventController.Instance.AddChangeEvent(addCellChangeEvent);
                
                CellBoardItemList itemsList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;
                ICellBoardItemMessage cbim = itemsList[cell.ItemId];
                PurchaseCell(cbim);

                Model.AddPurchasedItem(cell.ItemId);
                isItemPurchase = true;
            }

            cell.RefreshCellItem();
            OnCellAddedToBoard(cell);

            // GainItemEvent is sent only after a purchase of a cell that is not under
            // construction. PlaceItemEvent and the added-or-removed event are sent after every
            // successful add.
            if (isItemPurchase && !cell.IsUnderConstruction())
            {
                EventManager.BroadcastEvent(new GainItemEvent(cell.ItemId, 1));
            }

            EventManager.BroadcastEvent(new PlaceItemEvent(cell.ItemId));
			EventManager.BroadcastEvent(new ItemAddedOrRemovedFromBoardEvent(cell.ItemId));
            return true;
        }

        public void RemoveCell(Cell cell)
        {
            // Removes the cell from the grid, its listeners and the model, but does not destroy
            // its GameObject. The broadcast event is built before the model removal and sent after
            // it.
            Grid.ObjectRemovedFromGrid(cell);
            OnCellRemovedFromBoard(cell);
			
			var eventMessage = new ItemAddedOrRemovedFromBoardEvent(cell.ItemId);
            Model.RemoveCell(cell.CellId);
			EventManager.BroadcastEvent(eventMessage);
        }

        public bool SellCellFromStorage(Cell cell)
        {
            // If we can't sell from storage, do nothing
            if(!cell.CanSellCellFromStorage())
            {
                return false;
            }
            
            CellBoardItemList itemsList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;
            
            ICellBoardItemMessage cbim = itemsList[cell.ItemId];
            CurrencyManager.Instance.AddCurrency(cbim.CellBoardItem.sellingPrice, CurrencyType.CASH);
            
            SellItemFromStorageChangeEventMessage changeEvent = new SellItemFromStorageChangeEventMessage(
                cell.ItemId 
            );
            
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
            
            // The item leaves storage and the cell is removed, after the cash is credited and the
            // change event queued.
            BoardStorageManager.Instance.UnstoreItem(cell.ItemId);
            
            RemoveCell(cell);
            return true;
        }
        
        public IntVector2 GetBoardPoint(Vector3 position)
        {
            // World y is ignored, and Mathf.RoundToInt rounds halves to even, so (2.5, 0, 3.6)
            // gives (2, 4).
            return IntVector2.Of(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
        }
        
        public Vector3 GetBoardLookatPosition(Camera camera)
        {
            // Takes the first hit along the camera's forward ray and snaps it to the integer board
            // point at y 0. With no hits the board center is returned.
            RaycastHit[] hits = Physics.RaycastAll(camera.transform.position, camera.transform.forward);
            if (hits.IsEmpty())
            {
                return BoardCenter;
            }

            RaycastHit hit = hits.GetFirst();
            IntVector2 resolvedGridPoint = GetBoardPoint(hit.point);
            return new Vector3(resolvedGridPoint.x, 0, resolvedGridPoint.y);
        }
        
        public IGrid Grid
        {
            get
			{
                // Created on first access from gridTypeRef and then reused, including across
                // reloads.
                if(this._grid==null)
				{
					this._grid = Activator.CreateInstance(this.gridTypeRef.Type) as IGrid;
				}
				return _grid;
            }
        }

        private float CellLoadProgress
        {
            get
            {
                // No cells to load counts as complete and returns 1. Otherwise the result is
                // loaded over total, so 3 of 12 gives 0.25.
                if (_totalCellsToLoad == 0)
                {
                    return 1;
                }
                return (float)_totalCellsLoaded / (float)_totalCellsToLoad;
            }
        }
    }
}
