namespace Belsavel.Tutorials
{
	public interface ITutorialStep
	{
		int StepId { get; }
		
		// How long to wait before starting the step
		float Delay { get; }
		
		/// <summary>
		/// Marks whether this step is a checkpoint.
		/// </summary>
		bool IsCheckpoint { get; }
		
		// If none of the actions are active, then the step is finished
		bool IsFinished();
		
		void OnStepEnter();
		void OnUpdate();
		void OnStepExit();
		
		void AddAction(ITutorialAction action);
		
	}
}
