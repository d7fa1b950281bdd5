namespace Belsavel.Core {
	/// <summary>
	/// Determines what type of action that should update the listener's state.
	/// </summary>
	public enum ListenerStackActionType {
		
		//Used when pushing a new UIController on the stack
		Push = 0,
		
		//Used when popping the controller
		Pop = 1,

		//Used when removing a listener that is not on top of the stack
		Remove = 2
	}
}
