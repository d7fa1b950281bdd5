/*
 * Describes a grid puzzle board. It has width, height and maximum height, plus the initializer,
 * tile picker, match finder and slot and tile factories it uses. Slots are found by float or int
 * position, or by row, column or diagonals. Tiles are added at a slot from a protobuf message,
 * either in place or falling from a world position.
 */
using Belsavel.Core.Protobuf;

using System.Collections.Generic;

using Belsavel.Levels;

using UnityEngine;

namespace Belsavel.Puzzle
{
	public interface IPuzzleBoard
	{			
		int Width { get; set;}
		int Height  { get; set;}
		int MaxBoardHeight { get; set; }
		
		IBoardInitializer BoardInitializer { get; set; }
		ITilePicker TilePicker { get; set; }
		
		IMatchFinder MatchFinder { get; set; }
		ITileSlotFactory SlotFactory { get; set; }
		ITileFactory TileFactory { get; set; }
		
		bool SlotsInitialized { get; }

		/// <summary>
		/// Both overloads find the slot at a position and return it as the requested slot type.
		/// </summary>
		T SlotAtPosition<T>(float x, float y) where T : ITileSlot;
		T SlotAtPosition<T>(int x, int y) where T : ITileSlot;
		
		ITile AddTileAtSlot(int x, int y, ProtobufMessage message);
		ITile AddTileAtSlot(ITileSlot slot, ProtobufMessage message);
		ITile AddFallingTile(ITileSlot slot, Vector3 position, ProtobufMessage message);

		Vector3 WorldPositionFromGamePosition(int x, int y);
		
		List<ITileSlot> SlotsInRow(int row);
		List<ITileSlot> SlotsInColumn(int column);
		List<ITileSlot> SlotsInDiagonals(int row, int column);
		
		bool IsValidMove(params ITileSlot[] slots);
		
		SlotEnumerator<T> SlotEnumerator<T>() where T : ITileSlot;
		SlotWithTileEnumerator<T> SlotWithTileEnumerator <T>() where T : ITileSlot;
		
		void Clear();
		void Reset();
	}
}
