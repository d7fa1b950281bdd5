using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    /// <summary>
    /// How a tutorial step presents itself.
    /// </summary>
    public enum TutorialComponentType : int
    {
        None = 0,
        Arrow = 1,
        Tooltip = 2,
        Dialog = 3,
        Spotlight = 4,
    }
}
