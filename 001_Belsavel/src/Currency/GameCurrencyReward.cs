/*
 * Wraps each amount message of a group in a GameCurrencyAmount once, in the constructor, and
 * returns that same array on every read of CurrencyAmounts.
 */
namespace Belsavel.Currency
{
    /// <summary>
    /// A reward read from a currency amount group message: one GameCurrencyAmount per entry.
    /// </summary>
    public class GameCurrencyReward : ICurrencyReward
    {
        private readonly ICurrencyAmount[] _currencyAmounts;

        public GameCurrencyReward(GameCurrencyAmountGroupMessage message)
        {
            // A group with no amounts array gives an empty reward rather than failing on a null.
            GameCurrencyAmountMessage[] amounts = message.currencyAmounts ?? new GameCurrencyAmountMessage[0];
            _currencyAmounts = new ICurrencyAmount[amounts.Length];
            for (int i = 0; i < amounts.Length; ++i)
            {
                _currencyAmounts[i] = new GameCurrencyAmount(amounts[i]);
            }
        }

        public ICurrencyAmount[] CurrencyAmounts
        {
            get { return _currencyAmounts; }
        }
    }
}
