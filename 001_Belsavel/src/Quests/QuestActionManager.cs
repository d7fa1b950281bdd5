using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Belsavel.QuestActions
{
	/// <summary>
	/// Performs the actions that quests and notices name as "command:arg:arg". Each IQuestAction of
	/// the assembly handles its command; a game-specific action takes over a shared one of the same
	/// command.
	/// </summary>
	public class QuestActionManager
	{
		private static QuestActionManager _instance;

		private Dictionary<string, IQuestAction> _actions = new Dictionary<string, IQuestAction>();

		public static QuestActionManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new QuestActionManager();
				}
				return _instance;
			}
		}

		private QuestActionManager()
		{
			IEnumerable<Type> types = Assembly.GetAssembly(typeof(IQuestAction)).GetTypes()
				.Where(type => typeof(IQuestAction).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null);
			foreach (Type type in types)
			{
				IQuestAction action = (IQuestAction)Activator.CreateInstance(type);
				IQuestAction registered;
				if (!_actions.TryGetValue(action.GetCommand(), out registered) || action.GetPriority() < registered.GetPriority())
				{
					_actions[action.GetCommand()] = action;
				}
			}
		}

		/// <summary>
		/// Returns false for an unknown command or an action that could not be performed.
		/// </summary>
		public bool PerformAction(string action)
		{
			string[] components = action.Split(':');
			IQuestAction questAction;
			return _actions.TryGetValue(components[0], out questAction) && questAction.Perform(components);
		}
	}
}
