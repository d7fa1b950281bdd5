using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Core.MeshMerge;
using TypeReferences;
using Belsavel.InputHandling;
using Belsavel.Events;
using UnityEngine;

namespace Belsavel.CellBoard
{
    [RequireComponent(typeof(Collider))]
    public class Cell : MonoBehaviour, IEditableGridItem
    {
        public static string kCellLayerName = "Cells";

        private const float kLookAngleThreshold = 45.0f;

        public delegate void CellCallback             (Cell sender);
        public delegate void CellTransformCallback    (Cell cell, TransformData fromTransform, TransformData toTransform);
        
        public static event Action CellColliderRemoved = delegate {};
        public event CellCallback CellDidAwake                = delegate {};
        public event CellCallback CellItemLoaded              = delegate {};
        public event CellCallback CellItemLoadFailed          = delegate {};
        public event CellTransformCallback CellTransformWillChange   = delegate {};
        public event CellTransformCallback CellTransformDidChange    = delegate {};
        public event CellCallback CellItemRefreshed           = delegate {};
        public event CellCallback CellWillBeDestroyed         = delegate {};
        public static event CellCallback CellBuildingFinalized = delegate {}; // Basically features when a purchased building finishes construction.    

        // Data
        [SerializeField]
        protected ICellMessage _cellInfo;
        public ICellMessage CellInfo
        {
            get { return _cellInfo; }
            private set { _cellInfo = value; }
        }

        public Vector3    Position  { get { return CellInfo.BaseCell.GetPosition(); } }
        public Quaternion Rotation  { get { return CellInfo.BaseCell.GetRotation(); } }
        
        // Sub Objects
        public CellItem item;
        public Transform pivot;
        public static HashSet<int> gameObjectLayerChangeExcludeSet = new HashSet<int>();

         // Event delegation
        ICellDataSource _datasource = null;

        // Event delegation
        ICellListener _listener = null;

        // Mesh Merge Controller.
        MeshMergeController _meshMergeController;
        
        bool _cellItemFirstLoad = true; // used to track CellDidAwake event.
        
        // for keep track of behavior lifecycle
        private HashSet<UnityEngine.Component> _cellItemDefinedBehaviours;

        // Note: This flag is needed because sometimes that the cell shuttle around for now.  Once we make
        // a flag, FetchAndStart() not to remove it from datawarehouse or grid etc.  We can remove this flag.
        // UPDATE along with the introduction of the edit mode manager, this flag is used to not call SellEditableItem
        // (which will do the final confirmation) but can safely remove the item from the board.
        private bool _itemRemoved = false;

        #region Initialize
        [SerializeField]
        [DisableInspectorOnPlay]
        [ClassImplements(typeof(IBoardPositionFinder))]
        private ClassTypeReference _positionFinderType;

        public IBoardPositionFinder BoardPositionFinder
        {
            get
            {
                var configFinderType = BoardPositionFinderMap.GetFinderTypeForCell(this);
                if (configFinderType != null)
                {
                    _positionFinderType.Type = configFinderType;
                }
                return _positionFinderType == null || _positionFinderType.Type == null
                    ? BoardPositionFinderRegistry.GetNullFinder() 
                    : BoardPositionFinderRegistry.GetFinder(_positionFinderType.Type);
            }
        }
        #endregion
        #region Cell Builder
        //
        // Create Cell that is already in the game world.
        //

        public static Cell GetCellWithCellId(ulong cellId)
        {
            ICellMessage cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
            if (cellMessage == null)
                return null;
            return GetFirstValidCell(new ICellMessage[] { cellMessage });
        }

        public static Cell GetCellWithItemId(int itemId)
        {
            ICellMessage[] cellsMessages = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemId(itemId);
            return GetFirstValidCell(cellsMessages);
        }
        
        public static Cell GetCellWithBaseItemId(int itemId)
        {
            ICellMessage[] cellsMessages = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithBaseItemId(itemId);
            return GetFirstValidCell(cellsMessages);
        }

        public static Cell GetCellWithCategory(int category, int subcategory = 0)
        {
            ICellMessage[] cellsMessages = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(category, subcategory);
            return GetFirstValidCell(cellsMessages);
        }

        public static Cell[] GetCellsWithCategory(int category, int subcategory = 0)
        {
            ICellMessage[] cellsMessages = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(category, subcategory);
            return GetValidCells(cellsMessages);
        }

