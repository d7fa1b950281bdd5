/*
 * Loads and swaps the visual prefab for a board cell. SetupWithCell looks up the item definition,
 * picks a render layer and prefab name from the cell, and asks an ItemInstantiator for the prefab.
 * When the instantiation callback runs, the old visual is replaced, offset and layered, and then
 * listeners are told in two steps: CellItemLoaded right away and CellItemFullyLoaded after the
 * next fixed update. IsLoadingItem stays true from the request until that callback runs. When the
 * item id is unknown, the component disables itself and raises CellItemLoadFailed.
 */
using System;
using Belsavel.Core;
using Belsavel.Items;
using UnityEngine;
using System.Collections;
using Belsavel.Core.Protobuf;
using Object = UnityEngine.Object;

namespace Belsavel.CellBoard
{
	public class CellItem : MonoBehaviour
	{
		public delegate void CellItemLoadedDelegate();

		[Tooltip( "Multiplier which changes the bound for camera frustum culling" )]
		[Range( 1, 100 )]
		public float cullingBoundMultiplier = 2.0f;

		[Tooltip( "Height of the cell's box collider." )]
		public float colliderHeight = 2.0f;

		[Tooltip( "Bound height used for custom frustum culling" )]
		[Range( 0.5f, 10.0f )]
		public float cameraCullingHeight;


		public event CellItemLoadedDelegate CellItemLoaded = () => { };
		public event Action<GameObject> CellItemFullyLoaded = a => { };
		public event CellItemLoadedDelegate CellItemLoadFailed = () => { };


		protected Cell _parentCell;
		private int _cellLayer;
		protected CellMaterialState _cellMaterialState;

		[SerializeField]
		public ICellBoardItemMessage ItemInfo { get; private set; }

		[SerializeField]
		private ItemInstantiator _itemInstantiator;

		private GameObject _loadedItem;
		private bool _itemVisible;
		private string _requestedItemNameToLoad;
		private string _itemPrefabName;


		public GameObject LoadedItem
		{
			get { return _loadedItem; }
		}

		public bool IsLoadingItem
		{
			// Non-null only between a load request and its completion callback.
			get { return _requestedItemNameToLoad != null; }
		}

		protected Vector3 ArtOffset
		{
			get
			{
				if ( _parentCell )
				{
					// Only the vertical art offset from the cell definition is used; without a
					// parent cell, no offset is applied.
					return new Vector3( 0.0f, _parentCell.CellInfo.BaseCell.artOffsetY, 0.0f );
				}

				return Vector3.zero;
			}
		}

		public void ReloadItem()
		{
			LoadItemIfNecessary();
		}

		private void LoadItemIfNecessary()
		{
			// A new load starts when no request is pending or a different prefab was requested;
			// the else branch runs when a load for this same prefab is already pending.
			if ( string.IsNullOrEmpty( _requestedItemNameToLoad ) || !_requestedItemNameToLoad.Equals( _itemPrefabName ) )
			{
				//this means we got a different item to load, stop the current loading and 
				//wait to load the new item
				_itemInstantiator.StopLoading();
				_requestedItemNameToLoad = _itemPrefabName;
				_itemInstantiator.InstantiateItem( _itemPrefabName,
					newItem =>
					{
						// Cleared first, so IsLoadingItem is already false when the loaded events
						// fire.
						_requestedItemNameToLoad = null;
						if ( _loadedItem != null )
						{
							// Deactivated before Destroy because Unity destroys objects at the end
							// of the frame, which hides the old visual at once.
							_loadedItem.SetActive( false );
							Object.Destroy( _loadedItem );
						}

						_loadedItem = newItem;

						//Below lines cannot be moved as we need to wait till newItem is instantiated
						_loadedItem.transform.position = _loadedItem.transform.position + ArtOffset;
						newItem.SetLayerRecursively( _cellLayer );
						ItemDidLoad();
					} );
			}
			else if ( _loadedItem != null )
			{
				//Nothing to load, so let us just destroy the item which was previously loaded
				_loadedItem.SetActive( false );
				Object.Destroy( _loadedItem );
				_loadedItem = null;
			}
		}

		protected virtual void ItemDidLoad()
		{
			OnCellItemLoaded();
			CellItemLoaded();

			// The full-load notification is delayed until after the next physics step.
			StartCoroutine( NotifyItemFullyLoaded() );
		}

		protected virtual void OnCellItemLoaded()
		{
			if ( _cellMaterialState != null )
			{
				_cellMaterialState.ClearCurrentMaterialState();
			}
		}

		private IEnumerator NotifyItemFullyLoaded()
		{
			yield return new WaitForFixedUpdate();
			CellItemFullyLoaded( _loadedItem );
		}

		public virtual void SetupWithCell( Cell cell )
		{
			var cellBoardItemList = GameContextModel<ItemDictionaryMessage, CellBoardItemList>.Instance;

			var itemId = cell.ItemId;

			// On an unknown id, ItemInfo and the prefab name stay as they were and nothing is
			// loaded.
			if ( !cellBoardItemList.ContainsKey( itemId ) )
			{
				enabled = false;
				CellItemLoadFailed();
				return;
			}

			ItemInfo = cellBoardItemList[ itemId ];

			_cellLayer = LayerMask.NameToLayer( cell.CellItemLayer() );

			name = cell.gameObject.name;

			if ( _itemInstantiator == null )
			{
				_itemInstantiator = gameObject.GetOrAddComponent<ItemInstantiator>();
			}

			_itemPrefabName = cell.CellItemPrefabName( itemId );
			// The parent cell and material state are stored before ReloadItem so the load callback
			// can use them for ArtOffset and for clearing material states.
			_parentCell = cell;
			_cellMaterialState = cell.gameObject.GetComponent<CellMaterialState>();
			ReloadItem();
		}

		public int ItemId
		{
			// With no definition yet, the fallback values are 0, an empty name and a one-by-one
			// size.
			get { return ItemInfo == null ? 0 : ItemInfo.BaseItem.itemId; }
		}

		public string Name
		{
			get { return ItemInfo == null ? string.Empty : ItemInfo.BaseItem.name; }
		}

		public IntVector2 Size
		{
			get { return ItemInfo == null ? IntVector2.One : ItemInfo.CellBoardItem.GetSize(); }
		}

		public int Category
		{
			get { return ItemInfo == null ? 0 : ItemInfo.CellBoardItem.category; }
		}

		public int SubCategory
		{
			get { return ItemInfo == null ? 0 : ItemInfo.CellBoardItem.subCategory; }
		}

		public int StorageType
		{
			get
			{
				return ItemInfo == null
					? 0
					: GameContextModel<StringToIntDictionaryMessage, BoardStorageTypeMap>.Instance.StorageTypeForItem(
						ItemInfo );
			}
		}

		public int Maturity
		{
			get { return ItemInfo == null ? 0 : ItemInfo.CellBoardItem.maturity; }
		}

		public long RemainingTime
		{
			// Goes negative once the release end time has passed.
			get { return ItemInfo.CellBoardItem.releaseEndTime - TimeUtils.Now; }
		}

		public bool IsLimitedTimeItem
		{
			// An item counts as limited only when both its release start and end times are set to
			// non-zero values.
			get { return ItemInfo.CellBoardItem.releaseStartTime != 0 && ItemInfo.CellBoardItem.releaseEndTime != 0; }
		}
	}
}
