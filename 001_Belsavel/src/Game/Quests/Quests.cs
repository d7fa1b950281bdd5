using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Quests;

namespace Belsavel.Game.Quests
{
  /// <summary>
  /// The quests of the game (system data): each update reloads them into the quest manager.
  /// </summary>
  public class Quests : GameContextModel<QuestDictionaryMessage, Quests>
  {
    protected override void HandleDataUpdated(QuestDictionaryMessage data)
    {
      QuestManager.Instance.PreQuestMapUpdate();
      if (data != null)
      {
        foreach (QuestMessage message in data.data.Values)
        {
          QuestManager.Instance.AddQuestToMap(new Quest(message));
        }
      }
      QuestManager.Instance.PostQuestMapUpdate();
    }
  }
}
