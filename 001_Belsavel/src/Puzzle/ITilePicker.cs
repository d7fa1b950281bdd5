/*
 * Set up once per level, then fills the listed slots on a board with tiles.
 */
using Belsavel.Levels;

using System.Collections.Generic;

namespace Belsavel.Puzzle
{	
	public interface ITilePicker
	{
		void Setup(ILevelDataMessage levelData);
		void FillBoard(List<ITileSlot> tileSlotsToFill, ILevelDataMessage levelData, IPuzzleBoard board);
	}
}
