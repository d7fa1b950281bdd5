using System;

namespace Belsavel.Currency
{
    /// <summary>
    /// Hands out the currency converter in use.
    /// </summary>
    public static class CurrencyConverterFactory
    {
        private static readonly ICurrencyConverter _converter = new ProratedCurrencyConverter();

        public static ICurrencyConverter GetFactory()
        {
            return _converter;
        }

        /// <summary>
        /// Charges the share of the base cost that the time left bears to the whole maturity,
        /// counted in whole time intervals and rounded up: maturity 100, base 10, 25 seconds left
        /// costs 3. Nothing left costs nothing; more than the maturity left costs the base.
        /// </summary>
        private class ProratedCurrencyConverter : ICurrencyConverter
        {
            public int ProratedFertilizeCost(int maturity, int baseFertilizeCost, int secondsToMaturity, int timeInterval = 1)
            {
                if (secondsToMaturity <= 0 || baseFertilizeCost <= 0)
                {
                    return 0;
                }
                if (maturity <= 0 || secondsToMaturity >= maturity)
                {
                    return baseFertilizeCost;
                }

                int interval = Math.Max(1, timeInterval);
                long intervalsLeft = (secondsToMaturity + interval - 1) / interval;
                long totalIntervals = (maturity + interval - 1) / interval;
                return (int)((baseFertilizeCost * intervalsLeft + totalIntervals - 1) / totalIntervals);
            }
        }
    }
}
