/*
 * Delegate signatures for special tile and booster actions, each going from a source slot to a
 * target tile.
 */
using Belsavel.Game;

namespace Belsavel.Game {
	public delegate void SpecialTileActionHandler (TileSlot source, Tile target);
	public delegate void BoosterActionHandler (BonusType bonusType, TileSlot source, Tile target);

}// end namespace
