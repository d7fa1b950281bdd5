/*
 * Converts the message's raw integer color to Tile.Color with an unchecked enum cast.
 */
namespace Belsavel.Game
{
	public static class ChainLockMessageExtensions
	{
		// --------------------------------------------------------------------------------

		public static Tile.Color GetColor(this ChainLockMessage message) {
			return (Tile.Color)message.color;
		}
	}
}
