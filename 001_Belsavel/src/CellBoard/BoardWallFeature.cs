/*
 * Builds and tracks the walls on the two edges of the board and the decorations hung on them.
 * ReloadData reads the shared board model, loads each wall item asynchronously into one of two
 * arrays (X-edge walls and Z-edge walls), and raises progress events as tiles finish. Lookups map
 * a board position and rotation to one of those array slots. Wall edit mode stores the chosen tile
 * id in WallEditMode.tileId, which WallTileSwitched later reads to unstore or buy the tile and
 * swap it into the slot of the old block. Event subscriptions are added on awake and removed on
 * destroy.
 */
namespace Belsavel.CellBoard
{
	using System;
	using UnityEngine;
	using Pathfinding.Serialization.JsonFx;
	using Belsavel.Core;
	using Belsavel.Core.Initialization;
	using Belsavel.Events;
	using Belsavel.Game;
	using Belsavel.Game.ChangeEvents;
	using Belsavel.Items;
	using Belsavel.GameModes;
	using Belsavel.Core.ChangeEvents;

public class BoardWallFeature : BoardFeature, IWallDataSource, IWallDecoDataSource, IWallListener, IProgressNotifier, IEventListener
	{
	private const string kFeatureName = "BoardWallFeature";
	private const int X_INDEX = 0;
	private const int Z_INDEX = 1;
	public WallDecoGrid wallDecoGrid;
	public GameObject wallDecoPrefab;

	private GameObject _view;

	/// <summary>
	/// Slot 0 holds walls running along X, indexed by x; slot 1 holds walls running along Z,
	/// indexed by z. Both are reallocated on every reload.
	/// </summary>
	private WallBlock[][] _walls = new WallBlock[2][];

	/// <summary>
	/// Set to bounding width plus height, not to the number of wall messages; for a 10 by 8 rect
	/// this is 18.
	/// </summary>
	private int _numWallTilesToLoad;
	private int _numLoadedWallTiles;

	/// <summary>
	/// Empty handlers let the events be raised without subscribers.
	/// </summary>
	public event Action<IProgressNotifier> ProgressUpdatedEvent = a => { };
	public event Action<IProgressNotifier> ProgressCompleteEvent = a => { };

	public static event Action<IEditableGridItem> OnWallDecoAddedToBoard = a => { };
	public static event Action<IEditableGridItem> OnWallDecoRemovedFromBoard = a => { };

	private float WallTileLoadProgress
		{
		get
			{
			// An empty board reports complete (1) instead of dividing by zero; with 9 of 18 tiles
			// loaded it gives 0.5.
			return (_numWallTilesToLoad == 0) ? 1 : (float)_numLoadedWallTiles / _numWallTilesToLoad;
			}
		}

	public float Progress
		{
		get { return WallTileLoadProgress; }
		}
	
	public SharedBoard Model
		{
		get { return GameContextModel<BoardMessage, SharedBoard>.Instance; }
		}
	
	protected override void HandleAwake()
		{
		if (wallDecoGrid == null)
			{
			wallDecoGrid = GameObjectExtensions.GetOrAddComponent<WallDecoGrid>(this);
			}
		// Paired with DetachFromEvents in HandleOnDestroy, so the static and EventManager hooks do
		// not outlive this component.
		AttachToEvents();
		}
	
	private void SetupGrid()
		{
		wallDecoGrid.SetupWithBoundingRect(Model.BoundingRect);
		}
	
	protected override void HandleOnDestroy()
		{
		DetachFromEvents();
		}

	private void HandleOnExpansionAdded(int expansionId)
		{
		// Rebuilds the grid and both wall arrays from the current bounding rect.
		ReloadData();
		}

	public void AttachToEvents()
		{
		BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
		EventManager.AttachListenerToEvent(InstantiateWallDecoItemEvent.GetSharedEvent(), this);
		EventManager.AttachListenerToEvent(EnterWallEditModeEvent.GetSharedEvent(), this);
		}

