/*
 * Wraps one stored currency amount so it can be read through adjustment hooks, checked, spent and
 * gained. The extension method copies a cost's amounts into a new group message.
 * GameCurrencyAmount keeps its data message from construction or Configure. Reads of Amount pass
 * the stored value through the hook list. Spend and Gain write the stored value directly.
 */
using System;
using Belsavel.Core;

namespace Belsavel.Currency
{
    public static class GameCurrencyAmountGroupExtensions
    {
        /// <summary>
        /// Replaces the message's amount array with a fresh one sized to the cost, so an empty cost
        /// yields an empty array. Each entry copies the cost amount's hook-adjusted Amount, not its
        /// raw stored value.
        /// </summary>
        public static void InitializeFromICurrencyCost(this GameCurrencyAmountGroupMessage message, ICurrencyCost cost)
        {
            message.requireAll = cost.RequiresAll;
            message.currencyAmounts = new GameCurrencyAmountMessage[cost.CurrencyAmounts.Length];

            for (var i = 0; i < cost.CurrencyAmounts.Length; ++i)
            {
                var currencyAmount = cost.CurrencyAmounts[i];
                var newCurrency = new GameCurrencyAmountMessage();
                newCurrency.currencyId = currencyAmount.CurrencyId;
                newCurrency.amount = currencyAmount.Amount;
                message.currencyAmounts[i] = newCurrency;
            }
        }
    }

    public class GameCurrencyAmount : ICurrencyAmount, IConfigurable<GameCurrencyAmountMessage>
    {
        private GameCurrencyAmountMessage _message;

        /// <summary>
        /// Starts empty. Hooks are added from outside through AmountHookList, for example by
        /// ICurrencyCostExtensions.AddHookToCurrencyAmounts.
        /// </summary>
        private HookList<ICurrencyAmount, long> _amountHookList = new SummatedLongHookList<ICurrencyAmount>();

        public GameCurrencyAmount(GameCurrencyAmountMessage data)
        {
            Configure(data);
        }

        public HookList<ICurrencyAmount, long> AmountHookList { get { return _amountHookList; } }
        public int CurrencyId { get { return _message.currencyId; } }
        public long Amount { get { return AmountHookList.Apply(this, _message.amount); } }

        public void Configure(GameCurrencyAmountMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// Compares against the hook-adjusted value on both sides. An amount of another currency is
        /// never spendable, whatever its size.
        /// </summary>
        public bool CanSpend(ICurrencyAmount spentAmount)
        {
            if (spentAmount.CurrencyId != CurrencyId)
            {
                return false;
            }

            if (Amount < spentAmount.Amount)
            {
                return false;
            }

            return true;
        }

        public bool Spend(ICurrencyAmount spentAmount)
        {
            if (!CanSpend(spentAmount))
            {
                return false;
            }

            // The check above uses the hook-adjusted Amount, which can exceed the stored value, so
            // the result is clamped at zero. For example, stored 100, adjusted 150, spend 120
            // leaves 0.
            _message.amount = Math.Max(0, _message.amount - spentAmount.Amount);
            return true;
        }

        public bool Gain(ICurrencyAmount gainedAmount)
        {
            // Zero is accepted and leaves the amount unchanged. The currency id of the gained
            // amount is not compared.
            if (gainedAmount.Amount < 0)
            {
                return false;
            }

            _message.amount += gainedAmount.Amount;
            return true;
        }
    }
}
