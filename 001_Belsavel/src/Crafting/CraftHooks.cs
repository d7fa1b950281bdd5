using Belsavel.Core;

namespace Belsavel.Crafting.Hooks
{
    /// <summary>
    /// Hooks a game may set to adjust a craft's maturity and its speed-up cost.
    /// </summary>
    public static class CraftHooks
    {
        public static HookList<CraftMessage, int> maturityHooks = new NullHookList<CraftMessage, int>();
        public static HookList<FertilizeCostInfo, int> fertilizeCostHooks = new NullHookList<FertilizeCostInfo, int>();
    }

    /// <summary>
    /// What a fertilize cost hook is told: the craft's base speed-up cost and the time left.
    /// </summary>
    public class FertilizeCostInfo
    {
        public FertilizeCostInfo(int baseFertilizeCost, long timeRemaining)
        {
            BaseFertilizeCost = baseFertilizeCost;
            TimeRemaining = timeRemaining;
        }

        public int BaseFertilizeCost { get; private set; }
        public long TimeRemaining { get; private set; }
    }
}
