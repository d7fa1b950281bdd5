/*
 * Special tile kinds; None is first, so it is the default value.
 */
namespace Belsavel.Game {
	public enum SpecialTileType {
		None,
		ColumnBlaster,
		RowBlaster,
		Bomb,
		CrossBlaster,
		TypeDestroyer
	}
}
