/*
 * Supplies the level-progress factory with a new AppLevelProgressMessage on each call.
 */
using Belsavel.Levels;
namespace Belsavel.Game 
{
    public class AppLevelProgressFactory : ILevelProgressFactory
    {
        public ILevelProgressMessage MakeLevelProgress()
        {
            return new AppLevelProgressMessage();
        }
    }
}
