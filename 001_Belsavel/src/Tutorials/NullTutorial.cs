/*
 * An ITutorial that does nothing: its id is 0, Play, Stop and the Add methods ignore their input,
 * and IsPlaying is always false.
 */
namespace Belsavel.Tutorials
{
	public class NullTutorial : ITutorial
	{
		public event System.Action<ITutorial, ITutorialStep> TutorialAdvancedToStep;
		public event System.Action<ITutorial> TutorialSkipped;
		public event System.Action<ITutorial> TutorialComplete;

		public int TutorialId
		{
			get { return 0; }
		}

		public void Play()
		{
		}

		/// <summary>
		/// Reports success even though nothing plays, where Tutorial returns false when it cannot
		/// resume.
		/// </summary>
		public bool PlayFromStep(int stepId)
		{
			return true;
		}

		public void Stop()
		{
		}

		public void AddStep(ITutorialStep step)
		{
		}

		public void AddAction(ITutorialAction action)
		{
		}

		public bool IsPlaying()
		{
			return false;
		}
	}
}
