using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    /// <summary>
    /// The player's other installed apps (cross-promotion) and their levels: each update tells the
    /// quest tasks waiting for an install or a level.
    /// </summary>
    public class InstalledBinaryList : GameContextModel<InstalledBinaryListMessage, InstalledBinaryList>
    {
        protected override void HandleDataUpdated(InstalledBinaryListMessage data)
        {
            if (data == null)
            {
                return;
            }

            if (data.ids != null)
            {
                foreach (int binaryId in data.ids)
                {
                    EventManager.BroadcastEvent(new InstallBinaryEvent(binaryId));
                }
            }

            if (data.idToUserLevelMap != null)
            {
                foreach (var entry in data.idToUserLevelMap.data)
                {
                    EventManager.BroadcastEvent(new LevelUpBinaryEvent(entry.Key, entry.Value));
                }
            }
        }
    }
}