	public void OnEventReceived(IEvent evt)
		{
		// Dispatches on event identifier, then casts to the matching event type to read its
		// payload.
		if (evt.GetEventIdentifier () == InstantiateWallDecoItemEvent.GetSharedEvent ().GetEventIdentifier ())
			{
			var iEvent = evt as InstantiateWallDecoItemEvent;
			
			InstantiateWallDecoItem(transform, iEvent.ItemId, iEvent.CreationCallback);
			}
		else if (evt.GetEventIdentifier () == EnterWallEditModeEvent.GetSharedEvent ().GetEventIdentifier ())
			{
			var iEvent = evt as EnterWallEditModeEvent;

			EnterWallEditMode(iEvent.ItemId);
			}
		}
	
	public void DetachFromEvents()
		{
		BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
		EventManager.DetachListenerForEvent(InstantiateWallDecoItemEvent.GetSharedEvent(), this);
		EventManager.DetachListenerForEvent(EnterWallEditModeEvent.GetSharedEvent(), this);
		}

	private void InstantiateWallDecoItem(Transform parent, int itemId, Action<WallDecoBlock> creationCallback)
		{
		// The prefab is a wrapper; the actual item model is loaded into it asynchronously and the
		// WallDecoBlock is attached to the wrapper, not the model.
		GameObject wrapperObject = Instantiate(wallDecoPrefab) as GameObject;
		wrapperObject.transform.parent = parent;

		ItemInstantiator itemInstantiator = wrapperObject.AddComponent<ItemInstantiator>();
		itemInstantiator.InstantiateItem(itemId, decorObject =>
			{
				var newBlock = wrapperObject.GetOrAddComponent<WallDecoBlock>();
				var wallDecoMessage = new WallDecorationMessage();
				wallDecoMessage.itemId = itemId;

				newBlock.InitWithData(itemId, wallDecoMessage, this);

				var boxCollider = decorObject.GetComponent<BoxCollider>();
				if (boxCollider != null)
					{
					// The model's own BoxCollider is turned off when present.
					boxCollider.enabled = false;
					}

				creationCallback(newBlock);
			});
		}
	
	public void EnterWallEditMode(int itemId)
		{
		// Static value consumed later by WallTileSwitched as the tile to place.
		WallEditMode.tileId = itemId;

		// get all game mode listeners on this game object
		var listeners = gameObject.GetComponents<IGameModeListener<WallEditMode>>();
		GameModeManager.Instance.EnableGameMode<WallEditMode>(listeners);
		}
	
	protected override void ReloadData()
		{
		if (_view != null)
			{
			Destroy(_view);
			// Pending loads from the previous view are stopped so their callbacks do not fill the
			// new arrays.
			StopAllCoroutines();
			}
		
		SetupGrid();

		_view = transform.AddChild("Walls");
		_view.transform.parent = transform;
		_view.transform.localPosition = Vector3.zero;

		ItemInstantiator itemInstantiator = _view.AddComponent<ItemInstantiator>();
		var wallXLength = Mathf.RoundToInt(Model.BoundingRect.width);
		var wallZLength = Mathf.RoundToInt(Model.BoundingRect.height);
		
		_walls[X_INDEX] = new WallBlock[wallXLength];
		_walls[Z_INDEX] = new WallBlock[wallZLength];

		_numWallTilesToLoad = wallXLength + wallZLength;
		_numLoadedWallTiles = 0;

		foreach (var wallMessage in Model.Walls.walls)
			{
			// Walls beyond the rounded bounding rect are skipped and never counted as loaded.
			if(wallMessage.RoundedClientX >= wallXLength || wallMessage.RoundedClientZ >= wallZLength)
				{
				continue;
				}

			var position = wallMessage.Position;
			var rotation = Quaternion.Euler(0, wallMessage.rotation, 0);
			var decoration = wallMessage.decoration;

			var wallMessageItemId = wallMessage.itemId;
			itemInstantiator.InstantiateItem(wallMessage.itemId, wallObject =>
				{
					var block = wallObject.GetComponent<WallBlock>();

					// A loaded object without a WallBlock is discarded but still counted, so
					// progress can still reach its total.
					if (block == null)
						{
						Destroy(wallObject);
						WallTileFinishedLoading();
						return;
						}

					var index = GetIndexForRotation(rotation.eulerAngles.y);
					// A wall at x <= 0 lies on the Z edge and is indexed by z; otherwise it is
					// indexed by x.
					var arrayIndex = Mathf.RoundToInt(wallMessage.ClientX <= 0 ? wallMessage.ClientZ : wallMessage.ClientX);

					block.InitWithData(wallMessage, position, rotation, wallMessageItemId, this, this, this);
					_walls[index][arrayIndex] = block;

					// A decorated tile counts as finished only once its decoration is created and
					// placed on the deco grid.
					if (decoration != null)
						{
						InstantiateWallDecoItem(_view.transform, decoration.itemId, decoBlock =>
							{
								block.AddDecoration(decoBlock);
								wallDecoGrid.ObjectPlacedOnGrid(decoBlock);
								WallTileFinishedLoading();
							});
						}
					else
						{
						WallTileFinishedLoading();
						}
				});
			}
		}
	