        protected static Cell GetFirstValidCell(ICellMessage[] cellMessageList)
        {
            Cell result = null;
            foreach (ICellMessage cellMessage in cellMessageList)
            {
                ulong cellId = cellMessage.BaseCell.cellId;
                result = CellRegistry.Instance.GetCellById(cellId);
                if (result != null)
                    return result;
            }
            return null;
        }

        protected static Cell[] GetValidCells(ICellMessage[] cellMessageList)
        {
            List<Cell> foundCells = new List<Cell>();
            foreach (ICellMessage cellMessage in cellMessageList)
            {
                ulong cellId = cellMessage.BaseCell.cellId;
                Cell cell = CellRegistry.Instance.GetCellById(cellId);
                foundCells.AddIfNotNull(cell);
            }
            return foundCells.ToArray();
        }

        
        public static int CompareCellsByDistanceToBoardCenter(Cell a, Cell b)
        {
            return a.GetDistanceToCenter().CompareTo(b.GetDistanceToCenter());
        }

        #endregion

        public void InitWithMessage(ICellMessage cellMessage, ICellDataSource cellDataSource, ICellListener listener)
        {
            CellInfo = cellMessage;

            if(cellDataSource == null)
            {
                return;
            }

            if (item == null)
            {
                return;
            }

            _datasource = cellDataSource;
            _listener = listener;
            item.CellItemLoaded += OnCellItemLoaded;
            item.CellItemLoadFailed += OnCellItemLoadFailed;

            _cellItemDefinedBehaviours = new HashSet<UnityEngine.Component>();
            
            RefreshCellLayer();
            RefreshCellItem(true);
        }

        #region Cell Lifecycles

        // Uses: GameObjectExtensions.SetLayerRecursively
        private void RefreshCellLayer()
        {
            gameObject.SetLayerRecursively(LayerMask.NameToLayer(CellItemLayer()), gameObjectLayerChangeExcludeSet);
        }


        /// <param name="resetPosition">When true, the cell will also move back to its original position.</param>
        public virtual void RefreshCellItem(bool resetPosition = true)
        {
            item.SetupWithCell(this);
            SetObjectName();

            if(resetPosition)
            {
                ResetPosition();
            }

            RefreshItemBehaviors();

            _meshMergeController = gameObject.GetComponent<MeshMergeController>();

            ConfigureEntities();

            _cellItemFirstLoad = true;
            CellItemRefreshed(this);
        }

        // moves behavior lifecycle here.
        public void RefreshItemBehaviors()
        {
            var currentComponents = new HashSet<UnityEngine.Component>();

            //don't add the behaviors when the base cell is not in the board yet
            if(GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(_cellInfo.BaseCell.cellId) != null)
            {
                currentComponents = AttachItemBehaviours();

                // remove all the cached components by last update except the new set
                foreach (var originalComponent in _cellItemDefinedBehaviours)
                {
                    if (originalComponent != null && !currentComponents.Contains(originalComponent))
                    {
                        Destroy(originalComponent);
                    }
                }
            }

            _cellItemDefinedBehaviours = currentComponents;
        }

        public virtual string CellItemPrefabName(int itemId)
        {
            if (IsInBuildState)
            {
                return DefaultBuildingStatePrefabName(itemId);
            }

            ICellBoardItemMessage cellBoardItemMessage = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance.LoadById(itemId);
            CellBoardItemMessage item = cellBoardItemMessage.CellBoardItem;

            string prefabName = item.prefabName;
            if (string.IsNullOrEmpty(prefabName))
            {
                prefabName = DefaultItemPrefabName(ItemUpgradeManager.Instance.BaseItemId(itemId));
            }

            return prefabName;
        }

        public virtual string DefaultItemPrefabName(int itemId)
        {
            if (itemId <= 0)
            {
                return null;
            }
            return "item_" + itemId;
        }

        public virtual string CellItemLayer()
        {
            return kCellLayerName;
        }

        void SetObjectName()
        {
            if (item == null)
                return;

        }

        HashSet<UnityEngine.Component> AttachItemBehaviours()
        {
            //some items can be null during the app switched between languages
            if (item == null || item.ItemInfo == null)
                return new HashSet<UnityEngine.Component>();
   
            ICellBoardItemMessage cellBoardItemMessage = item.ItemInfo;
            string[] behaviours = FilteredItemBehaviours(cellBoardItemMessage.CellBoardItem.behaviours);
            if (behaviours == null || behaviours.Length == 0)
            {
                return new HashSet<UnityEngine.Component>();
            }

            UnityEngine.Component[] newComponets = gameObject.GetOrAddComponentsFromStringArray(behaviours);

            //remove not used behaviors
            return new HashSet<UnityEngine.Component>(newComponets);
        }

