/*
 * Marked Flags with one bit per animator state callback, so any set can combine; for example,
 * StateEnter | StateExit is 0x3.
 */
namespace Belsavel.UI
{
	[System.Flags]
	public enum AnimatorStateEventBitmask
	{
	    None = 0x0,
	    
	    StateEnter = 0x1,
	    StateExit = 0x2,
	    StateIK = 0x4,
	    StateMachineEnter = 0x8,
	    StateMachineExit = 0x10,
	    StateMove = 0x20,
	    StateUpdate = 0x40
	}
}
