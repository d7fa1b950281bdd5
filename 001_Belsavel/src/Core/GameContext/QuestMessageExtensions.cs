/*
 * Adds a quest extension that wraps the quest's reward currency group in a GameCurrencyReward, or
 * returns null when the quest has no group.
 */
using Belsavel.Currency;

namespace Belsavel.Core.GameContext
{
    public static class QuestMessageExtensions
    {
        public static ICurrencyReward GetCurrencyReward(this QuestMessage message)
        {
            if (message.rewardCurrencyGroup == null)
            {
                return null;
            }
            else
            {
                return new GameCurrencyReward(message.rewardCurrencyGroup);
            }
        }
    }
}
