/*
 * Describes a cost made of several currency amounts and adds lookup helpers over it. Lookups that
 * find nothing return the NullCurrencyAmount singleton instead of null. Callers test that result
 * with IsValid, as ContainsCurrency does.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
    public interface ICurrencyCost
    {
        ICurrencyAmount[] CurrencyAmounts { get; }
        /// <summary>
        /// When this is true every listed amount is needed, otherwise any one of them.
        /// </summary>
        bool RequiresAll { get; }
    }

    public static class ICurrencyCostExtensions
    {
        /// <summary>
        /// Linear scan that returns the first entry with a matching id, so later duplicates of the
        /// same currency are never returned.
        /// </summary>
        public static ICurrencyAmount GetCurrencyAmount(this ICurrencyCost cost, int currencyId)
        {
            for (int i = 0; i < cost.CurrencyAmounts.Length; ++i)
            {
                if (cost.CurrencyAmounts[i].CurrencyId == currencyId)
                {
                    return cost.CurrencyAmounts[i];
                }
            }

            return NullCurrencyAmount.Instance;
        }

        /// <summary>
        /// Returns the null amount both for an empty cost and for a cost of two or more currencies.
        /// Only a single-entry cost yields a real amount.
        /// </summary>
        public static ICurrencyAmount GetSingularCurrencyAmount(this ICurrencyCost cost)
        {
            if (cost.CurrencyAmounts.Length != 1)
            {
                return NullCurrencyAmount.Instance;
            }

            return cost.CurrencyAmounts[0];
        }

        public static bool ContainsCurrency(this ICurrencyCost cost, int currencyId)
        {
            return GetCurrencyAmount(cost, currencyId).IsValid();
        }

        public static bool IsValid(this ICurrencyCost cost)
        {
            return cost.GetType() != typeof(NullCurrencyCost);
        }

        /// <summary>
        /// Gives every amount in the cost the same hook instance. A NullCurrencyCost has no
        /// amounts, so the call does nothing there.
        /// </summary>
        public static void AddHookToCurrencyAmounts(this ICurrencyCost cost, IHook<ICurrencyAmount, long> hook)
        {
            for (int i = 0; i < cost.CurrencyAmounts.Length; i++)
            {
                cost.CurrencyAmounts[i].AmountHookList.AddHook(hook);
            }
        }
    }
}
