/*
 * Copies each currency amount of the message into its own GameCurrencyAmount once, at
 * construction, and keeps the message's require-all flag.
 */
namespace Belsavel.Currency
{
    /// <summary>
    /// A cost read from a currency amount group message: one GameCurrencyAmount per entry.
    /// </summary>
    public class GameCurrencyCost : ICurrencyCost
    {
        private readonly ICurrencyAmount[] _currencyAmounts;
        private readonly bool _requiresAll;

        public GameCurrencyCost(GameCurrencyAmountGroupMessage message)
        {
            // A missing list becomes an empty array, so CurrencyAmounts is never null.
            GameCurrencyAmountMessage[] amounts = message.currencyAmounts ?? new GameCurrencyAmountMessage[0];
            _currencyAmounts = new ICurrencyAmount[amounts.Length];
            for (int i = 0; i < amounts.Length; ++i)
            {
                _currencyAmounts[i] = new GameCurrencyAmount(amounts[i]);
            }
            _requiresAll = message.requireAll;
        }

        public ICurrencyAmount[] CurrencyAmounts
        {
            get { return _currencyAmounts; }
        }

        public bool RequiresAll
        {
            get { return _requiresAll; }
        }
    }
}
