using Belsavel.Core;

namespace Belsavel.Currency
{
    public interface ICurrencyAmount
    {
        HookList<ICurrencyAmount, long> AmountHookList { get; }

        int CurrencyId { get; }
        long Amount { get; }

        bool CanSpend(ICurrencyAmount spentAmount);

        bool Spend(ICurrencyAmount currencySpent);
        bool Gain(ICurrencyAmount currencyGained);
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
