/*
 * Trellis states: open or closed while idle, and opening or closing in between.
 */
namespace Belsavel.Game
{
	public enum TrellisState {
		OpenIdle,
		Opening,
		CloseIdle,
		Closing
	}
}
