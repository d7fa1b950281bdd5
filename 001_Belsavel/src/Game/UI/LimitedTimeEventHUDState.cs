namespace Belsavel.Game.UI{
	/// <summary>
	/// Explicit int type. None is 0.
	/// </summary>
	public enum LimitedTimeEventHUDState : int {
	    	None,
	    	Locked,
	    	CanParticipate,
	    	InSpecialWorld,
	} // end LimitedTimeEventHUDState
} // end namespace Belsavel.Game.UI
