/*
 * Int-backed chain directions: None is 0, and the four sides are numbered 1 to 4.
 */
namespace Belsavel.Game {
	public enum ChainDirection : int {
		None = 0,
		Top = 1,
	    Bottom = 2,
	    Left = 3,
	    Right = 4,
	}
}
