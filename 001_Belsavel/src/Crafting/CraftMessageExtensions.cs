/*
 * Extension helpers on CraftMessage. The speed-up price is prorated from the hook-adjusted
 * maturity and the remaining time, then passed through the fertilize cost hooks. The two
 * currency-cost getters fall back to a shared NullCurrencyCost when the message has no cost group.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Crafting;
using Belsavel.Crafting.Hooks;

namespace Belsavel.Crafting
{
	public static class CraftMessageExtensions
	{
		public static int GetFertilizeCost(this CraftMessage message, long timeRemaining)
		{
			FertilizeCostInfo info = new FertilizeCostInfo(message.fertilizeCost, timeRemaining);
			ICurrencyConverter converter = CurrencyConverterFactory.GetFactory();
			// The remaining time is cast to int here, while FertilizeCostInfo keeps the full long
			// value for the hooks.
			int originalCost = converter.ProratedFertilizeCost(message.GetMaturity(), message.fertilizeCost, (int)timeRemaining, 1);
			return CraftHooks.fertilizeCostHooks.Apply(info, originalCost);
		}

		public static int GetMaturity(this CraftMessage message)
		{
			return CraftHooks.maturityHooks.Apply(message, message.maturity);
		}

		public static string GetCraftKey(this CraftMessage message)
		{
			// For example, craftId 42 gives "craft42".
			return "craft" + message.craftId;
		}

		public static ICurrencyCost GetCurrencyCost(this CraftMessage message)
		{
			if (message.currencyCostGroupMessage == null)
			{
				// Callers always get a non-null cost object.
				return NullCurrencyCost.Instance;
			}

			return new GameCurrencyCost(message.currencyCostGroupMessage);
		}

		public static ICurrencyCost GetFertilizeCurrencyCost(this CraftMessage message)
		{
			if (message.fertilizeCurrencyCostGroupMessage == null)
			{
				return NullCurrencyCost.Instance;
			}

			return new GameCurrencyCost(message.fertilizeCurrencyCostGroupMessage);
		}
	}
}