        void ConfigureEntities()
        {

            if (item == null || item.ItemInfo == null || CellInfo.BaseCell.IsBeingBuilt())
                return;

            //Only add entities when the base cell is in the board
            if (GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(_cellInfo.BaseCell.cellId) != null)
            {
                ICellBoardItemMessage cellBoardItemMessage = item.ItemInfo;
                if (cellBoardItemMessage.CellBoardItem.entities != null &&
                    cellBoardItemMessage.CellBoardItem.entities.Length > 0)
                {
                    MultiEntityItem config = gameObject.GetOrAddComponent<MultiEntityItem>();
                    config.InitializeWithEntities(cellBoardItemMessage.CellBoardItem.entities);
                }
            }            
        }

        protected virtual string[] FilteredItemBehaviours(string[] prefilterBehaviours)
        {
            if (!CellInfo.BaseCell.IsBeingBuilt())
                return prefilterBehaviours;

            //filter the prefilterBehaviours for a set that would work while the item is being built
            List<string> shouldAttachList = new List<string>();
            shouldAttachList.Add(typeof(CellBuildingBehaviour).FullName);

            foreach (string behavior in prefilterBehaviours)
            {
                Type type = Type.GetType(behavior);
                
                if (type == null)
                    continue;
                
                var attrib = type.GetAttribute<ShouldAttachWhileBuildingAttribute>();
                if (attrib != null && attrib.ShouldAttachWhileBuilding)
                {
                    shouldAttachList.Add(behavior);
                    continue;
                }
            }

            return shouldAttachList.ToArray();
        }

        #endregion

        #region Event Handlers

        void OnDestroy()
        {
            if (item != null)
            {
                item.CellItemLoaded -= OnCellItemLoaded;
                item.CellItemLoadFailed -= OnCellItemLoadFailed;
            }

            CellColliderRemoved();
        }

        protected virtual void OnCellItemLoaded()
        {
            if (_cellItemFirstLoad)
            {
                CellDidAwake(this);
                _cellItemFirstLoad = false;
            }

            CellItemLoaded(this);
        }

        void OnCellItemLoadFailed()
        {
            CellItemLoadFailed(this);
        }

        void OnObjectRotated(RotatableObject rotatableObject)
        {
            UpdatePivot();
        }

        void OnDragUpdated(DraggableObject draggableObject)
        {
            if (!_datasource.ShouldCellsClampOnModel)
            {
                return;
            }

            if (!_datasource.IsCellInsideModelBoundaries(this))
            {
                //not really the best way to do it, but it'll put the sprite on where it last was
                //previously it added or subtracted 1 which would leave it out of the grid.
                var cellPosition = _datasource.GetCellPositionInModelSpace(this);
                transform.position = new Vector3(cellPosition.x, transform.position.y, cellPosition.z);
            }
        }

        #endregion Event handlers

        #region Position & Size

        /// <summary>
        /// Updates the position of the cell.  Also sets cell to not be selected.
        /// </summary>
        /// <returns>
        /// Returns true if the position was updated, false if the position is invalid or the
        /// cell can not be placed in the requested position.
        /// </returns>
        public bool UpdatePosition(Vector3 position, Quaternion rotation)
        {
            gameObject.transform.position = position;
            gameObject.transform.rotation = rotation;

            return CommitPosition();
        }

        public bool CommitPosition()
        {
            if (gameObject == null)
                return false;

            if (_datasource == null)
                return false;

            if (!_datasource.IsCellPlacementValid(this))
            {
                ResetPosition();
                return false;
            }

            Vector3 cellPositionInModelSpace = _datasource.GetCellPositionInModelSpace(this);

            TransformData oldTransform = new TransformData(CellInfo.BaseCell.GetPosition(),
                                                            CellInfo.BaseCell.GetRotation());
            TransformData newTransform = new TransformData(cellPositionInModelSpace, transform.rotation);

            if (oldTransform.Equals(newTransform))
            {
                ResetPosition();
                return false;
            }

            if (_listener != null)
                _listener.CellWillMoveToPosition(this, oldTransform, newTransform);
            CellTransformWillChange(this, oldTransform, newTransform);

            gameObject.transform.localPosition = cellPositionInModelSpace;

            UpdatePivot();

            SetObjectName();

            if (_listener != null)
                _listener.CellDidMoveToPosition(this, oldTransform, newTransform);
            CellTransformDidChange(this, oldTransform, newTransform);

            return true;
        }

