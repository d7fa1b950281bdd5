/*
 * Fills the editor board from a level message. For each slot entry, it resets the matching board
 * slot, copies its type and flags, and adds any property the editor factory can build. For normal
 * and gopher slots without dontFill, it also places the stored tile unless that tile's primary
 * type is None. Any tile object the slot holds afterwards is placed at the slot's world position.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Puzzle;
using Belsavel.Levels;
using Belsavel.Game;
using Belsavel.Core.Protobuf;

namespace Belsavel.GameEditor {
	public class EditorBoardInitializer : IBoardInitializer {
		public void SetupBoard(ILevelDataMessage levelData, IPuzzleBoard board) {
			// Expects AppLevelDataMessage; the direct cast throws for any other type.
			AppLevelDataMessage appLevelData = (AppLevelDataMessage)levelData;
			foreach (AppTileSlotMessage slotMessage in appLevelData.appLevel.slots) {
				EditorTileSlot slot = board.SlotAtPosition<EditorTileSlot>(slotMessage.tileSlot.x, slotMessage.tileSlot.y);
				slot.EditorReset(board);
				slot.SlotType = slotMessage.GetSlotType();
				slot.DontFill = slotMessage.dontFill;
				slot.DontSpread = slotMessage.dontSpread;
				foreach (KeyValuePair<int, ProtobufMessage> kvp in slotMessage.properties.Properties) {
					TileSlotProperty prop = EditorTileSlotPropertyFactory.TileSlotPropertyForProtobufMessage((TileSlotPropertyType)kvp.Key, kvp.Value);
					if (prop == null) {
						continue;
					}
					slot.AddProperty((TileSlotPropertyType)kvp.Key, prop);
				}

				switch (slot.SlotType) {
				case TileSlot.Type.Normal:
				case TileSlot.Type.Gopher:
					if (slotMessage.dontFill) {
						slot.DontFill = slotMessage.dontFill;
					} else {
						AppTileMessage tile = (AppTileMessage)slotMessage.tileSlot.tile;
						if (tile != null && tile.primary.type != (int)TilePrimaryPropertyType.None) {
							board.AddTileAtSlot(slot, tile);
						}
					}
					break;
				}
				if (slot.TileObject != null) {
					slot.TileObject.SetupTileObject(board.WorldPositionFromGamePosition(slot.X, slot.Y), slot, true);
				}
			}
		}
	}
}
