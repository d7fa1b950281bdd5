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
      // The models of an update are told one by one, the player's QuestProgress after this one: the quests start once it
      // is in, or each would be started anew (its start event queued while the cached game context loads, before the
      // change events cached at the stop are restored).
      Invoke("StartQuests", 0f);
    }

    private void StartQuests()
    {
      QuestManager.Instance.PostQuestMapUpdate();
    }
  }
}
