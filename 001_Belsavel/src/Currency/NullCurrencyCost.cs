using Belsavel.Core;

namespace Belsavel.Currency
{
    public class NullCurrencyCost : ICurrencyCost
    {
        private static NullCurrencyCost _instance;


        private static object _lock = new object();
        #region Singleton
        public static NullCurrencyCost Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullCurrencyCost();
                    }
                    return _instance;
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns a new empty array on every read, so loops over it never run and lookups return
        /// NullCurrencyAmount.
        /// </summary>
        public ICurrencyAmount[] CurrencyAmounts { get { return new NullCurrencyAmount[0]; } }
        public bool RequiresAll { get { return false; } }
    }
}
