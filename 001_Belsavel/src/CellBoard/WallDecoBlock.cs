/*
 * Represents a decoration hung on a wall block during board editing and turns each edit into a
 * change event. InitWithData looks the item up by id, caches its footprint in both orientations
 * and sizes the collider. SetWall records the wall it hangs on, and _dataSource answers placement
 * and wall-lookup questions. While dragging, OnDragUpdated turns the object to face the projected
 * wall. CommitPosition then moves it to a new wall, hands it back to its current wall, or destroys
 * it. Add, store, sell and move each convert a wall's world position to server grid coordinates,
 * clamping negative x and z to zero, before queuing an event with ChangeEventController.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.MeshMerge;
using Belsavel.InputHandling;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
    [RequireComponent(typeof(Collider))]
    public class WallDecoBlock : MonoBehaviour, IEditableGridItem
    {
        private const float kWallOffsetMultiplier = -0.5f;
        public const string kLayerName = "WallDeco";

        private const string kFeatureName = "WallDecoBlock";

        private int _itemId;
        private IntVector2 _size;
        /// <summary>
        /// _size with its two axes swapped; Size returns it whenever the object is not turned to 90
        /// degrees.
        /// </summary>
        private IntVector2 _invertedSize;
        private IWallDecoDataSource _dataSource;
        private CellBoardItemMessage _message;
        private MeshMergeController _meshMergeController;

        // The wall that it's on top of
        private WallBlock _wall;

        private WallDecorationMessage _wallDecorationMessage;

        /// <summary>
        /// Set only by RemoveItem and never cleared, so IsItemRemoved stays true for the rest of
        /// this component's life.
        /// </summary>
        private bool _itemRemoved = false;

        public int ItemId
        {
            get { return _itemId; }
        }

        public WallBlock Wall
        {
            get { return _wall; }
        }

        public WallDecorationMessage WallDecorationMessage
        {
            get { return _wallDecorationMessage; }
        }

        /// <summary>
        /// Both sizes are reset to zero before the lookup. An unknown id therefore leaves a zero
        /// footprint and returns with the message, data source and wall deco message unassigned, so
        /// members that read them expect a known id.
        /// </summary>
        public void InitWithData(int inItemId, WallDecorationMessage wallDecoMessage, IWallDecoDataSource dataSource)
        {
            _itemId = inItemId;

            ICellBoardItemMessage itemMessage = CellBoardItemList.Instance.LoadById(_itemId);
            _size = IntVector2.Zero;
            _invertedSize = IntVector2.Zero;

            if (itemMessage == null)
            {
                return;
            }

            _wallDecorationMessage = wallDecoMessage;
            _message = itemMessage.CellBoardItem;
            _dataSource = dataSource;

            ICellBoardItemMessage instance = CellBoardItemList.Instance.LoadById(_itemId);
            _size = instance.CellBoardItem.GetSize();
            // Example: a size of (3,1) gives an inverted size of (1,3).
            _invertedSize = IntVector2.Of(_size.y, _size.x);

            gameObject.name = string.Format("Decoration {0}", _itemId);

            BoxCollider collider = GetComponent<BoxCollider>();
            if (collider != null)
            {

                // Only the collider's x extent changes, and it is taken from the size's y; the y
                // and z extents are kept. Example: size (3,1) makes the collider 1 unit wide.
                collider.size = new Vector3(_message.GetSize().y,
                                            collider.size.y,
                                            collider.size.z);
            }

            AttachBehaviours(itemMessage);
        }

        private void Awake()
        {
            // Registers this GameObject as the listener for taps on the object.
            TappableObject t = gameObject.GetOrAddComponent<TappableObject>();
            t.listener = this.gameObject;
            // Cached for the MeshMergeController property; GetComponent gives null when the
            // component is absent.
            _meshMergeController = gameObject.GetComponent<MeshMergeController>();
        }

        private void AttachBehaviours(ICellBoardItemMessage itemMessage)
        {
            // Behaviours are listed by name in the item data; a null list adds nothing.
            if (itemMessage.CellBoardItem.behaviours != null)
                gameObject.GetOrAddComponentsFromStringArray(itemMessage.CellBoardItem.behaviours);
        }

        public void SetWall(WallBlock block)
        {
            _wall = block;
        }

        /// <summary>
        /// Called when a drag ends. It returns false only when the GameObject is already destroyed,
        /// since Unity's == treats destroyed objects as null. Every other outcome returns true,
        /// including destruction of the block.
        /// </summary>
        public bool CommitPosition()
        {
            if (gameObject == null)
            {
                return false;
            }
            // Placement validity is checked first, so _dataSource is consulted even when no wall
            // is set.
            if (IsItemPlacementValid() && IsPlacedInWorld())
            {
                WallBlock newWall = _dataSource.GetWallWithCoordinates(GridPosition, transform.rotation);
                // A move needs both an old and a new wall. If the lookup finds no wall, control
                // falls through to reattaching to the current one.
                if (_wall != newWall && newWall != null && _wall != null)
                {
                    MoveItem(newWall);
                }
                else if (_wall != null && _wall.transform != transform.parent)
                {
                    // Hands the decoration back to its current wall when it is not parented under
                    // that wall's transform.
                    _wall.AddDecoration(this);
                }
            }
            else if (IsPlacedInWorld())
            {
                // An invalid drop of a decoration that already has a wall returns it to that wall.
                ResetPosition();
            }
            else
            {
                // A decoration with no wall is discarded whether or not the spot was valid.
                DestroyBlock();
            }
            return true;
        }

        /// <summary>
        /// Requires _wall to be set; CommitPosition calls this only after IsPlacedInWorld is true.
        /// </summary>
        public void ResetPosition()
        {
            _wall.AddDecoration(this);
        }

        private void MoveItem(WallBlock newWall)
        {
            // The old coordinates come from the wall being left, read before newWall.AddDecoration
            // runs. Example: a wall at x = -0.5 is clamped to 0 before conversion and rounding.
            Vector3 v = _wall.gameObject.transform.position;
            // If we're at the edge of the world then the coordinates should be at zero instead of -.5
            v.x = v.x < 0 ? 0f : v.x;
            v.z = v.z < 0 ? 0f : v.z;
            v = v.ClientToServerVector();
            IntVector2 oldPos = IntVector2.Of(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.z));

            v = newWall.gameObject.transform.position;
            // If we're at the edge of the world then the coordinates should be at zero instead of -.5
            v.x = v.x < 0 ? 0f : v.x;
            v.z = v.z < 0 ? 0f : v.z;
            v = v.ClientToServerVector();
            IntVector2 newPos = IntVector2.Of(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.z));

            // The event carries the old and new positions, the item id, and the orientations of
            // both walls.
            MoveWallDecoChangeEventMessage message = new MoveWallDecoChangeEventMessage();
            message.Setup(oldPos, newPos, _itemId, _wall.Orientation, newWall.Orientation);
            ChangeEventController.Instance.AddChangeEvent(message);

            newWall.AddDecoration(this);
        }

        public void DestroyBlock()
        {
            // Unity defers the destruction to the end of the current frame, so the object is still
            // usable for the rest of this call.
            Destroy(gameObject);
        }

        #region IEditableItem Members

        public Transform ObjectTransform
        {
            get
            {
                return gameObject.transform;
            }
        }

        public bool CanStoreEditableItem()
        {
            // _message is assigned only by an InitWithData call whose id is known.
            return _message.IsStorable();
        }

        public bool CanRotateEditableItem()
        {
            // Drag updates copy the wall's rotation onto the decoration, so editing never rotates
            // it and RotateEditableItem does nothing.
            return false;
        }

        public void RotateEditableItem()
        {
        }

        public bool StoreEditableItem()
        {
            if (!CanStoreEditableItem())
                return false;

            // Storage is updated first. If BoardStorageManager refuses, no event is queued and the
            // decoration stays on its wall.
            bool didStore = BoardStorageManager.Instance.StoreBoardItem(_itemId, 1, true, true);
            if (!didStore)
                return false;

            Vector3 v = _wall.gameObject.transform.position;
            // If we're at the edge of the world then the coordinates should be at zero instead of -.5
            v.x = v.x < 0 ? 0f : Mathf.Round(v.x);
            v.z = v.z < 0 ? 0f : Mathf.Round(v.z);
            v = v.ClientToServerVector();
            var message = new StoreWallDecoChangeEventMessage(Mathf.RoundToInt(v.x), Mathf.RoundToInt(v.z), _itemId, _wall.Orientation);
            ChangeEventController.Instance.AddChangeEvent(message);

            // Detaching from the wall happens only after the store event is queued; the sell path
            // also passes true here, while RemoveItem passes false.
            _wall.RemoveDecoration(true);
            return true;
        }

        public bool CanSellEditableItem()
        {
            return !_message.IsNonSellable();
        }

        public void SellEditableItem()
        {
            // A non-sellable item is left untouched; otherwise the sell event is queued,
            // sellingPrice is paid out as CASH and the decoration leaves its wall.
            if (CanSellEditableItem() == false)
                return;

            Vector3 v = _wall.gameObject.transform.position;
            // If we're at the edge of the world then the coordinates should be at zero instead of -.5
            v.x = v.x < 0 ? 0f : v.x;
            v.z = v.z < 0 ? 0f : v.z;
            v = v.ClientToServerVector();

            SellWallDecoChangeEventMessage message = new SellWallDecoChangeEventMessage(
                Mathf.RoundToInt(v.x),
                Mathf.RoundToInt(v.z),
                _itemId,
                _wall.Orientation);

            ChangeEventController.Instance.AddChangeEvent(message);

            ICellBoardItemMessage instance = CellBoardItemList.Instance.LoadById(_itemId);

            CurrencyManager.Instance.AddCurrency(instance.CellBoardItem.sellingPrice, CurrencyType.CASH);

            _wall.RemoveDecoration(true);
        }

        public bool CanSellItemFromStorage()
        {
            // Selling straight from storage is not offered for wall decorations.
            return false;
        }

        public void SellItemFromStorage()
        {
        }

        #endregion

        #region IGridObject methods

        public bool IsItemPlacementValid()
        {
            // Delegates to the data source, so it needs a prior InitWithData that assigned one.
            return _dataSource.IsWallDecoPlacementValid(this);
        }

        public bool IsPlacedInWorld()
        {
            // Being placed means having a wall; after SetWall(null) the decoration counts as
            // unplaced.
            return _wall != null;
        }

        /// <summary>
        /// Fails for unknown ids or invalid placement, and also when the item is neither in storage
        /// nor purchasable.
        /// </summary>
        public bool CanAddItem()
        {
            CellBoardItemList dictionary = CellBoardItemList.Instance;
            if (!dictionary.ContainsKey(_itemId))
                return false;

            if (!IsItemPlacementValid())
                return false;

            ICellBoardItemMessage itemMessage = dictionary[_itemId];
            if (!BoardStorageManager.Instance.HasItem(_itemId) && !itemMessage.CanPurchase())
                return false;

            return true;
        }

        public bool AddItem()
        {
            if (!CanAddItem())
                return false;

            IChangeEvent changeEvent;
            // The target wall is found from GridPosition and the current rotation. The decoration
            // is attached to it before coordinates are read from its parent transform.
            WallBlock wall = _dataSource.GetWallWithCoordinates(GridPosition, transform.rotation);
            wall.AddDecoration(this);
            Vector3 v = gameObject.transform.parent.position;
            // If we're at the edge of the world then the coordinates should be at zero instead of -.5
            v.x = v.x < 0 ? 0f : v.x;
            v.z = v.z < 0 ? 0f : v.z;
            v = v.ClientToServerVector();

            // A stored copy is taken out of storage instead of a new one being bought.
            if (BoardStorageManager.Instance.HasItem(_itemId))
            {
                changeEvent = new UnstoreWallDecoChangeEventMessage(
                    Mathf.RoundToInt(v.x),
                    Mathf.RoundToInt(v.z),
                    _itemId,
                    wall.Orientation);

                BoardStorageManager.Instance.UnstoreItem(_itemId);
            }
            else
            {
                changeEvent = new AddWallDecoChangeEventMessage(
                    Mathf.RoundToInt(v.x),
                    Mathf.RoundToInt(v.z),
                    _itemId,
                    wall.Orientation);

                CellBoardItemList dictionary = CellBoardItemList.Instance;
                ICellBoardItemMessage cellBoardItemMessage = dictionary[_itemId];
                cellBoardItemMessage.Purchase();

                // Checked again after Purchase; GainItemEvent is broadcast only while storage
                // still holds no copy.
                if (BoardStorageManager.Instance.HasItem(_itemId) == false)
                {
                    EventManager.BroadcastEvent(new GainItemEvent(_itemId, 1));
                }
            }

            // PlaceItemEvent is broadcast on both paths, before the change event is queued.
            EventManager.BroadcastEvent(new PlaceItemEvent(_itemId));
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
            return true;
        }

        public void RemoveItem()
        {
            _itemRemoved = true;

            // Unity's bool conversion treats a destroyed wall as absent too.
            if (_wall)
            {
                _wall.RemoveDecoration(false);
            }
            DestroyBlock();
        }

        public bool IsItemRemoved()
        {
            return _itemRemoved;
        }

        #endregion

        #region IGridObject implementation

        public MeshMergeController MeshMergeController
        {
            get { return _meshMergeController; }
        }

        public IntVector2 GridPosition
        {
            get
            {
                // Turns the centre position into the footprint's lowest cell, using Size.y along x
                // and Size.x along z, clamped at 0. Example: x = 5 with Size.y = 3 gives floor(4)
                // = 4, and Size.y = 2 gives floor(4.5) = 4. x = 0.4 with Size.y = 3 gives
                // floor(-0.6) = -1, which is clamped to 0.
                int x = Math.Max(0, Mathf.FloorToInt(transform.position.x - (Size.y - 1) / 2f));
                int y = Math.Max(0, Mathf.FloorToInt(transform.position.z - (Size.x - 1) / 2f));
                return IntVector2.Of(x, y);
            }
        }

        public IntVector2 Size
        {
            get
            {
                // Compares rounded yaw only. Example: with _size (3,1), a yaw of 90 on this object
                // or its parent returns (3,1), while 0, 180 or 270 return (1,3).
                if (Mathf.RoundToInt(gameObject.transform.eulerAngles.y) == 90 ||
                // The GridRotation is gotten from the CHILDMOST GameObject of an object. 
                //This is not it, so its rotation will always return as 0. Therefore we get the parent.
                    (gameObject.transform.parent != null && Mathf.RoundToInt(gameObject.transform.parent.eulerAngles.y) == 90))
                {
                    return _size;
                }
                return _invertedSize;
            }
        }

        public int GridRotation
        {
            get
            {
                // Rounded yaw in degrees, taken from Unity's eulerAngles, which reports angles
                // from 0 to 360.
                return Mathf.RoundToInt(transform.eulerAngles.y);
            }
        }

        #endregion

        public void OnDragUpdated()
        {
            // adjust rotation for placement
            WallBlock wall = _dataSource.GetProjectedWallWithCoordinates(transform.position, transform.rotation);
            // When no projected wall is found, the rotation is left as it was.
            if (wall != null)
            {
                transform.rotation = wall.transform.rotation;
            }
        }
    }
}
