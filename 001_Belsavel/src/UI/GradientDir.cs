/*
 * Directions a UI gradient can run.
 */
namespace Belsavel.UI
{
	public enum GradientDir
	{
		Vertical,
		Horizontal,
		DiagonalLeftToRight,
		DiagonalRightToLeft
	}
}
