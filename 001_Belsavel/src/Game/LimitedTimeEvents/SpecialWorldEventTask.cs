/*
 * Wraps one special-world task message and answers, from the shared world and puzzle stores,
 * whether its world's content is downloaded and whether its final level has been beaten.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.Rewards;

namespace Belsavel.Game.LimitedTimeEvents
{
    public class SpecialWorldEventTask: ILimitedTimeEventTask
    {
        private SpecialWorldEventTaskMessage _taskMessage;
        private List<IReward> _rewards;
        /// <summary>
        /// Latches true once the world is seen as downloaded; false results are not cached, so the
        /// store is asked again on each call until it reports true.
        /// </summary>
        private bool _isDownloaded;

        public SpecialWorldEventTask(SpecialWorldEventTaskMessage taskMessage)
        {
            _taskMessage = taskMessage;
        }

        public int WorldId
        {
            get
            {
                return _taskMessage.worldId;
            }
        }

        public int TaskIndex
        {
            get {
                return _taskMessage.taskMessage.taskId;
            }
        }

        public string WorldPrefabName
        {
            get
            {
                return _taskMessage.prefabName;
            }
        }

        /// <summary>
        /// Treats the highest level id in the world as its final level: for ids {12, 7, 15} it
        /// checks level 15. A world with no level list, or an empty one, cannot be completed.
        /// </summary>
        public bool CanCompleteTask()
        {
            int[] levels = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(WorldId);
            if (levels == null || levels.Length <= 0)
            {
                return false;
            }

            int finalLevelInRegion = levels[0];
            for (int i = 0; i < levels.Length; i++)
            {
                if (levels[i] > finalLevelInRegion)
                {
                    finalLevelInRegion = levels[i];
                }
            }

            if (GameContextModel<Belsavel.Core.GameContext.IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.HasBeatenLevel(finalLevelInRegion))
            {
                return true;
            }

            return false;
        }

        public bool HasRelevantDataDownloaded()
        {
            if (!_isDownloaded)
            {
                _isDownloaded = GameContextModel<WorldsMessage, Worlds>.Instance.IsWorldDownloaded(WorldId);
            }
            return _isDownloaded;
        }
    }
}
