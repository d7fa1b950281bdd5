using Belsavel.Core;

namespace Belsavel.Currency
{
    public class NullCurrencyAmount : ICurrencyAmount
    {
        private static NullCurrencyAmount _instance;
        /// <summary>
        /// The field is per instance, but since the constructor is only called from Instance, in
        /// practice one hook list is shared.
        /// </summary>
        private HookList<ICurrencyAmount, long> _nullHookList = new NullHookList<ICurrencyAmount, long>();


        private static object _lock = new object();
        #region Singleton
        public static NullCurrencyAmount Instance
        {
            get
            {
                // The lock makes sure concurrent first calls create only one instance.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullCurrencyAmount();
                    }
                    return _instance;
                }
            }
        }
        #endregion

        public HookList<ICurrencyAmount, long> AmountHookList { get { return _nullHookList; } }
        public int CurrencyId { get { return 0; } }
        public long Amount { get { return 0; } }

        public bool CanSpend(ICurrencyAmount spentAmount)
        {
            return false;
        }

        public bool Spend(ICurrencyAmount currencySpent)
        {
            return false;
        }

        public bool Gain(ICurrencyAmount currencyGained)
        {
            return false;
        }
    }
}
