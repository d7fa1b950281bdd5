/*
 * Builds a Tutorial from its server message. Steps and tutorial-wide actions are each sorted by
 * order, with ties broken by id, then converted and appended, so their list position decides play
 * order.
 */
using System.Linq;
using Belsavel.Tutorials;

public static class TutorialMessageExtensions
{
	public static Tutorial MakeTutorial(this TutorialMessage message)
	{
		Tutorial tutorial = new Tutorial(message.tutorialId);
		
		var steps = message.steps.OrderBy(step => step.order).ThenBy(step => step.stepId);
		foreach (TutorialStepMessage step in steps)
		{
			ITutorialStep iStep = step.MakeStep();
			tutorial.AddStep(iStep);
		}
		
		// These actions belong to the whole tutorial and all start together when Play runs.
		var actions = message.actions.OrderBy(action => action.order).ThenBy(action => action.actionId);
		foreach (TutorialActionMessage msg in actions)
		{
			ITutorialAction iAction = msg.MakeAction();
			tutorial.AddAction(iAction);
		}
		
		return tutorial;
	}
}
