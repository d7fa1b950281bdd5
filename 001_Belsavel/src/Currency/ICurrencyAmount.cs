using Belsavel.Core;

namespace Belsavel.Currency
{
    public interface ICurrencyAmount
    {
        /// <summary>
        /// Hooks can adjust the value reported by Amount.
        /// </summary>
        HookList<ICurrencyAmount, long> AmountHookList { get; }

        int CurrencyId { get; }
        long Amount { get; }

        /// <summary>
        /// Check CanSpend before Spend. Spend returns false when the amount was not spent.
        /// </summary>
        bool CanSpend(ICurrencyAmount spentAmount);

        bool Spend(ICurrencyAmount spentAmount);
        /// <summary>
        /// Returns false when the gain was not applied.
        /// </summary>
        bool Gain(ICurrencyAmount gainedAmount);
    }

    public static class ICurrencyAmountExtensions
    {
        public static bool IsValid(this ICurrencyAmount amount)
        {
            // Checks for the exact runtime type, so only NullCurrencyAmount itself counts as
            // invalid.
            return amount.GetType() != typeof(NullCurrencyAmount);
        }

        public static string GetCurrencyThumbnail(this ICurrencyAmount amount)
        {
            var currency = Singleton<CurrencyManager>.Instance.GetCurrency(amount.CurrencyId);
            return currency.Thumbnail;
        }

        public static string GetCurrencyName(this ICurrencyAmount amount)
        {
            var currency = Singleton<CurrencyManager>.Instance.GetCurrency(amount.CurrencyId);
            return currency.Name;
        }
    }
}
