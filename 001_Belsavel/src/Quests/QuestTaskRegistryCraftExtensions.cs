/*
 * Narrows the active quest tasks of the given types down to craft tasks that need one recipe id or
 * one product item id. Each public method builds a predicate that captures the id and passes it,
 * with the task types, to the registry's GetActiveTasksMatchingCondition. The predicate also
 * requires that the task's quest loads through the QuestManager singleton, is not expired and is
 * visible, so tasks in hidden or expired quests are never returned.
 */
using System;
using System.Collections.ObjectModel;

namespace Belsavel.Quests
{
    public static class QuestTaskRegistryCraftExtensions
    {
        /// <summary>
        /// by searching for a condition of matching the specific CraftId inside the taskType .
        /// </summary>
        public static ReadOnlyCollection<IQuestTask> GetActiveCraftTasksRequiringCraftId(this QuestTaskRegistry registry,
                                                                                         QuestTaskType[] taskTypes,
                                                                                         int craftId)
        {
            var filterFunc = FilterCraftTasksByCraftId(craftId);
            return registry.GetActiveTasksMatchingCondition(taskTypes, filterFunc);
        }

        /// <summary>
        /// by searching for a condition of matching the specific ItemId inside the taskType .
        /// </summary>
        public static ReadOnlyCollection<IQuestTask> GetActiveCraftTasksRequiringProductItemId(this QuestTaskRegistry registry,
                                                                                               QuestTaskType[] taskTypes,
                                                                                               int itemId)
        {
            var filterFunc = FilterCraftTasksByProductItemId(itemId);
            return registry.GetActiveTasksMatchingCondition(taskTypes, filterFunc);
        }


        //condition block; filter function for FilterCraftId 
        static Func<IQuestTask, bool> FilterCraftTasksByCraftId(int craftId)
        {
            // The quest is looked up for every candidate before any check runs, so tasks that are
            // not craft tasks still cost a LoadQuestById call. The && chain then returns false as
            // soon as the cast fails, the id does not match or the quest is null.
            Func<IQuestTask, bool> condition = (questTask) =>
                {
                    var craftQuestTask = questTask as ICraftQuestTask;
                    var quest = QuestManager.Instance.LoadQuestById(questTask.QuestId);
                    return (craftQuestTask != null && craftQuestTask.RequiresCraftId(craftId) && quest != null && !quest.IsExpired && quest.IsVisible);
                };
            return condition;
        }

        //condition block; filter function for FilterProductItemId
        static Func<IQuestTask, bool> FilterCraftTasksByProductItemId(int itemId)
        {
            // Same rules as the recipe filter, except that the task is matched on its product item
            // id through RequiresItemId.
            Func<IQuestTask, bool> condition = (questTask) =>
                {
                    var craftQuestTask = questTask as ICraftQuestTask;
                    var quest = QuestManager.Instance.LoadQuestById(questTask.QuestId);
                    return (craftQuestTask != null && craftQuestTask.RequiresItemId(itemId) && quest != null && !quest.IsExpired && quest.IsVisible);
                };
            return condition;
        }
    }
}
