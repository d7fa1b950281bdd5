/*
 * Creates level progress messages without exposing their concrete type.
 */
namespace Belsavel.Levels
{
	public interface ILevelProgressFactory
	{
		ILevelProgressMessage MakeLevelProgress();
	}
}
