/*
 * Computes a prorated fertilize cost from maturity, base cost, seconds to maturity, and an
 * interval that defaults to 1.
 */
namespace Belsavel.Currency {
	public interface ICurrencyConverter {

		int ProratedFertilizeCost (int maturity, int baseFertilizeCost, int secondsToMaturity, int timeInterval = 1);
	}
}
