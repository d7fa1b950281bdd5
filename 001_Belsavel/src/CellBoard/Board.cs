/*
 * Generic base for a board model kept in the game context. It exposes the BoardMessage Data as
 * typed cells, user items, expansions and purchases, and records moves and storage as change
 * events. Cell queries build predicate delegates and scan the whole cell list with them. Board
 * bounds come from the server rectangle plus completed expansions and are cached. A context update
 * containing the Board key rebuilds the cell lookup and drops those caches, so the bounds follow
 * the new data.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

using UnityEngine;
using Belsavel.Items;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using System.Linq;

namespace Belsavel.CellBoard
{
	public abstract class Board<TCellMessage, TSingleton> : GameContextModel<BoardMessage, TSingleton>  where TCellMessage : ICellMessage where TSingleton : MonoBehaviour{
        /// <summary>
        /// Union of ValidBoundingRects; null until first computed and again after
        /// ClearBoundingRectCache.
        /// </summary>
        private IntRect? _cachedBoundingRect;
        /// <summary>
        /// An empty list means not yet built; ValidBoundingRects fills it on demand.
        /// </summary>
        private List<IntRect> _cachedValidBoundingRects = new List<IntRect>();

        protected Board() {
        }

        private void Awake() {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy() {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys) {
            // Rebuilding the cell dictionary keeps GetCellById in step with the new cells list.
            // Clearing the caches makes the next bounds read recompute from the new data.
            if (updatedKeys.ContainsKey("Board")) {
                Data.ReconstructCellDictionary();
                ClearBoundingRectCache();
            }
        }
		
		// Filtering conditions
		// We can use these with a LINQ style Where
		public static Func<TCellMessage, bool> FilterByBaseItemId( int baseItemId ) {
			// Matches the item itself or any item for which ItemUpgradeManager.BaseItemId returns
			// baseItemId.
			Func<TCellMessage, bool> conditions = delegate( TCellMessage cellMessage ) {
				int itemId = cellMessage.BaseCell.itemId;
				return ( itemId == baseItemId ||
						 ItemUpgradeManager.Instance.BaseItemId(itemId) == baseItemId );
			};

			return conditions;
		}
		
		public static Func<TCellMessage, bool> FilterByItemId( int itemId ) {
			Func<TCellMessage, bool> conditions = delegate( TCellMessage cellMessage ) {
				return (cellMessage.BaseCell.itemId == itemId);
			};
			
			return conditions;
		}
		
		public static Func<TCellMessage, bool> FilterByCategory( int category, int subcategory = 0 ) {
			// A category or subcategory of zero or less is not checked. For example, (3) keeps
			// every subcategory of category 3, and (0, 2) keeps subcategory 2 in any category.
			// Items missing from CellBoardItemList never match.
			Func<TCellMessage, bool> conditions = delegate( TCellMessage cellMessage ) {
				var itemMessage = CellBoardItemList.Instance.LoadById(cellMessage.BaseCell.itemId);
				if( itemMessage == null ) {
					return false;
				}
				else if( category > 0 && itemMessage.CellBoardItem.category != category ) {
					return false;
				}
				else if( subcategory > 0 && itemMessage.CellBoardItem.subCategory != subcategory ) {
					return false;
				}
				
				return true;
			};
			
			return conditions;
		}

		public static Func<TCellMessage, bool> FilterByCellId( ulong cellId ) {
			Func<TCellMessage, bool> conditions = delegate( TCellMessage cellMessage ) {
				return cellMessage.BaseCell.cellId == cellId;
			};
			
			return conditions;
		}

		public static Func<TCellMessage, bool> FilterByCraftId( int craftId ) {
			Func<TCellMessage, bool> conditions = delegate( TCellMessage cellMessage ) {
				return cellMessage.BaseCell.craftId == craftId;
			};
			
			return conditions;
		}

		public List<object> Cells {
			get { return Data.cells; }
		}
		
		public TCellMessage GetCellById(ulong cellId) {
			return (TCellMessage)Data.GetCellById(cellId);
		}
		
		public TCellMessage[] GetCellsWithBaseItemId( int itemId ) {
			return GetCellsFilteredByCondition( FilterByBaseItemId(itemId) );
		}
		
		public TCellMessage[] GetCellsWithItemId( int itemId ) {
			return GetCellsFilteredByCondition( FilterByItemId(itemId) );
		}
		
		public TCellMessage[] GetCellsWithCraftId( int craftId ) {
			return GetCellsFilteredByCondition( FilterByCraftId(craftId) );
		}
		
		// subcategory is optional. 0 = not in filter
		public TCellMessage[] GetCellsWithItemCategory( int category, int subcategory = 0 ) {
			return GetCellsFilteredByCondition( FilterByCategory( category, subcategory ) );
		}
		
		/// <summary>
		/// Each entry of Cells is cast to TCellMessage, so the list must hold only that type; the
		/// result is a new array, empty when nothing matches.
		/// </summary>
		public TCellMessage[] GetCellsFilteredByCondition( Func<TCellMessage, bool> filterCondition ) {
			List<TCellMessage> cells = new List<TCellMessage>();
			
			for( int i = 0; i < Cells.Count; ++i ) {
				TCellMessage cellMessage = (TCellMessage) Cells[i];
				if( filterCondition( cellMessage ) ) {
					cells.Add( cellMessage );
				}
			}
			
			return cells.ToArray();
		}

		public Vector3 Position {
			get { return Data.GetPosition(); }
		}

        public List<IntRect> ValidBoundingRects {
            get {
                if (_cachedValidBoundingRects.IsEmpty()) {
                    // The first entry is always the board's own server rectangle converted to
                    // client coordinates, which is why BoundingRect can seed from index 0.
                    var rect = BoardMessageExtensions.ServerToClientIntRect(Data.ServerX,Data.ServerZ,Data.ServerWidth,Data.ServerHeight);
                    _cachedValidBoundingRects.Add(rect);

                    // Expansions are read from the SharedBoard model instance, not through this
                    // board's UserExpansions property. Only completed ones whose id exists in the
                    // shared expansion list add a rectangle.
                    var ueDictMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.UserExpansions;
                    if (ueDictMessage != null && ueDictMessage.data != null) {
                        foreach (var kvp in ueDictMessage.data) {
                            var key = kvp.Key;
                            var ue = kvp.Value;

                            if (!ue.IsComplete()) continue;

                            var eMessage = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(key);
                            if (eMessage == null) continue;

                            _cachedValidBoundingRects.Add(eMessage.BaseExpansion.GetIntBoundingRect());
                        }
                    }
                }
                return _cachedValidBoundingRects;
            }
        }

        public IntRect BoundingRect {
            get {
                // Computes the union once per cache lifetime. With no Data it returns an empty
                // IntRect without caching, so a later read retries.
                if (!_cachedBoundingRect.HasValue && Data != null && !ValidBoundingRects.IsEmpty()) {
                    int x1 = ValidBoundingRects[0].x;
                    int y1 = ValidBoundingRects[0].y;
                    int x2 = ValidBoundingRects[0].xMax;
                    int y2 = ValidBoundingRects[0].yMax;

                    // For example, spans x 0..10 and 8..13 give x1 0 and x2 13, hence width 13.
                    // The y axis works the same way, so the result covers every valid rectangle
                    // and any gap between them.
                    for(int i=1; i<ValidBoundingRects.Count; i++) {
                        x1 = Math.Min(x1, ValidBoundingRects[i].x);
                        y1 = Math.Min(y1, ValidBoundingRects[i].y);
                        x2 = Math.Max(x2, ValidBoundingRects[i].xMax);
                        y2 = Math.Max(y2, ValidBoundingRects[i].yMax);
                    }

                    int width = x2 - x1;
                    int height = y2 - y1;

                    _cachedBoundingRect = new IntRect(x1, y1, width, height);
                }

                return _cachedBoundingRect ?? new IntRect();
            }
        }

        public Vector2 Center {
            get { return BoundingRect.floatRect.center; }
        }

        /// <summary>
        /// Bounds are recomputed only after this runs; here it is called on Board context updates,
        /// not by AddUserExpansion.
        /// </summary>
        public void ClearBoundingRectCache() {
            _cachedBoundingRect = null;
            _cachedValidBoundingRects.Clear();
        }
		
		public GroundMessage Ground {
			get { return Data.ground; }
		}
		
		public WallFeatureMessage Walls {
			get { return Data.walls; }
		}
		
		public UserItemDictionaryMessage UserItems {
			get { 
                // Creates an empty dictionary message on first use, so callers never see null and
                // their additions are stored in Data.
                if (Data.userItems == null) {
                    Data.userItems = new UserItemDictionaryMessage();
                }
                return Data.userItems; 
			}
		}

		public UserExpansionDictionaryMessage UserExpansions {
			get {
				// Same lazy creation as UserItems, which UserExpansion and AddUserExpansion rely
				// on to reach data.
				if (Data.userExpansions == null) {
					Data.userExpansions = new UserExpansionDictionaryMessage ();
				}
				return Data.userExpansions;
			}
		}
		
		public List<int> UserPurchasedItems {
			get { return Data.userPurchasedItems; }
		}
		
		public string Description {
			get { return string.Format("Board v{0} (w:{1},h:{2})", Data.boardVersion, Data.ServerWidth, Data.ServerHeight); }
		}
			
		public bool IsAlreadyPurchasedItem(int itemID) {
			return UserPurchasedItems.Contains( itemID );
		}
		
		/// <summary>
		/// True only when the cell id is present on this board.
		/// </summary>
		public bool IsAlreadyPurchasedCell(ulong cellId) {
			TCellMessage cell = GetCellById(cellId);
			return ( cell != null );
		}

		/// <summary>
		/// Returns false for an id already in the list, keeping UserPurchasedItems free of
		/// duplicates.
		/// </summary>
		public bool AddPurchasedItem(int itemID) {
			if(IsAlreadyPurchasedItem(itemID)) {
				return false;
			}

			UserPurchasedItems.Add(itemID);

			return true;
		}
		
		public UserExpansionMessage UserExpansion(int expansionId) {
			UserExpansionMessage userExpansionMessage = null;
			UserExpansions.data.TryGetValue(expansionId, out userExpansionMessage);
			return userExpansionMessage;
		}
		
		public void AddUserExpansion(UserExpansionMessage expansion) {
			UserExpansions.data.Add (expansion.expansionId, expansion);
		}

		public bool SetCellPosition( ulong cellId, Vector3 position, Quaternion rotation ) {
			
			// Returns true only when a move change event was queued. Unity's == on Vector3 and
			// Quaternion allows tiny differences, so a near-identical transform counts as
			// unchanged and queues nothing.
			TCellMessage cell = GetCellById(cellId);
			if( cell == null ) {
				return false;
			}
			else if( position == cell.BaseCell.GetPosition() &&
			         rotation == cell.BaseCell.GetRotation() ) {
				// The cell should really be synced at this point.  There is no need
				// to notify the server with this event.
				return false;
			}
			
			cell.BaseCell.SetPosition(position);
			cell.BaseCell.SetRotation(rotation);

			// The event is built from the already updated BaseCell, so it carries the new position
			// and rotation.
			var changeEvent = MoveCellChangeEventMessageExtensions.MakeWithMessage(cell.BaseCell);			
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
			return true;
		}
		
		public virtual void AddCell(TCellMessage cellMessage) {
			Data.AddCell(cellMessage);
		}
		
		public virtual void RemoveCell(ulong cellId) {
			Data.RemoveCell(cellId);
		}

		public bool CanStoreCell(ulong cellId)
		{
			// The checks run in order: the cell exists, its item is loaded in CellBoardItemList,
			// the item is storable, and storage has room for at least one more of that item id.
			TCellMessage cell = GetCellById (cellId);
			if (cell == null)
				return false;

			var cbi = CellBoardItemList.Instance;

			// Cell model not loaded?
			if( !cbi.ContainsKey(cell.BaseCell.itemId) ) { 
				return false; 
			}

			// Item not storable?
			var itemMessage = cbi[cell.BaseCell.itemId];
			if (itemMessage.CellBoardItem.IsStorable() == false)
			{
				return false;
			}

			// No storage space?
			if (BoardStorageManager.Instance.GetAvailableSpaceForItem(cell.BaseCell.itemId) <= 0)
			{
				return false;
			}

			return true;
		}

		public bool StoreCell(ulong cellId)
		{
			if (CanStoreCell (cellId) == false)
				return false;

			TCellMessage cell = GetCellById (cellId);
			// The storage call adds one item. The store change event is queued only if that
			// succeeds, so a failed store queues no change event.
			if(!BoardStorageManager.Instance.StoreBoardItem (cell.BaseCell.itemId, 1, true, false)) {
				return false;
			}

			StoreCellChangeEventMessage changeEvent = new StoreCellChangeEventMessage(cell.BaseCell.cellId);
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
			return true;
		}
		
		public int BoardId {
			// Always 1 for every board instance.
			get { return 1; }
		}
	}
}
