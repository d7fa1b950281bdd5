/*
 * A tutorial built from steps and actions that plays from the start or from a step id, and raises
 * events as it advances, is skipped or completes.
 */
using System;

namespace Belsavel.Tutorials
{
	public interface ITutorial
	{
		event Action<ITutorial, ITutorialStep> TutorialAdvancedToStep;
		event Action<ITutorial> TutorialSkipped;
		event Action<ITutorial> TutorialComplete;
		
		int TutorialId { get; }
		
		void Play();
		bool PlayFromStep(int stepId);
		void Stop();
		
		void AddStep(ITutorialStep step);		
		void AddAction(ITutorialAction action);
		
		bool IsPlaying();
				
	}
}
