using Belsavel.Core;

namespace Belsavel.Currency {
    public interface ICurrencyAmount {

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
}
