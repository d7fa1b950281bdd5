using System;
using Belsavel.Core;

namespace Belsavel.Currency
{
    /// <summary>
    /// The player's balances. The legacy currencies (coins, gems, cash2) live in the user info;
    /// the game currencies of a cost live in this model's list, one amount per currency id. Spends
    /// and gains change the local balances only: the caller queues the change event.
    /// </summary>
    public class CurrencyManager : GameContextModel<UserGameCurrencyListMessage, CurrencyManager>
    {
        public int CurrencyAmount(CurrencyType type)
        {
            if (!UserInfo.IsAvailable())
            {
                return 0;
            }

            switch (type)
            {
                case CurrencyType.CASH:
                    return UserInfo.Instance.Cash;
                case CurrencyType.FAVORPOINTS:
                    return UserInfo.Instance.FavorAmount;
                case CurrencyType.CASH2:
                    return UserInfo.Instance.Data.UserInfo.cash2;
                default:
                    return 0;
            }
        }

        public bool CheckIfUserCanAfford(int amount, CurrencyType type)
        {
            return CurrencyAmount(type) >= amount;
        }

        public int CurrencyMissing(int amount, CurrencyType type)
        {
            return Math.Max(0, amount - CurrencyAmount(type));
        }

        public bool SpendCurrency(int amount, CurrencyType type)
        {
            if (amount <= 0)
            {
                return true;
            }

            if (!CheckIfUserCanAfford(amount, type))
            {
                return false;
            }

            AddCurrency(-amount, type);
            return true;
        }

        public void AddCurrency(int amount, CurrencyType type)
        {
            switch (type)
            {
                case CurrencyType.CASH:
                    UserInfo.Instance.Cash += amount;
                    break;
                case CurrencyType.FAVORPOINTS:
                    UserInfo.Instance.FavorAmount += amount;
                    break;
                case CurrencyType.CASH2:
                    UserInfo.Instance.Data.UserInfo.cash2 += amount;
                    break;
            }
        }

        /// <summary>
        /// A cost that requires all its amounts needs each of them; otherwise any one will do.
        /// </summary>
        public bool CheckIfUserCanAffordAll(ICurrencyCost cost)
        {
            ICurrencyAmount[] amounts = cost.CurrencyAmounts;
            for (int i = 0; i < amounts.Length; i++)
            {
                bool canSpend = UserAmount(amounts[i].CurrencyId).CanSpend(amounts[i]);
                if (canSpend != cost.RequiresAll)
                {
                    return canSpend;
                }
            }
            return cost.RequiresAll || amounts.Length == 0;
        }

        /// <summary>
        /// Spends every amount of a cost that requires all, or else the first one the player has.
        /// </summary>
        public bool SpendAllCurrency(ICurrencyCost cost)
        {
            if (!CheckIfUserCanAffordAll(cost))
            {
                return false;
            }

            foreach (ICurrencyAmount amount in cost.CurrencyAmounts)
            {
                if (UserAmount(amount.CurrencyId).Spend(amount) && !cost.RequiresAll)
                {
                    break;
                }
            }
            return true;
        }

        public ICurrency GetCurrency(int currencyId)
        {
            GameCurrencyListMessage currencies = GameCurrencyList.Instance.Data;
            if (currencies != null && currencies.values != null)
            {
                foreach (GameCurrencyMessage currency in currencies.values)
                {
                    if (currency.currencyId == currencyId)
                    {
                        return new GameCurrency(currency);
                    }
                }
            }
            return null;
        }

        private ICurrencyAmount UserAmount(int currencyId)
        {
            if (Data != null && Data.values != null)
            {
                foreach (GameCurrencyAmountMessage amount in Data.values)
                {
                    if (amount.currencyId == currencyId)
                    {
                        return new GameCurrencyAmount(amount);
                    }
                }
            }
            return NullCurrencyAmount.Instance;
        }

        private class GameCurrency : ICurrency
        {
            private readonly GameCurrencyMessage _message;

            public GameCurrency(GameCurrencyMessage message)
            {
                _message = message;
            }

            public int CurrencyId { get { return _message.currencyId; } }
            public string Name { get { return _message.name; } }
            public string Thumbnail { get { return _message.displayImage; } }
        }
    }

    /// <summary>
    /// The game's currencies (system data): their names and images.
    /// </summary>
    public class GameCurrencyList : GameContextModel<GameCurrencyListMessage, GameCurrencyList>
    {
    }
}
