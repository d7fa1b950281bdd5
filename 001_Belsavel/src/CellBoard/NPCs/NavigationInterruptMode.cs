/*
 * Four ways to handle a navigation interruption: pause, resume, restart or stop.
 */
namespace Belsavel.CellBoard.NPCs {

    public enum NavigationInterruptMode {
        Pause,
        Resume,
        Restart,
        Stop
    }
}
