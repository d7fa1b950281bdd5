using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    /// <summary>
    /// 0 means no notification.
    /// </summary>
    public enum LocalNotificationType : int
    {
        None = 0,
        EnergyRefilled = 1,
        Lapsed = 2,
    }
}
