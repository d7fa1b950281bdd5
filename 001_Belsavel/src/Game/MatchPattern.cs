using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class MatchPattern
	{
    public SpecialTileType type;
    public List<UnityEngine.Vector2> offsets = new List<UnityEngine.Vector2>();

    public MatchPattern(SpecialTileType type_)
    {
      this.type = type_;
    }

    // Create a SpecialTileDescription that matches this pattern from the passed-in MatchedTiles object.
    public TileSlot CreateForMatch(MatchedTiles matchedTiles, IPuzzleBoard board)
    {
      TileSlot slot = null;

      // Find the origin for this pattern.
      // For all the tiles in the MatchedTiles object we should be able to find the origin at some offset.
      foreach (TileSlot tileSlot in matchedTiles.TileSlots)
      {
        bool foundMatch = true;

        // For each tile in the match -- compare to the patten, offset from the tile.
        // If tile matches -- then it's the origin.
        foreach (UnityEngine.Vector2 offset in this.offsets)
        {
          slot = board.SlotAtPosition<TileSlot>(tileSlot.X + offset.x, tileSlot.Y + offset.y);
          if (slot == null) {
            foundMatch = false;
            break;
          }

          if (matchedTiles.TileSlots.Contains(slot) == false)
          {
            foundMatch = false;
            break;
          }
        }

        if (foundMatch)
        {
          return tileSlot;
        }
      }

      return null;
    }
  }
}
