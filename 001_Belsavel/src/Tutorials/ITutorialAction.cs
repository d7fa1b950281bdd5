namespace Belsavel.Tutorials
{
	public interface ITutorialAction
	{
		// When the action doesn't meet conditions at the end of its delayMs, should it be restarted
		bool RevertsOnEnded { get; }
		
		// Convenience field to use, as most tutorials have some version of delay
		int DelayMs { get; }
		
		/// <summary>
		/// Loads the action from its message.
		/// </summary>
		void LoadFromMessage(TutorialActionMessage message);
		
		// Called each when the action becomes active
		void OnActionStarted();
		
		// Called each when the action terminates or reverts
		void OnActionEnded();
		
		// This should return whether or not the user has met the condition of the action
		bool IsExitConditionMet();
		
		// Ideally will check if needed views exist and data is loaded and local
		bool IsFinishedLoading();
	}
}
