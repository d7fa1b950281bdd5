using Belsavel.Puzzle;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class SpecialTileDescriptor
	{
    public TileSlot slot;  // This is stored in the SpecialTile object in the overall match.

    public Tile.Color tileColor;
    public SpecialTileType specialTileType;

    public SpecialTileDescriptor()
    {
    }
  }
}
