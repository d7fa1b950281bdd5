/*
 * Singleton index of active quest tasks, grouped by task type and keyed within each type by the
 * task's hash code. QuestManager's start, stop and complete events keep it current: a started task
 * is added, and a stopped or completed one is removed. Callers read it through GetActiveTasks, or
 * filter it with a predicate through GetActiveTasksMatchingCondition.
 */
using Belsavel.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

using Belsavel.LorreNo;

namespace Belsavel.Quests
{
	public class QuestTaskRegistry : Singleton<QuestTaskRegistry>
	{
		private Dictionary<QuestTaskType, Dictionary<int, IQuestTask>> _questTasks;

		private void Awake()
		{
			this._questTasks = new Dictionary<QuestTaskType, Dictionary<int, IQuestTask>>();

			// The handlers are removed in OnDestroy before the base teardown, so the static events
			// stop calling into a destroyed registry.
			QuestManager.OnQuestTaskStarted += HandleOnQuestTaskStarted;
			QuestManager.OnQuestTaskStopped += HandleOnQuestTaskStopped;
			QuestManager.OnQuestTaskComplete += HandleOnQuestTaskComplete;
		}

		protected override void OnDestroy ()
		{
			QuestManager.OnQuestTaskStarted -= HandleOnQuestTaskStarted;
			QuestManager.OnQuestTaskStopped -= HandleOnQuestTaskStopped;
			QuestManager.OnQuestTaskComplete -= HandleOnQuestTaskComplete;

			base.OnDestroy();
		}

		private void HandleOnQuestTaskStarted(IQuestTask task)
		{
			AddTaskToRegistry(task);
		}

		private void HandleOnQuestTaskStopped(IQuestTask task)
		{
			RemoveTaskFromRegistry(task);
		}

		private void HandleOnQuestTaskComplete(IQuestTask task)
		{
			RemoveTaskFromRegistry(task);
		}

		private void AddTaskToRegistry(IQuestTask task)
		{
			QuestTaskType taskType = task.GetTaskType();

			if(!_questTasks.ContainsKey(taskType)) {
				_questTasks[taskType] = new Dictionary<Int32, IQuestTask>();
			}

			int taskHashcode = task.GetTaskHashCode();

			// Two tasks of the same type with the same hash code share one slot, so the later one
			// replaces the earlier.
			_questTasks[taskType][taskHashcode] = task;
		}

		private void RemoveTaskFromRegistry(IQuestTask task)
		{
			QuestTaskType taskType = task.GetTaskType();

			if(!_questTasks.ContainsKey(taskType)) {
				return;
			}

			int taskHashcode = task.GetTaskHashCode();

			// The inner dictionary stays even after it becomes empty, and removing an unknown hash
			// does nothing.
			_questTasks[taskType].Remove(taskHashcode);
		}

		public ReadOnlyCollection<IQuestTask> GetActiveTasks(QuestTaskType taskType)
		{
			if(!_questTasks.ContainsKey(taskType)) {
				return new List<IQuestTask>().AsReadOnly();
			}

			// The values are copied, so later changes to the registry do not alter the returned
			// list.
			return _questTasks[taskType].Values.ToList().AsReadOnly();
		}

		public ReadOnlyCollection<IQuestTask> GetActiveTasksMatchingCondition(QuestTaskType taskType, Func<IQuestTask, Boolean> predicate)
		{
			return GetActiveTasksMatchingCondition(new QuestTaskType[] { taskType }, predicate);
		}

		public ReadOnlyCollection<IQuestTask> GetActiveTasksMatchingCondition(QuestTaskType[] taskTypes, Func<IQuestTask, Boolean> predicate)
		{
			List<IQuestTask> tasks = new List<IQuestTask>();

			// Types are scanned in array order, and a type listed twice contributes its tasks
			// twice.
			for(int i = 0; i < taskTypes.Length; i++)
			{
				QuestTaskType taskType = taskTypes[i];

				if(!_questTasks.ContainsKey(taskType)) {
					continue;
				}

				foreach(IQuestTask task in _questTasks[taskType].Values)
				{
					if (predicate(task)) {
						tasks.Add (task);
					}
				}
			}

			return tasks.AsReadOnly();
		}
	}
}
