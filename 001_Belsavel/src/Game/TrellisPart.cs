/*
 * The four trellis pieces: left and right, each with a background and a foreground.
 */
namespace Belsavel.Game {

	public enum  TrellisPart {
		LeftBackground,
		LeftForeground,
		RightBackground,
		RightForeground
	}
}
