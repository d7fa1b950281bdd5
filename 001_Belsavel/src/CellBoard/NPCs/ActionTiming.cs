/*
 * Names when an action runs: on entering or exiting a state or a state machine.
 */
namespace Belsavel.CellBoard.NPCs
{
    public enum ActionTiming
    {
        OnStateEnter,
        OnStateMachineEnter,
        OnStateExit,
        OnStateMachineExit,
    }
}
