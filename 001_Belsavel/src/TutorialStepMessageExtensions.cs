/*
 * Builds a TutorialStep from its message and appends the step's actions, sorted by order and then
 * by id.
 */
using System.Linq;
using Belsavel.Tutorials;

public static class TutorialStepMessageExtensions
{
	public static ITutorialStep MakeStep(this TutorialStepMessage message)
	{
		// The delay is converted from milliseconds to seconds, so delayMs 1500 becomes 1.5.
		TutorialStep step = new TutorialStep(message.stepId, message.delayMs * 0.001f, message.checkpoint);
		var actions = message.actions.OrderBy(action => action.order).ThenBy(action => action.actionId);
		foreach (TutorialActionMessage msg in actions)
		{
			ITutorialAction iAction = msg.MakeAction();
			step.AddAction(iAction);
		}
			
		return step;
	}
}
