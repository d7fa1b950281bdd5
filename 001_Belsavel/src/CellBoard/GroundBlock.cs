using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// One ground tile of the board. X and Z are its place inside its ground block (its local
	/// position), GridX and GridZ its place on the board. Tapped while the ground edit mode is
	/// pushed, it switches to the mode's tile when its data source allows: the new tile takes its
	/// place, the listener records the switch and this tile goes to storage.
	/// </summary>
	[RequireComponent(typeof(Collider))]
	public class GroundBlock : MonoBehaviour
	{
		public const string kLayerName = "Ground";

		private IGroundDataSource _dataSource;
		private IGroundListener _listener;

		public int TileID { get; private set; }
		public int ExpansionId { get; private set; }
		public int GridX { get; set; }
		public int GridZ { get; set; }

		public int X
		{
			get { return Mathf.RoundToInt(transform.localPosition.x); }
		}

		public int Z
		{
			get { return Mathf.RoundToInt(transform.localPosition.z); }
		}

		private void Awake()
		{
			gameObject.GetOrAddComponent<TappableObject>().listener = gameObject;
		}

		public void InitWithListenerAndExpansionId(int tileId, IGroundDataSource dataSource, IGroundListener listener, int expansionId)
		{
			TileID = tileId;
			_dataSource = dataSource;
			_listener = listener;
			ExpansionId = expansionId;
			gameObject.layer = LayerMask.NameToLayer(kLayerName);
		}

		public bool GroundEditModeOnObjectTapEnded(TappableObject tapObject)
		{
			int selectedTileId = GroundEditMode.tileId;
			if (_dataSource == null || !_dataSource.CanSwitchGroundTile(selectedTileId, TileID))
			{
				return false;
			}

			SwitchGroundTile(selectedTileId, _dataSource.GetItemInstantiator());
			return true;
		}

		public void SwitchGroundTile(int tileId, ItemInstantiator instantiator)
		{
			instantiator.InstantiateItem(tileId, newObject =>
			{
				GroundBlock newBlock = newObject == null ? null : newObject.GetComponent<GroundBlock>();
				if (newBlock == null)
				{
					Destroy(newObject);
					return;
				}

				newObject.transform.SetParent(transform.parent, false);
				newObject.transform.localPosition = transform.localPosition;
				newObject.name = name;
				newBlock.GridX = GridX;
				newBlock.GridZ = GridZ;
				newBlock.InitWithListenerAndExpansionId(tileId, _dataSource, _listener, ExpansionId);

				_listener.GroundTileSwitched(newBlock);
				_listener.StoredGroundBlock(this);
			});
		}

		public void DestroyBlock()
		{
			Destroy(gameObject);
		}
	}
}
