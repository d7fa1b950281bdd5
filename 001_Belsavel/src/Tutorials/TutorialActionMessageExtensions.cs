/*
 * Turns a TutorialActionMessage into a runtime action. It builds a class name from the message's
 * type string, looks it up by reflection in the shared namespace and then in the app's, and loads
 * the message into the result.
 */
using System;

namespace Belsavel.Tutorials
{
	public static class TutorialActionMessageExtensions
	{
		private const string kSharedActionClassPrefix = "Belsavel.Tutorials.Actions.TutorialAction";
		private const string kAppActionClassPrefix = "Belsavel.Game.Tutorials.Actions.TutorialAction";

		public static ITutorialAction MakeAction(this TutorialActionMessage message)
		{
			// Stays a NullTutorialAction when neither name resolves, so an unknown type still
			// yields an object that receives the message.
			ITutorialAction action = new NullTutorialAction();
			Type t = Type.GetType(kSharedActionClassPrefix + message.type);
			if (t == null)
			{
				t = Type.GetType(kAppActionClassPrefix + message.type);
			}

			if (t != null)
			{
				action = (ITutorialAction)Activator.CreateInstance(t);
			}

			action.LoadFromMessage(message);
			
			return action;
		}
	}
}