        public virtual void ResetPosition()
        {
            gameObject.transform.localPosition = CellInfo.BaseCell.GetPosition();
            gameObject.transform.localRotation = CellInfo.BaseCell.GetRotation();

            UpdatePivot();
        }

        public void UpdatePivot()
        {
            pivot.localPosition = PivotLocalPosition();
            pivot.localRotation = Quaternion.identity;
            SetupCollider();
        }

        protected virtual void SetupCollider()
        {
            BoxCollider collider = gameObject.GetComponent<BoxCollider>();
            collider.size = new Vector3(item.Size.x, item.colliderHeight, item.Size.y);
            collider.center = pivot.localPosition;
        }

        public float GetItemColliderHeight()
        {
            return item.colliderHeight;
        }

        // ItemColliderHeight helps shape the mouse interactions of the object,
        // CommitPosition is not called as a result, so one needs to call UpdatePivot manually after modifying this.
        // UpdatePivot will call SetupCollider, which will update the height of the collider reading the ItemColliderHeight
        public void SetItemColliderHeight(float newHeight)
        {
            item.colliderHeight = Mathf.Max(0.0f, newHeight);
            UpdatePivot();
        }

        public void SetItemBoundingVolume(BoxCollider newCollider)
        {
            BoxCollider collider = gameObject.GetComponent<BoxCollider>();
            collider.size = newCollider.size;
            collider.center = newCollider.center + PivotLocalPosition();
        }

        public Transform Anchor
        {
            get
            {
                TransformHolder holder = item.LoadedItem.GetComponent<TransformHolder>();

                //fallback to the original object if the anchor's not configured
                return holder != null ? holder.transformRef : transform;
            }
        }

        protected virtual Vector3 PivotLocalPosition()
        {
            float yAdjust = (item.Size.x - 1) / 2.0f;
            float xAdjust = (item.Size.y - 1) / 2.0f;
            int rotation = PivotRotation();
            if(rotation >= 270)
            {
                xAdjust = -xAdjust;
            }
            else if(rotation >= 180)
            {
                yAdjust = -yAdjust;
                xAdjust = -xAdjust;
            }
            else if(rotation >= 90)
            {
                yAdjust = -yAdjust;
            }
            return new Vector3(yAdjust, 0, xAdjust);
        }

        public Vector3 PivotWorldPosition
        {
            get
            {
                Vector3 pivotOffset = new Vector3(Size.x, 0, Size.y);
                pivotOffset = (pivotOffset - (new Vector3(1, 0, 1))) * 0.5f;
                return transform.position + pivotOffset;
            }
        }

        // Returns the rotation from 0-360 degress ( The "Pivot Rotation" ). 
        // Note: For more accuracy, this converts any market items that are slightly off because
        // we currently only place them 90 degrees at a time.
        int PivotRotation()
        {
            int pivotRotation = Mathf.RoundToInt(transform.localRotation.eulerAngles.y);
            pivotRotation %= 360;
            return pivotRotation;
        }
        #endregion
        #region Validation

        /// <summary>
        /// Indicates whether the cell is currently in a valid spot, as determined by
        /// the cell's dataSoruce.
        /// </summary>
        public bool IsCellPlacementValid()
        {
            return _datasource.IsCellPlacementValid(this);
        }

        public bool IsItemPlacementValid()
        {
            return IsCellPlacementValid();
        }

        /// <summary>
        /// Indicates whether a cell to be rotated or not
        /// </summary>
        public virtual bool CanRotateCell()
        {
            if(CellInfo.BaseCell.IsInPreparation())
                return false;

            if (IsBeingBuilt())
                return false;
            
            if (IsUnderConstruction())
                return false;

            return true;
        }
        #endregion
        #region Neighbors

        public bool IsFacingCell(Cell cell)
        {
            Vector3 anchorForwardDirection = CellInfo.BaseCell.GetRotation() * Vector3.forward;
            Vector3 displacementToCell = cell.transform.position - transform.position;
            float angleDifference = Vector3.Angle(displacementToCell, anchorForwardDirection);
            return (angleDifference % 360) <= kLookAngleThreshold;
        }

