/*
 * Whether a UI gradient applies globally or locally.
 */
namespace Belsavel.UI
{
	public enum GradientMode
	{
		Global,
		Local
	}
}
