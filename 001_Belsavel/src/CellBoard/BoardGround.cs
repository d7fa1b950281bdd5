/*
 * Builds the ground under a "Ground" child from the board's ground blocks and reports loading
 * progress as loaded tiles divided by total tiles. Each tile is created through an
 * ItemInstantiator callback, and each callback adds one to the loaded count. Blocks of unfinished
 * expansions are counted as loaded all at once. When an expansion is finished, its blocks are
 * built again and their tiles taken off the count first, so the tiles are not counted twice. As
 * the tile listener, it also handles switching a tile by unstoring or buying the new item, logging
 * a change event and writing the new tile id into the block data.
 */
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;
using Belsavel.Items;
using Belsavel.GameModes;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Belsavel.CellBoard
{
	public class BoardGround : BoardFeature,
									   IGroundDataSource,
									   IGroundListener,
		                               IProgressNotifier
	{
		GameObject _view;
		public event Action<IProgressNotifier> ProgressUpdatedEvent = (IProgressNotifier aa) => { };
		public event Action<IProgressNotifier> ProgressCompleteEvent = (IProgressNotifier aa) => { };

		public SharedBoard Model { get { return GameContextModel<BoardMessage, SharedBoard>.Instance; } }
		private int _numTilesToLoad;
		private int _numLoadedTiles;
		private Dictionary<int, GameObject> _expansionBlocks = new Dictionary<int, GameObject>();

		public float Progress { get { return TileLoadProgress; } }
		/// <summary>
		/// With no tiles, progress is complete. For example, 30 loaded out of 120 gives 0.25.
		/// </summary>
		private float TileLoadProgress { get {
				if (_numTilesToLoad == 0)
					return 1.0f;
				return (float)_numLoadedTiles / (float)_numTilesToLoad;
			}
		}

		protected override void HandleAwake ()
		{
			base.HandleAwake ();
			BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
		}
		protected override void HandleOnDestroy ()
		{
			base.HandleOnDestroy ();
			BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
		}
		void HandleOnExpansionAdded (int expansionId)
		{
			foreach (GroundBlockMessage block in Model.Ground.groundBlocks) {
				if (block.expansionId == expansionId) {
					// InstantiateGroundBlock adds these tiles back, either all at once or one per
					// callback. A 4 by 5 block removes 20 here and regains 20 there.
					_numLoadedTiles -= block.GetNumTilesX() * block.GetNumTilesZ();
					InstantiateGroundBlock (block);
				}
			}
		}
		protected override void ReloadData ()
		{
			if (_view != null) {
				Destroy(_view);
				StopAllCoroutines();
			}

			_view = transform.AddChild("Ground");
			_view.transform.parent = transform;
			_view.transform.localPosition = new Vector3 (0, 0.01f, 0);
			_numTilesToLoad = 0;
			_numLoadedTiles = 0;

			// The total is summed over all blocks before any block is built, so each progress
			// callback has its final denominator.
			foreach (GroundBlockMessage block in Model.Ground.groundBlocks) {
				_numTilesToLoad += block.GetNumTilesX() * block.GetNumTilesZ();
			}

			foreach (GroundBlockMessage block in Model.Ground.groundBlocks) {
				InstantiateGroundBlock(block);
			}
		}

		private bool CanInstantiateGroundBlock (GroundBlockMessage groundBlock)
		{
			if (!groundBlock.IsExpansion())
				return true;
			
			UserExpansionMessage expansion = Model.UserExpansion(groundBlock.expansionId);
			return expansion.IsComplete();
		}

		private void InstantiateGroundBlock (GroundBlockMessage groundBlock)
		{
			if (!CanInstantiateGroundBlock(groundBlock))
			{
				// A skipped block still counts as loaded, so the loaded count can reach the total
				// and trigger completion.
				_numLoadedTiles += groundBlock.GetNumTilesX() * groundBlock.GetNumTilesZ();
				return;
			}
			// Already exist, remove it
			if (_expansionBlocks.ContainsKey(groundBlock.expansionId)) {
				GameObject exists = _expansionBlocks[groundBlock.expansionId];
				if (exists != null)
					Destroy(exists);
				_expansionBlocks.Remove(groundBlock.expansionId);
			}

			GameObject go = new GameObject(String.Format("GroundBlock w:{0} h:{1} exp:{2}", groundBlock.width, groundBlock.height, groundBlock.expansionId));
			go.transform.parent = _view.transform;
			go.transform.localPosition = groundBlock.GetPosition();

			ItemInstantiator instantiator = go.AddComponent<ItemInstantiator>();

			_expansionBlocks[groundBlock.expansionId] = go;
			for(int i = 0; i < groundBlock.GetNumTilesX(); i++) {
				for (int j=0; j < groundBlock.GetNumTilesZ(); j++) {
					int tileId = groundBlock.GetTileId(i, j);

					// The first index runs along local z and the second along local x. For a block
					// at (10, 0, 4) with i = 2 and j = 3, the local position is (3, 0, 2), gridX
					// is 2 + 4 = 6 and gridZ is 3 + 10 = 13.
					Vector3 position = new Vector3(j, 0, i);

					int gridX = i + Mathf.RoundToInt(groundBlock.GetPosition().z);
					int gridZ = j + Mathf.RoundToInt(groundBlock.GetPosition().x);

					// position, gridX, gridZ and tileId are declared inside the loop, so each
					// callback captures its own tile's values.
					instantiator.InstantiateItem(tileId, newObject => {
						newObject.transform.localPosition = position;

						GroundBlock groundBlockComponent = newObject.GetComponent<GroundBlock>();
						// Objects without a GroundBlock are destroyed but still counted as loaded.
						if (groundBlockComponent == null) {
							Destroy(newObject);
						} else {
							groundBlockComponent.name = string.Format ("Ground w:{0} h:{1} exp:{2}", gridX, gridZ, groundBlock.expansionId);
							groundBlockComponent.GridX = gridX;
							groundBlockComponent.GridZ = gridZ;
							groundBlockComponent.InitWithListenerAndExpansionId(tileId, this, this, groundBlock.expansionId);
						}
						
						_numLoadedTiles++;
						ProgressUpdatedEvent(this);
						// Completion fires on the callback where the counts become equal.
						if (_numLoadedTiles == _numTilesToLoad)
							ProgressCompleteEvent(this);
					});
				}
			}
		}

		/// <summary>
		/// The new tile is whatever GroundEditMode.tileId holds. A stored copy is used before
		/// buying one. If the item is neither stored nor purchasable, nothing is recorded.
		/// </summary>
		public void GroundTileSwitched(GroundBlock block)
		{
			int switchToTileId = GroundEditMode.tileId;

			PlaceGroundTileChangeEventMessage message = new PlaceGroundTileChangeEventMessage(switchToTileId,
			                                                                                block.GridX,
			                                                                                block.GridZ);
			Belsavel.Items.ICellBoardItemMessage item = Belsavel.Core.GameContextModel<Belsavel.Items.ItemDictionaryMessage, Belsavel.Items.CellBoardItemList>.Instance.LoadById(switchToTileId);
			if (BoardStorageManager.Instance.HasItem(switchToTileId)) {
				// If its stored already, we just unstore it
				BoardStorageManager.Instance.UnstoreItem(switchToTileId);
			} else {
				if (!item.CanPurchase()) {
					return;
				}
				
				item.Purchase();
				EventManager.BroadcastEvent(new GainItemEvent(switchToTileId, 1));
			}

			ChangeEventController.Instance.AddChangeEvent(message);
			// Only the first block message with a matching expansion id is updated.
			foreach (GroundBlockMessage blockMessage in Model.Ground.groundBlocks) {
				if (blockMessage.expansionId == block.ExpansionId) {
					blockMessage.SetTileId(block.Z, block.X, switchToTileId);
					break;
				}
			}
			EventManager.BroadcastEvent(new PlaceItemEvent(switchToTileId));
		}

		public void StoredGroundBlock (GroundBlock block)
		{
			BoardStorageManager.Instance.StoreBoardItem (block.TileID);
			block.DestroyBlock ();
		}

		/// <summary>
		/// Refuses an unknown item, a tile equal to the current one, or an item that is neither in
		/// storage nor purchasable.
		/// </summary>
		public bool CanSwitchGroundTile(int tileId, int originalTileId)
		{
			Belsavel.Items.ICellBoardItemMessage item = Belsavel.Core.GameContextModel<Belsavel.Items.ItemDictionaryMessage, Belsavel.Items.CellBoardItemList>.Instance.LoadById(tileId);
			
			if (item == null) {
				return false;
			}
			
			if (tileId == originalTileId) {
				return false;
			}
			if (!BoardStorageManager.Instance.HasItem(tileId) && !item.CanPurchase()) {
				return false;
			}
			return true;
		}

		public ItemInstantiator GetItemInstantiator()
		{
			return gameObject.GetOrAddComponent<ItemInstantiator> ();
		}
	}
}