	private void WallTileFinishedLoading()
		{
		_numLoadedWallTiles++;
		ProgressUpdatedEvent(this);
		if (_numLoadedWallTiles == _numWallTilesToLoad)
			{
			ProgressCompleteEvent(this);
			}
		}

	private int GetIndexForRotation(float rotation)
		{
		// Rotation 0 selects the X array; any other rounded angle, such as 90, selects Z.
		return (Mathf.RoundToInt(rotation) == 0) ? X_INDEX : Z_INDEX;
		}


	#region IWallDataSource
	public WallBlock GetWallWithCoordinates(Vector3 pos, Quaternion rotation)
		{
		return GetWallWithCoordinates(pos.x, pos.z, rotation);
		}

	public WallBlock GetWallWithCoordinates(IntVector2 gridPosition, Quaternion rotation)
		{
		return GetWallWithCoordinates(gridPosition.x, gridPosition.y, rotation);
		}
	
	public WallBlock GetWallWithCoordinates(float x, float z, Quaternion rotation)
		{
		var wallIndexes = GetWallIndexesWithCoordinates(x, z, rotation);
		return (!wallIndexes.HasValue) ? null : _walls[wallIndexes.Value.x][wallIndexes.Value.y];
		}

	/// <summary>
	/// Picks the array from whichever coordinate is larger, using rotation only on a tie. A point
	/// with both x and z positive is off the edges and returns null. For (3, -0.2) the X array is
	/// chosen, z clamps to 0, and the result is (0, 3); at (0, 0) rotation picks the array and the
	/// index is 0.
	/// </summary>
	private IntVector2? GetWallIndexesWithCoordinates(float x, float z, Quaternion rotation)
		{
		int wallArrayIndex;

		if (x > z) { wallArrayIndex = X_INDEX; }
		else if (z > x) { wallArrayIndex = Z_INDEX; }
		else { wallArrayIndex = GetIndexForRotation(rotation.eulerAngles.y); }

		if (x > 0 && z > 0) { return null; }

		x = Mathf.Clamp(x, 0, _walls[X_INDEX].Length - 1);
		z = Mathf.Clamp(z, 0, _walls[Z_INDEX].Length - 1);

		var arrayIndex = Mathf.RoundToInt(x <= 0 ? z : x);

		return IntVector2.Of(wallArrayIndex, arrayIndex);
		}

	public WallBlock GetProjectedWallWithCoordinates(Vector3 pos, Quaternion rotation)
		{
		return GetProjectedWallWithCoordinates(pos.x, pos.z, rotation);
		}
	
	/// <summary>
	/// Unlike the lookup above, never returns null: any point is projected onto an edge. For (4,
	/// 7), z is larger so the Z array is used and the index is 7, clamped to that array's length.
	/// </summary>
	public WallBlock GetProjectedWallWithCoordinates(float x, float z, Quaternion rotation)
		{
		int wallArrayIndex;

		if (x > z) { wallArrayIndex = X_INDEX; }
		else if (z > x) { wallArrayIndex = Z_INDEX; }
		else { wallArrayIndex = GetIndexForRotation(rotation.eulerAngles.y); }

		var arrayIndex = Mathf.RoundToInt(x < z ? z : x);

		arrayIndex = Mathf.Clamp(arrayIndex, 0, _walls[wallArrayIndex].Length - 1);

		return _walls[wallArrayIndex][arrayIndex];
		}

