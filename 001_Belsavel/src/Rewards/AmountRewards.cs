/*
 * Rewards of a plain amount. The base class keeps the amount, shows it as both its text and its
 * count, and gives no sprites or prefab. Each subclass's Apply adds Count() to one store: cash,
 * the second cash and favor points go through CurrencyManager, experience goes to the UserInfo
 * model, and energy goes to the EnergyManager model.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Energy;

namespace Belsavel.Rewards
{
    /// <summary>
    /// A reward of an amount of one of the user's values; Apply credits it locally (the change that
    /// earned it tells the server). It has no art of its own.
    /// </summary>
    public abstract class AmountReward : IReward
    {
        private readonly int _amount;

        protected AmountReward(int amount)
        {
            _amount = amount;
        }

        public abstract void Apply();

        public string InteractiveSoundName { get; set; }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplaySpriteName()
        {
            return null;
        }

        public string DisplayInteractiveSpriteName()
        {
            return null;
        }

        public string DisplayText()
        {
            // The "n0" format groups thousands and drops decimals, so 12500 shows as "12,500"
            // under a culture that uses commas.
            return _amount.ToString("n0");
        }

        public string DisplayPrefabName()
        {
            // This returns an empty string rather than null, unlike the sprite names above.
            return string.Empty;
        }

        public int Count()
        {
            return _amount;
        }

        public int RewardPositionCategory()
        {
            // Every amount reward uses position category 0.
            return 0;
        }
    }

    public class CashReward : AmountReward
    {
        public CashReward(int amount) : base(amount) { }

        public override void Apply()
        {
            // Count() returns the amount given at construction, so Apply credits exactly what
            // DisplayText shows.
            CurrencyManager.Instance.AddCurrency(Count(), CurrencyType.CASH);
        }
    }

    public class Cash2Reward : AmountReward
    {
        public Cash2Reward(int amount) : base(amount) { }

        public override void Apply()
        {
            CurrencyManager.Instance.AddCurrency(Count(), CurrencyType.CASH2);
        }
    }

    public class FavorReward : AmountReward
    {
        public FavorReward(int amount) : base(amount) { }

        public override void Apply()
        {
            CurrencyManager.Instance.AddCurrency(Count(), CurrencyType.FAVORPOINTS);
        }
    }

    public class ExperienceReward : AmountReward
    {
        public ExperienceReward(int amount) : base(amount) { }

        public override void Apply()
        {
            GameContextModel<IUserInfoMessage, UserInfo>.Instance.Experience += Count();
        }
    }

    public class EnergyReward : AmountReward
    {
        public EnergyReward(int amount) : base(amount) { }

        public override void Apply()
        {
            GameContextModel<IUserInfoMessage, EnergyManager>.Instance.AddToEnergy(Count(), false);
        }
    }
}
