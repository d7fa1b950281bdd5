/*
 * A reward that grants one baby by id. Apply unlocks the baby and then acquires it through
 * BabyManager, and Count is always 1. Every display method returns null, except the prefab name,
 * which is empty.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Quests;
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Game.Rewards
{
    public class BabyReward : IReward
    {
        private int _babyId;

        public BabyReward(int babyId)
        {
            _babyId = babyId;
        }

        #region IReward

        public void Apply()
        {
            // Unlock runs before acquire, and both get the same id.
            BabyManager.Instance.UnlockBabyWithBabyId(_babyId);
            BabyManager.Instance.AcquireBabyWithBabyId(_babyId);
        }

        public string DisplaySpriteName()
        {
            return null;
        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
        {
            return null;
        }

        public string DisplayText()
        {
            return null;
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

        public int Count()
        {
            return 1;
        }

        
        public string InteractiveSoundName { get; set; }


        public int RewardPositionCategory()
        {
            return 0;
        }

        #endregion
    }
}
