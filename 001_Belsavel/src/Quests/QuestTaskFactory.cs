using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using Belsavel.LorreNo;
using Belsavel.Events;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;

namespace Belsavel.Quests
{
	/// <summary>
	/// Maps each server task type to the QuestTask subclass that handles it. It is filled once, by
	/// reflection, in InitializeQuestTasks.
	/// </summary>
	internal class QuestTaskFactory
	{
		private static Dictionary<QuestTaskType, Type> _taskTypeToClassMap = new Dictionary<QuestTaskType, Type>();

		private static bool _initialized = false;

		public static void InitializeQuestTasks()
		{
			if (_initialized)
				return;

			Assembly assembly = Assembly.GetAssembly (typeof(QuestTaskFactory));

			// Every QuestTask subclass in this assembly needs a (QuestTaskMessage, IQuest)
			// constructor, because both creation calls pass two arguments.
			Type[] types = assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(QuestTask))).ToArray();

			foreach (Type t in types)
			{
				// Even though we only need an instance of the task to get its task type, this is not the most performant way
				// Should instead find the static member of the class that tells us its type and use that
				QuestTask task = (QuestTask)Activator.CreateInstance(t, new object[2]);

				// If two classes report the same task type, the class enumerated last wins.
				QuestTaskType taskType = (QuestTaskType) t.GetMethod("GetTaskType").Invoke(task, null);

				_taskTypeToClassMap[taskType] = t;
			}

			_initialized = true;
		}

		public static IQuestTask MakeQuestTask(QuestTaskMessage message, IQuest quest)
		{
			// The lookup works because QuestTaskType compares and hashes by its integer value, not
			// by reference.
			QuestTaskType taskType = new QuestTaskType(message.taskType);

			// Returns null for unknown types, and for any call made before InitializeQuestTasks.
			if (!_taskTypeToClassMap.ContainsKey(taskType))
				return null;

			Type classType = _taskTypeToClassMap[taskType];

			return (IQuestTask)Activator.CreateInstance(classType, new object[2] { message, quest });
		}
	}
}