        public bool IsAdjacentToCell(Cell cell)
        {
            return this.IsAdjacentToGridObject(cell);
        }

        public Cell[] GetAdjacentCells()
        {
            return _datasource.GetCellsAdjacentToCell(this);
        }

        /// <summary>
        /// Get all free positions, where this cell can be placed.
        /// </summary>
        public Vector3[] GetFreeAdjacentPositions()
        {
            return _datasource.GetFreePositionsAdjacentToCell(this, 0);
        }

        public Vector3[] GetPositionsOccupied()
        {
            return _datasource.GetPositionsOccupiedByCell(this);
        }

        public Vector3[] GetPositionsOccupiedByModel()
        {
            return _datasource.GetPositionsOccupiedByCellModel(this);
        }

        /// <summary>
        /// Return the nearest place to place the cell, given its current position the board.  
        /// Now only check 1-ring neighbors.  Might increase depending on the needs.
        /// </summary>
        public Vector3? GetNearestFreePosition()
        {
            return _datasource.GetNearestFreePositionFromCell(this);
        }

        /// <summary>
        /// Return the bounding rectangle for the cell footprint, with a distance to the cell
        /// </summary>
        public Rect GetBoundingRect(int distanceToCell = 0)
        {
            var corner = Vector2.one * -0.5f;
            return new Rect(
                transform.position.x + corner.x - distanceToCell,
                transform.position.z + corner.y - distanceToCell,
                (Size.x) + (2 * distanceToCell),
                (Size.y) + (2 * distanceToCell)
            );
        }

        public bool ContainsPoint(Vector3 point)
        {
            return GetBoundingRect().Contains(new Vector2(point.x, point.z));
        }

        /// <summary>
        /// Returns whether this cell occupies the given position
        /// </summary>
        public bool PositionEquals(Vector3 position)
        {
            return transform.position.EqualsVector3(position, .01f);
        }

        /// <summary>
        /// Returns distance from center of board (How near or far we are from center of board)
        /// </summary>
        public float GetDistanceToCenter()
        {
            return _datasource.GetCellDistanceToCenter(this);
        }

        public IntVector2 GridPosition
        {
            get
            {
                int x = Mathf.RoundToInt(transform.position.x);
                int y = Mathf.RoundToInt(transform.position.z);
                return IntVector2.Of(x, y);
            }
        }


        /// <summary>
        /// Note: If a null item is found, will default it to IntVector2.One.
        /// </summary>
        public IntVector2 Size
        {
            get
            {
                if (CellInfo == null)
                {
                    return IntVector2.One;
                }

                if (CellInfo.BaseCell == null)
                {
                    return IntVector2.One;
                }

                ICellBoardItemMessage item = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance.LoadById(CellInfo.BaseCell.itemId); ;
                if (item == null)
                {
                    return IntVector2.One;
                }
                else
                {
                    int rotation = Mathf.RoundToInt(transform.localRotation.eulerAngles.y);

                    IntVector2 size = item.CellBoardItem.GetSize();
                    return rotation % 180 != 0 ? IntVector2.Of(size.y, size.x) : size;

                }
            }
        }

        public int GridRotation
        {
            get { return Mathf.RoundToInt(transform.localEulerAngles.y); }
        }


        /// <summary>
        /// Returns if a building is fully built.  An unbuilt building means that it is not placed into the 
        /// permanent grid of the player yet, but instead it is created as a temporary construction.
        /// This assumes that a Cell has to have valid location on the board.
        /// </summary>
        public bool IsFullyBuilt()
        {
            return CellInfo.BaseCell.IsReady();
        }

        /// <summary>
        /// Indicates if the Cell IS Building!  (Can have multiple build phases)
        /// </summary>
        public bool IsBeingBuilt()
        {
            return CellInfo.BaseCell.IsBeingBuilt();
        }

        public bool IsUnderConstruction()
        {
            return CellInfo.BaseCell.IsConstructable();
        }


