/*
 * Sells coins for gems without any store call. Purchase checks the gem balance through
 * CurrencyManager, takes Price gems, adds RewardAmount coins, queues a BuyItemChangeEventMessage
 * for ItemId on ChangeEventController, and then reports through the callbacks. Name, Price and
 * ItemId all read BaseCoinPackage from the message given to the constructor, so that message must
 * be set before any of them or Purchase is used. Members that have no meaning for an in-game trade
 * return an empty string, zero or None.
 */
#region Using Statement
using UnityEngine;
using Belsavel.Shop;
using Belsavel.Currency;
using Belsavel.Core.ChangeEvents;
#endregion

namespace Belsavel.CurrencyShop
{
    public class CoinPackage : ICurrencyShopItem
    {
        #region Properties
        /// <summary>
        /// Protected, so a subclass that overrides RewardAmount can read the same package data.
        /// </summary>
        protected ICoinPackageMessage _coinPackageMessage;
        #endregion

        #region Constructor
        public CoinPackage(ICoinPackageMessage coinPackageMessage)
        {
            _coinPackageMessage = coinPackageMessage;
        }
        #endregion

        #region Accessors
        public string Name
        {
            get { return _coinPackageMessage.BaseCoinPackage.Name; }
        }

        public int Price
        {
            // FavorCost is charged in gems, as Purchase shows, not in coins.
            get { return _coinPackageMessage.BaseCoinPackage.FavorCost; }
        }

        public string PriceString
        {
            // The n0 format adds group separators and no decimals, so 1500 becomes "1,500" under
            // an en-US culture.
            get { return Price.ToString("n0"); }
        }

        public string PriceImage
        {
            get { return string.Empty; }
        }

        public virtual int RewardAmount
        {
            // By default one gem buys one coin, so a package with a Price of 500 grants 500 coins.
            get { return Price; }
        }

        public CurrencyType RewardType
        {
            get { return CurrencyType.CASH; }
        }

        public int ItemId
        {
            get { return _coinPackageMessage.BaseCoinPackage.ItemId; }
        }

        public int Discount
        {
            get { return 0; }
        }

        public string ProductId
        {
            get { return string.Empty; }
        }

        public StoreProductType ProductType
        {
            get { return StoreProductType.CoinPackage; }
        }

        public string Image
        {
            get { return string.Empty; }
        }

        public StoreProductBannerType BannerType
        {
            get { return StoreProductBannerType.None;}
        }

        #endregion

        #region Public Methods
        public void Purchase(System.Action<string> successCallback, System.Action<string> errorCallback, System.Action cancelCallback)
        {
            // If the player is short, no currency moves and no event is queued. Only errorCallback
            // runs, and cancelCallback is never called by this item.
            if (!CurrencyManager.Instance.CheckIfUserCanAfford(Price, CurrencyType.FAVORPOINTS))
            {
                errorCallback(PurchaseErrorMsg);
                return;
            }
            // Gems are taken before coins are added, and both happen before the event is queued,
            // so successCallback runs only after the balances have changed.
            CurrencyManager.Instance.SpendCurrency(Price, CurrencyType.FAVORPOINTS);
            CurrencyManager.Instance.AddCurrency(RewardAmount, CurrencyType.CASH);

            BuyItemChangeEventMessage buyItemChangeEvent = new BuyItemChangeEventMessage(ItemId);
            ChangeEventController.Instance.AddChangeEvent(buyItemChangeEvent);

            successCallback(PurchaseSuccessMsg);
        }

        private string PurchaseSuccessMsg
        {
            get { return "Got " + RewardAmount + " coins. Spent " + PriceString + " gems"; }
        }

        private string PurchaseErrorMsg
        {
            get { return "You do not have enough gems."; }
        }
        #endregion
    }
}
