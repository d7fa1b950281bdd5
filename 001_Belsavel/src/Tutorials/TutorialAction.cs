/*
 * Base of the tutorial actions built from TutorialActionMessage (see
 * TutorialActionMessageExtensions.MakeAction). LoadFromMessage keeps the message's delay and revert
 * flag; subclasses read their own infos from the message before calling it. Unless a subclass says
 * otherwise an action is loaded as soon as it starts and its exit condition holds at once.
 */
namespace Belsavel.Tutorials
{
	public abstract class TutorialAction : ITutorialAction
	{
		public bool RevertsOnEnded { get; private set; }

		public int DelayMs { get; private set; }

		public virtual void LoadFromMessage(TutorialActionMessage message)
		{
			RevertsOnEnded = message.revertsOnEnded;
			DelayMs = message.delayMs;
		}

		public abstract void OnActionStarted();

		public abstract void OnActionEnded();

		public virtual bool IsExitConditionMet()
		{
			return true;
		}

		public virtual bool IsFinishedLoading()
		{
			return true;
		}
	}
}
