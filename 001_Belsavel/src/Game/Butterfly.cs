using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Utils;
using Belsavel.Game.UI;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
	/// <summary>
	/// A butterfly on the board. It sits on a tile (as the tile's butterfly secondary property) and flies to
	/// another tile each turn. One set on the board by a slot property keeps the colour of its first tile and
	/// only lands on tiles of that colour; one carried by a baby (a butterfly recipe) waits on the baby until
	/// the baby leaves. When its tile is removed the butterfly flies to the moves counter and gives back moves.
	/// </summary>
	public class Butterfly
	{
		public const float flightDuration = 0.5f;

		public bool moving;
		public bool canMove;
		public bool removed;

		private Tile _tile;
		private GameObject _gameObject;

		public Tile.Color TileColor { get; private set; }

		public bool FlyingFromRecipe { get; private set; }

		public int slotY
		{
			get { return _tile != null ? _tile.SlotY : -1; }
		}

		public Butterfly(TileSlot slot)
		{
			canMove = true;
			TileColor = slot.TileObject.TileColor;
			CreateGameObject(slot.transform.position);
			AttachToTile(slot.TileObject);
		}

		public Butterfly(BabyView babyView)
		{
			FlyingFromRecipe = true;
			TileColor = Tile.Color.None;
			CreateGameObject(babyView.transform.position);
		}

		public Tile CurrentTile()
		{
			return _tile;
		}

		// The baby carrying this butterfly leaves: from now on it can fly to the board.
		public void FreeButterfly()
		{
			canMove = true;
		}

		public void FlyToSlot(TileSlot slot)
		{
			DetachFromTile();
			AttachToTile(slot.TileObject);
			moving = true;
			Fly(slot.transform.position, () =>
			{
				moving = false;
				FlyingFromRecipe = false;
			});
		}

		// The tile carrying the butterfly was removed by a match: fly to the moves counter and add moves.
		public void TileRemoved()
		{
			_tile = null;
			removed = true;
			moving = false;

			AppGameController gameController = AppGameController.Instance;
			gameController.AddToButterfliesFlyingToMoveCount();
			Fly(PuzzleView.movesTextWorldPosition, () =>
			{
				gameController.AddMovesToGame(GameContextModel<AppConstantsMessage, AppConstants>.Instance.ButterflyMoveRestoreCount);
				gameController.RemoveFromButterfliesFlyingToMoveCount();
				gameController.RemoveButterfly(this);
			});
		}

		public void OnDestroy()
		{
			DetachFromTile();
			removed = true;
			moving = false;
			if (_gameObject != null)
			{
				GameObjectUtil.DestroyOrAddToObjectPool(_gameObject);
				_gameObject = null;
			}
		}

		private void CreateGameObject(Vector3 position)
		{
			_gameObject = GameObjectUtil.GetGameObjectWithName("Butterfly");
			_gameObject.transform.position = position;
			PrefabLoader.InstantiateOnObject(_gameObject, "butterfly");
		}

		private void AttachToTile(Tile tile)
		{
			_tile = tile;
			if (tile == null)
			{
				return;
			}
			TileSecondaryPropertyButterfly property = new TileSecondaryPropertyButterfly();
			property.butterflyObject = this;
			tile.secondaryProperties[TileSecondaryPropertyType.Butterfly] = property;
		}

		private void DetachFromTile()
		{
			if (_tile != null)
			{
				_tile.secondaryProperties.Remove(TileSecondaryPropertyType.Butterfly);
				_tile = null;
			}
		}

		private void Fly(Vector3 target, System.Action arrived)
		{
			if (_gameObject == null)
			{
				arrived();
				return;
			}
			AnimationBezierCurve animation = _gameObject.GetOrAddComponent<AnimationBezierCurve>();
			animation.StartAnimation(target, flightDuration, 0f, arrived);
		}
	}
}
