/*
 * Links quest completion to social-platform achievements, and reads quest task data to find which
 * level or world a quest targets and how far the player has come. AppQuestListener subscribes to
 * QuestManager.OnQuestComplete in Initialize and returns a disposable that removes the same
 * handler. AppQuestUtils methods load a quest by id and look only at its first task: the task type
 * picks the case, a criterion's name holds a level or world id as a decimal string, and
 * exactTarget holds the goal count. Many of them return 0, false, null or an empty string when the
 * task or criterion is missing.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Puzzle;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.Quests
{
  /*
  *  Class listens to when quests are completed.
  *
  *  Use this class when there is a non-UI related action to occur when a quest is completed.
  */
  public class AppQuestListener: Singleton<AppQuestListener> 
  {
    /// <summary>
    /// Keeps the handler delegate so Dispose can take it back off the static event; until it is
    /// disposed, the singleton stays subscribed.
    /// </summary>
    private class Unsubscriber : IDisposable
    {
      private QuestManager.QuestDelegate _onQuestCompleted;

      public Unsubscriber(QuestManager.QuestDelegate completed)
      {
        _onQuestCompleted = completed;
      }

      public void Dispose()
      {
        QuestManager.OnQuestComplete -= _onQuestCompleted;
      }
    }

    void OnQuestCompleted(IQuest iquest)
    {
      Quest quest = iquest as Quest;
      
      // Only quests that carry an achievement id unlock anything.
      if ( quest.AchievementId != null ) {
        AppQuestUtils.CompleteSocialPlatformAchievement(quest.AchievementId);
      }
    }

    /// <summary>
    /// Each call adds another subscription, so calling twice without disposing makes the handler
    /// run twice per completed quest.
    /// </summary>
    public IDisposable Initialize()
    {
      QuestManager.OnQuestComplete += OnQuestCompleted;

      return new AppQuestListener.Unsubscriber(OnQuestCompleted);
    }
  }

  public class AppQuestUtils
  {

    /// <summary>
    /// Zero or a negative id counts as no world, so 0 doubles as the "not a world quest" value.
    /// </summary>
    public static bool QuestIsForWorld(int questId)
    {
      return WorldForQuest(questId) > 0;
    }

    public static bool QuestIsForLevel(int questId)
    {
      return LevelForQuest(questId) > 0;
    }

    /// <summary>
    /// With includeCompleteLevelWithRating false, complete-with-rating quests yield 0 and so never
    /// match a level id of 1 or more.
    /// </summary>
    public static bool QuestIsForSpecificLevel(int questId, int levelId, bool includeCompleteLevelWithRating = true)
    {
      return LevelForQuest(questId, includeCompleteLevelWithRating) == levelId;
    }

    /// <summary>
    /// Scans visible quests in list order and returns the first whose level matches, leaving out
    /// complete-with-rating quests; null when none matches.
    /// </summary>
    public static IQuest FirstQuestForLevel(int levelId)
    {
      List<IQuest> visibleQuestList = Singleton<VisibleQuestList>.Instance.QuestList;
      for ( int i = 0; i < visibleQuestList.Count; ++i) {
        if ( AppQuestUtils.QuestIsForSpecificLevel(visibleQuestList[i].Id, levelId, false) ) {
          return visibleQuestList[i];
        }
      }
      return null;
    }
    
    /// <summary>
    /// Returns the first visible quest whose first task is collect-babies and whose first criterion
    /// name parses to worldId; a name of "3" matches world 3. int.Parse throws on a non-numeric
    /// name.
    /// </summary>
    public static IQuest CollectAllBabiesQuestForWorld(int worldId)
    {
      List<IQuest> visibleQuestList = Singleton<VisibleQuestList>.Instance.QuestList;
      for (int i = 0; i < visibleQuestList.Count; ++i) {
        var quest = visibleQuestList[i];

        IQuestTask task = quest.Tasks.IsEmpty() ? null : quest.Tasks[0];

        if (task == null) {
          continue;
        }

        if (task.GetTaskType() == QuestTaskType.QuestTaskCollectBabies) {
          QuestTaskMessage questTaskMessage = task.GetData();
          if (questTaskMessage.criteria.Length > 0) {
            QuestCriterionMessage questCriterionMessage = questTaskMessage.criteria[0];
            string value = questCriterionMessage.name;
            if (!string.IsNullOrEmpty(value)) {
              int questWorldId = int.Parse(value);
              if (worldId == questWorldId) {
                return quest;
              }
            }
          }
        }
      }

      return null;
    }
    
    /// <summary>
    /// Builds HUD text for tile-destroy quests as title, the game's current count for the
    /// criterion's tile category, and the target. With title T, a count of 4 and exactTarget "10"
    /// the result is "T 4/10".
    /// </summary>
    public static string ProgressStringForInLevelQuest(int questId)
    {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);

      if ( quest == null ) {
        return "";
      }

      if ( quest.Tasks.Count <= 0 ) {
        return "";
      }

      IQuestTask task = quest.Tasks[0];
      var theQuest = quest as Quest;
      if (task.GetTaskType() == QuestTaskType.QuestTaskDestroyTiles || task.GetTaskType() == QuestTaskType.QuestTaskDestroyTilesAndWin) {
        var questTaskMessage = task.GetData();
        if ( questTaskMessage.criteria.Length > 0 ) {
          var questCriterionMessage = questTaskMessage.criteria[0];
          // The category number is cast straight to Tile.TileType, so it must hold a tile type
          // value.
          int tileCategory = questCriterionMessage.category;

          if ( String.IsNullOrEmpty(questCriterionMessage.exactTarget) ) {
            return "";
          }
          int desiredNumber = int.Parse(questCriterionMessage.exactTarget);

          int currentAmount = AppGameController.Instance.CurrentTileCountForType((Tile.TileType)tileCategory);

          return string.Format("{0} {1}/{2}", theQuest.Title, currentAmount, desiredNumber);
        }
      }
      else if ( task.GetTaskType() == QuestTaskType.QuestTaskDestroyTilesSingleMove ) {
        // Single-move quests show only the title, with no count.
        return theQuest.Title;
      }

      return "";
    }

    /// <summary>
    /// Sums the stars earned over every level of the criterion's world and shows them against the
    /// target. World 2 with levels at 3, 2 and 0 stars and target "9" gives "5/9". It returns at
    /// the first criterion with a target whose world has a level list.
    /// </summary>
    public static string ProgressStringForCollectionBookQuest(int questId)
    {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);
      if ( quest == null ) {
        return "";
      }

      if ( quest.Tasks.Count <= 0 ) {
        return "";
      }

      IQuestTask task = quest.Tasks[0];
      if (task.GetTaskType() == QuestTaskType.QuestTaskHaveStarsOnWorld) {
        QuestTaskMessage messageData = task.GetData();
        if (messageData.criteria != null) {
          foreach (QuestCriterionMessage criterion in messageData.criteria) {

            if (!string.IsNullOrEmpty(criterion.exactTarget)) {
              int worldId = int.Parse(criterion.name);
              int numberOfStars = int.Parse(criterion.exactTarget);

              int starsOnWorld = 0;
              int[] levelIdsInWorld = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(worldId);
              // A world with no level id list falls through to the next criterion rather than
              // returning.
              if (levelIdsInWorld != null) {
                for (int i = 0; i < levelIdsInWorld.Length; i++) {
                  starsOnWorld += GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.StarsForLevel(levelIdsInWorld[i]);
                }
                return string.Format("{0}/{1}", starsOnWorld, numberOfStars);
              }
            }
          }
        }
      }

      return "";
    }

    public static bool QuestIsForAnyLevel(int questId)
    {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);

      IQuestTask task = quest.Tasks.IsEmpty() ? null : quest.Tasks[0];

      if (task == null) {
        return false;
      }

      // Only a first task of play-any-level counts; any other type gives false.
      if ( task.GetTaskType() == QuestTaskType.QuestTaskPlayAnyLevel ) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// The level id comes from the first criterion's name for the three destroy-tiles task types,
    /// and for complete-with-rating only when the flag is set.
    /// </summary>
    public static int LevelForQuest(int questId, bool includeCompleteLevelWithRating = true)
    {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);
      if ( quest == null ) {
        return 0;
      }

      IQuestTask task = (quest.Tasks == null || quest.Tasks.IsEmpty()) ? null : quest.Tasks[0];

      if (task == null)
      {
        return 0;
      }

      if ( task.GetTaskType() == QuestTaskType.QuestTaskDestroyTiles 
          || task.GetTaskType() == QuestTaskType.QuestTaskDestroyTilesAndWin
          || task.GetTaskType() == QuestTaskType.QuestTaskDestroyTilesSingleMove
          || task.GetTaskType() == QuestTaskType.QuestTaskCompletePuzzleLevelWithRating && includeCompleteLevelWithRating ) {
        var questTaskMessage = task.GetData();
        if ( questTaskMessage != null && questTaskMessage.criteria != null && questTaskMessage.criteria.Length > 0 ) {
          var questCriterionMessage = questTaskMessage.criteria[0];

          string value = questCriterionMessage.name;
          // A null name gives 0; an empty or non-numeric name makes Int32.Parse throw.
          if (value != null) {
            return Int32.Parse(value);
          }
          else {
            return 0;
          }
        }
      }

      return 0;
    }

    /// <summary>
    /// Reads a world id the same way, from collect-babies and stars-on-world tasks.
    /// </summary>
    public static int WorldForQuest(int questId)
    {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);

      IQuestTask task = quest.Tasks.IsEmpty() ? null : quest.Tasks[0];

      if (task == null) {
        return 0;
      }

      if ( task.GetTaskType() == QuestTaskType.QuestTaskCollectBabies 
          || task.GetTaskType() == QuestTaskType.QuestTaskHaveStarsOnWorld ) {
        
        QuestTaskMessage questTaskMessage = task.GetData();
        
        if ( questTaskMessage.criteria.Length > 0 ) {
          var questCriterionMessage = questTaskMessage.criteria[0];
          string value = questCriterionMessage.name;
          if (value != null) {
            return Int32.Parse(value);
          }
          else {
            return 0;
          }
        }
      }

      return 0;
    }

    public static bool QuestHasCollectBabiesTask(int questId) {
      IQuest quest = Singleton<QuestManager>.Instance.LoadQuestById(questId);

      IQuestTask task = quest.Tasks.IsEmpty() ? null : quest.Tasks[0];

      if (task != null && task.GetTaskType() == QuestTaskType.QuestTaskCollectBabies) {
        return true;
      }
      return false;
    }

    public static string CrossPromoAction(IQuest quest)
    {
      // Null when the quest has no first task; otherwise the task data's action string, which may
      // itself be null.
      var task = quest.Tasks.GetFirst();
      if ( task == null ) {
        return null;
      }
      QuestTaskMessage taskData = task.GetData();

      return taskData.action;
    }

    public static void TriggerCrossPromoAction(IQuest quest)
    {
      string action = CrossPromoAction(quest);
      
      if ( string.IsNullOrEmpty(action) ) {
        return;
      }

      // After RemoveSubstring takes "goToUrl:" out of the action, what is left is opened as a URL.
      action = action.RemoveSubstring("goToUrl:");
      Application.OpenURL(action);
    }

    /// <summary>
    /// Each report sits in its own try block, so a failure on the global leaderboard does not stop
    /// the world report; exceptions are dropped and the result callbacks do nothing.
    /// </summary>
    public static void UpdateSocialPlatformLeaderboards(int furthestLevelId, int worldId, int starsOnWorld)
    {
      try {
      Social.SocialPlatformUtils.Instance.ReportScore(
          furthestLevelId,
          GameContextModel<SocialPlatformMessage, SocialPlatform>.Instance.GlobalLeaderboardId,
          result => {}
      );
      }
      catch ( Exception ) {}

      try {
      if (GameContextModel<SocialPlatformMessage, SocialPlatform>.Instance.WorldLeaderboardIds != null) {
        // Indexed by worldId; an id the collection does not hold throws, and the catch below
        // absorbs it.
        string worldLeaderboardId = GameContextModel<SocialPlatformMessage, SocialPlatform>.Instance.WorldLeaderboardIds[worldId];
        if (worldLeaderboardId != null) {
          Social.SocialPlatformUtils.Instance.ReportScore(starsOnWorld, worldLeaderboardId, success => { });
        }
      }
      }
      catch ( Exception ) {}
    }

    public static void CompleteSocialPlatformAchievement(string achievementId) {
      if (achievementId != null) {
        // The unlock result is ignored.
        Social.SocialPlatformUtils.Instance.UnlockAchievement(achievementId, success => { });
      }
    }

  }
}