        /// <summary>
        /// Indicates if the Cell is in a BuildingState that contains a BuildMaturity greater than 0.  For example,
        /// a FenceSection with a BuildMaturity of 10 that started a build 2 seconds ago.  
        /// Override this if an item homes more than one build state, indicated by "itemId"
        /// </summary>
        public virtual bool IsInBuildState
        {
            get
            {
                if (BuildMaturity <= 0)
                {
                    return false;
                }

                if (IsBeingBuilt())
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Must be implemented if a building uses a BuildMaturity greater than 0
        /// </summary>
        public virtual string DefaultBuildingStatePrefabName(int itemId)
        {
            throw new Exception("Subclass of Cell should implement DefaultBuildingStatePrefabName(int itemId)");
        }


        #endregion

        #region IEditableGridItem

        #region Cell related

        public ulong CellId
        {
            get
            {
                return CellInfo.BaseCell.cellId;
            }
        }


        /// <summary>
        /// Tells whether or not this object can currently be stored.
        /// </summary>
        public virtual bool CanStoreCell()
        {
            if (_cellInfo.BaseCell.IsLocked())
            {
                return false;
            }
            
            if (CellInfo.BaseCell.IsInPreparation())
            {
                return false;
            }

            if (IsBeingBuilt() == true)
            {
                return false;
            }
            
            if (IsUnderConstruction())
            {
                return false;
            }

            CellBoardItemList itemList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;

            if (itemList.ContainsKey(item.ItemId) == false)
            {
                return false;
            }

            var cellBoardItem = itemList[item.ItemId];
            if (cellBoardItem.CellBoardItem.IsStorable() == false)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Attempts to store this object.
        /// </summary>
        public bool StoreCell()
        {
            bool stored = _listener.StoreCell(this);
            if (stored)
            {
                DestroyCell();
            }

            return stored;
        }


        /// <summary>
        /// Tells whether or not this object can currently be put up for sale.
        /// </summary>
        public virtual bool CanSellCell()
        {
            if (_cellInfo.BaseCell.IsLocked())
            {
                return false;
            }

            CellBoardItemList itemList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;

            if (itemList.ContainsKey(item.ItemId) == false)
            {
                return false;
            }

            var cellBoardItem = itemList[item.ItemId];
            if (cellBoardItem.CellBoardItem.IsNonSellable())
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Tells whether this object can be sold from storage.
        /// </summary>
        public virtual bool CanSellCellFromStorage()
        {
            if (_cellInfo.BaseCell.IsLocked())
            {
                return false;
            }

            CellBoardItemList itemList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;
            if (!itemList.ContainsKey(item.ItemId))
            {
                return false;
            }

            if (!BoardStorageManager.Instance.HasItem(item.ItemId))
            {
                return false;
            }

            var cellBoardItem = itemList[item.ItemId];
            if (cellBoardItem.CellBoardItem.IsNonSellable())
            {
                return false;
            }
 
            return true;
        }


        /// <summary>
        /// Attempts to sell this object
        /// </summary>
        public void SellCell()
        {
            if (_listener.SellCell(this))
            {
                DestroyCell();
            }
        }


        /// <summary>
        /// Attempts to sell this object out from storage.
        /// </summary>
        public void SellCellFromStorage()
        {
            if (_listener.SellCellFromStorage(this))
            {
                DestroyCell();
            }
        }


        public void RemoveCell()
        {
            _listener.RemoveCell(this);
            DestroyCell();
        }

        public void DestroyCell()
        {
            CellWillBeDestroyed(this);
            _listener = null;
            _datasource = null;
            Destroy(gameObject);
        }

        public bool IsAlreadyPurchasedCell()
        {
            return _datasource.IsAlreadyPurchasedCell(this);
        }


        /// <summary>
        /// Attempts to add this object back onto the board.
        /// </summary>
        public bool AddCell()
        {
            SetupStartTime();
            return _listener.AddCell(this);
        }


        /// <summary>
        /// Sets up the start time for use locally in predicting when the item is completed.  This has to try and be in sync with the server.
        /// </summary>
        public virtual void SetupStartTime()
        {
            if (BuildMaturity > 0)
            {
                CellInfo.BaseCell.startTime = TimeUtils.Now + BuildMaturity;
                
            }
        }


        /// <summary>
        /// Indicates the time to build a building.  Returns 0 if there is no build delay.
        /// </summary>
        public virtual int BuildMaturity
        {
            get
            {
                if (!GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance.ContainsKey(CellInfo.BaseCell.itemId))
                {
                    return 0;
                }
                ICellBoardItemMessage item = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance[CellInfo.BaseCell.itemId];
                return item.CellBoardItem.buildMaturity;
            }
        }


        /// <summary>
        /// Call this from subclasses (e.g., UtilityBuilding) if they override how they show their build state 
        /// via the prefab (not CellItemPrefabName(int itemId)), as the idea is
        /// to do a mesh merge after the construction to minimize the number of draw calls
        /// </summary>
        public void FinalizeBuilding()
        {
            RefreshCellLayer();
            CellBuildingFinalized(this);
        }

        #endregion


        #region CellItem

        public virtual int ItemId
        {
            get { return CellInfo.BaseCell.itemId; }
        }

        #endregion


        ///
        /// IGridObject holds methods that any grid managed object would want to implement
        #region IGridObject

        public virtual Transform ObjectTransform
        {
            get { return this.transform; }
        }

        #endregion


        ///
        /// IEditableScenic holds methods that are needed for scenic placement and edit for new city build
        #region IEditableScenic


        /// <summary>
        /// Tells whether or not this object can currently be rotated.
        /// </summary>
        public virtual bool CanRotateEditableItem()
        {
            return CanRotateCell();
        }

        /// <summary>
        /// attempts to rotate this object
        /// </summary>
        public virtual void RotateEditableItem()
        {
            RotatableCell rotatable = GetComponent<RotatableCell>();
            if (rotatable != null)
            {
                rotatable.RotateObject(90f);
            }
        }

        #endregion

        #endregion


        #region IEditableObject Implementation
        /// <summary>
        /// Tells whether or not this object can currently be stored.
        /// </summary>
        public virtual bool CanStoreEditableItem()
        {
            return CanStoreCell();
        }


        /// <summary>
        /// Attempts to store this object.
        /// </summary>
        public virtual bool StoreEditableItem()
        {
            return StoreCell();
        }


        /// <summary>
        /// Tells whether or not this object can currently be put up for sale.
        /// </summary>
        public virtual bool CanSellEditableItem()
        {
            return CanSellCell();
        }


        /// <summary>
        /// Attempts to sell this object.
        /// </summary>
        public virtual void SellEditableItem()
        {
            SellCell();
        }


        /// <summary>
        /// Queries whether this object can be sold out from storage.
        /// </summary>
        public virtual bool CanSellItemFromStorage()
        {
            return CanSellCellFromStorage();
        }


        /// <summary>
        /// Attempts to sell this object out from storage.
        /// </summary>
        public virtual void SellItemFromStorage()
        {
            SellCellFromStorage();
        }


        /// <summary>
        /// Attempts to remove this object off the board (temporarily)
        /// </summary>
        public virtual void RemoveItem()
        {
            _itemRemoved = true;
            BroadcastMessage("CellRemoved", SendMessageOptions.DontRequireReceiver);
            RemoveCell();
        }


        // the editing state will not end without a 'yes' or 'no'
        // this flag is for future skip the final confirmation dialog which will erase the permanent record of this object.
        public virtual bool IsItemRemoved()
        {
            return _itemRemoved;
        }


        /// <summary>
        /// If true, then remove it from the board, else use the AddCell function.  A little confusing.
        /// </summary>
        public virtual bool IsPlacedInWorld()
        {
            return IsAlreadyPurchasedCell();
        }


        /// <summary>
        /// Attempts to add this object back onto the board.
        /// </summary>
        public virtual bool AddItem()
        {
            return AddCell();
        }

        #endregion


        public MeshMergeController MeshMergeController
        {
            get { return _meshMergeController; }
        }

        private bool CanUpgrade(ICellBoardItemUpgradeDataSource upgradeDataSource)
        {
            if (upgradeDataSource == null)
            {
                return false;
            }

            if (upgradeDataSource.CanUpgrade(this) == false)
            {
                return false;
            }

            return true;
        }

        public bool Upgrade(ICellBoardItemUpgradeDataSource upgradeDataSource, ICellBoardItemUpgradeDelegate upgradeDelegate)
        {
            if (!CanUpgrade(upgradeDataSource))
            {
                return false;
            }

            if (upgradeDelegate != null)
            {
                upgradeDelegate.CellItemWillUpgrade(this);
            }

            CellInfo.BaseCell.itemId = upgradeDataSource.UpgradedItemId(this);
            SetupStartTime();
            RefreshCellItem();

            if (upgradeDelegate != null)
            {
                upgradeDelegate.CellItemUpgraded(this);
            }

            EventManager.BroadcastEvent(new UpgradeItemEvent(CellInfo.BaseCell.itemId));
            return true;
        }
    }
}
