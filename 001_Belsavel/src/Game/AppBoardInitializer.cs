/*
 * Builds a puzzle board from level data in two calls that share the list of slots to fill, so
 * SetupBoard must run before FillBoard. SetupBoard configures each listed slot and places the
 * tiles the level states explicitly. It queues the slots that need random tiles, sets up the
 * placed tiles' objects, then adds belts, chains, locks, queues and drop targets. FillBoard asks
 * the board's tile picker to fill the queued slots and sets up the tiles it created.
 */
using System;
using System.Collections.Generic;


using Belsavel.Core.Protobuf;
using Belsavel.Levels;
using Belsavel.Puzzle;


namespace Belsavel.Game
{

public class AppBoardInitializer : IBoardInitializer
{

	/// <summary>
	/// Written by SetupBoard and read by FillBoard; it is cleared at the start of each SetupBoard
	/// call.
	/// </summary>
	private List<ITileSlot> tileSlotsToFill = new List<ITileSlot>();


	public AppBoardInitializer()
	{
	}


	public void SetupBoard(ILevelDataMessage levelData, IPuzzleBoard board)
	{
		// Both casts throw InvalidCastException when the level data or board is not the
		// app-specific type.
		var appLevelData = (AppLevelDataMessage)levelData;
		var appBoard = (AppPuzzleBoard)board;

		tileSlotsToFill.Clear();

		foreach (AppTileSlotMessage tileSlotMessage in appLevelData.appLevel.slots) {
			TileSlot tileSlot = board.SlotAtPosition<TileSlot>(tileSlotMessage.tileSlot.x, tileSlotMessage.tileSlot.y);

			tileSlot.SlotType = tileSlotMessage.GetSlotType();
			tileSlot.DontSpread = tileSlotMessage.dontSpread;

			foreach (var kvp in tileSlotMessage.properties.Properties) {
				TileSlotProperty tileSlotProperty = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage((TileSlotPropertyType)kvp.Key, kvp.Value);
				// A null result means the factory gave no property for this key, so the entry is
				// skipped.
				if (tileSlotProperty == null) {
					continue;
				}

				tileSlot.AddProperty((TileSlotPropertyType)kvp.Key, tileSlotProperty);
			}

			switch (tileSlot.SlotType) {
				case TileSlot.Type.Gopher:
				case TileSlot.Type.Normal:
					// A dontFill slot is left empty and is not queued for filling either.
					if (tileSlotMessage.dontFill) {
						break;
					}

					AppTileMessage tileMessage = (AppTileMessage)tileSlotMessage.tileSlot.tile;
					// A missing tile or primary type 0 means the level leaves the choice of tile
					// to FillBoard.
					if (tileMessage == null || tileMessage.primary.type == 0) {
						// We tell the board to fill this slot with regular matching tiles.
						tileSlotsToFill.Add(tileSlot);
						continue;
					}

					// A special tile with color 0 takes its color from the picker, which is asked
					// again until it returns a colored tile.
					if (tileMessage.primary.type == (int)TilePrimaryPropertyType.Special && tileMessage.primary.special.tileColor == 0) {
						var matchTile = ((ColorPicker)(object)board.TilePicker).NextFillingAppTileMessage<AppTileMessage>(board);
						while (matchTile.primary.type != (int)TilePrimaryPropertyType.Colored) {
							matchTile = ((ColorPicker)(object)board.TilePicker).NextFillingAppTileMessage<AppTileMessage>(board);
						}
						tileMessage.primary.special.tileColor = matchTile.primary.colored.color;
					}
					
					board.AddTileAtSlot(tileSlot, tileMessage);
					break;
				default:
					break;
			}
		}

		// Only explicitly placed tiles exist at this point, because random filling happens later
		// in FillBoard.
		for (int y = 0; y < board.Height; ++y) {
			for (int x = 0; x < board.Width; ++x) {
				var slot = board.SlotAtPosition<TileSlot>(x, y);
				if (!slot.HasTile()) {
					continue;
				}

				Tile tile = slot.TileObject;
				tile.SetupTileObject(board.WorldPositionFromGamePosition(slot.X, slot.Y), slot, createTileSpecificGameObject: true);
			}
		}

		appBoard.SetupConveyorBelts(appLevelData.appLevel);
		appBoard.SetupChains(true);
		appBoard.SetupChainLocks(appLevelData.appLevel);
		appBoard.SetupEntranceQueues(appLevelData.appLevel);
		if (appLevelData.appLevel.HasFallingObstacleRecipe()) {
			appBoard.SetupDropTargets();
		}
	}


	public void FillBoard(ILevelDataMessage levelData, IPuzzleBoard board)
	{
		board.TilePicker.FillBoard(tileSlotsToFill, levelData, board);

		foreach (TileSlot tileSlot in tileSlotsToFill) {
			Tile tile = tileSlot.TileObject;
			// The picker may leave a queued slot without a tile, so those slots are skipped.
			if (tile == null) {
				continue;
			}

			tile.SetupTileObject(board.WorldPositionFromGamePosition(tileSlot.X, tileSlot.Y), tileSlot, createTileSpecificGameObject: true);
		}
	}

}
}