	public bool IsWallDecoPlacementValid(IGridObject gridObject)
		{
		return wallDecoGrid.IsObjectPlacementValid(gridObject);
		}
	#endregion IWallDataSource


	#region IWallListener
	public void WallTileSwitched(WallBlock oldBlock, WallBlock newBlock)
		{
		// Reads the tile chosen on entering wall edit mode, not the id of newBlock.
		int itemId = WallEditMode.tileId;
		bool shouldPurchase = false;

		var item = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance.LoadById(itemId);

		// If the object is in storage, unstore it
		if (BoardStorageManager.Instance.HasItem(itemId))
			{
			BoardStorageManager.Instance.UnstoreItem(itemId);
			}
		// If the object is not in storage and cannot be purchased, cancel the move
	    else
			{
			// Returns before any change is recorded, so nothing is swapped when the tile is
			// neither stored nor purchasable.
			if (!item.CanPurchase())
				return;

		    shouldPurchase = true;
			}

		// place the item
		var placeTileChangeEvent = new PlaceWallTileChangeEventMessage(itemId, newBlock.transform.localPosition, newBlock.Orientation);
		ChangeEventController.Instance.AddChangeEvent(placeTileChangeEvent);
		EventManager.BroadcastEvent(new PlaceItemEvent(itemId));

		// if we should purchase the item, do so
		if (shouldPurchase)
			{
			item.Purchase();

			EventManager.BroadcastEvent(new GainItemEvent(itemId, 1));
			}

		// The slot is found from the old block's transform and the decoration moved before
		// StoreWallBlock destroys the old block.
		var wallIndexes = GetWallIndexesWithCoordinates(oldBlock.transform.position.x, oldBlock.transform.position.z, oldBlock.transform.rotation);
		_walls[wallIndexes.Value.x][wallIndexes.Value.y] = newBlock;

		if (oldBlock.decorBlock != null)
			{
			newBlock.AddDecoration(oldBlock.decorBlock);
			}

		// remove the tile
		StoreWallBlock(oldBlock);
		}
	
	private void StoreWallBlock(WallBlock block)
		{
		BoardStorageManager.Instance.StoreBoardItem(block.TileId);
		// The old tile's id goes back into storage before its object is destroyed.
		block.DestroyBlock();
		}
	#endregion IWallListener

	#region IWallDecoDataSource
	public void WallDecoAdded(IEditableGridItem deco)
		{
		// Keeps the deco grid's occupancy in step before outside listeners are told.
		wallDecoGrid.ObjectPlacedOnGrid(deco);
		OnWallDecoAddedToBoard(deco);
		}
	public void WallDecoRemoved(IEditableGridItem deco)
		{
		wallDecoGrid.ObjectRemovedFromGrid(deco);
		OnWallDecoRemovedFromBoard(deco);
		}

	#endregion IWallDecoDataSource

	/// <summary>
	/// Allows a switch only for a known item that differs from the placed tile and is either in
	/// storage or purchasable.
	/// </summary>
	public bool CanSwitchWallTile(int tileId, int originalTileId)
		{
		var item = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance.LoadById(tileId);

		if (item == null)
			{
			return false;
			}

		// If the tile is the one already placed
		if (tileId == originalTileId)
			{
			return false;
			}

		// If the object is not in storage
		if (!BoardStorageManager.Instance.HasItem(tileId))
			{
			// and the item cannot be purchased
			if (!item.CanPurchase())
				{
				return false;
				}
			}

		return true;
		}

	public ItemInstantiator GetItemInstantiator()
		{
		// Returns this object's instantiator, adding one on first use; it is separate from the
		// per-view ones made in ReloadData.
		return gameObject.GetOrAddComponent<ItemInstantiator>();
		}
	}
}
