/*
 * Names when a parameter is set: on entering or exiting a state or a state machine.
 */
namespace Belsavel.Core
{
    public enum SetParameterTiming
    {
        OnStateEnter,
        OnStateMachineEnter,
        OnStateExit,
        OnStateMachineExit,
    }
}
