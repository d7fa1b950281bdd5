using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    /// <summary>
    /// Stored numerically; keep values stable.
    /// </summary>
    public enum LevelType : int
    {
        Sequential = 0,
        Wave = 1,
        Sleepy = 2,
        Mining = 3,
        Orangutan = 4,
    }
}
