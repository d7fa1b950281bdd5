/*
 * Wraps an app-store IStoreProduct as a shop item that sells gems for real money. Most accessors
 * pass product fields straight through, while Price turns the store's price text into a whole
 * number of hundredths. Purchase hands the work to the product and wraps only the success path, so
 * the caller gets a message built from RewardAmount. Errors and cancellation reach the caller's
 * callbacks unchanged.
 */
#pragma warning disable 429

#region Using Statements

using System;
using UnityEngine;
using Belsavel.Shop;
using Belsavel.Currency;

#endregion

namespace Belsavel.CurrencyShop
{
    public class FavorPackage : ICurrencyShopItem
    {
        private IStoreProduct _storeProduct;

        public FavorPackage(IStoreProduct storeProduct)
        {
            _storeProduct = storeProduct;
        }

        #region ICurrencyShopItem Accessors
        public string Name
        {
            get 
            {
                // An empty title becomes null, so callers see a single value for a missing name.
                if (!String.IsNullOrEmpty(_storeProduct.Title))
                {
                    return _storeProduct.Title;
                }
                return null;
            }
        }

        public int Price
        {
            get 
            {
                // The product's numeric price; an unparsable price gives 0. For example, "4.99"
                // gives 4.99 * 100 = 499.
                float result = _storeProduct.NumericPrice;
                return Mathf.RoundToInt(result * 100f);
            }
        }

        public string PriceString
        {
            get { 
                return _storeProduct.PriceString; }
        }

        public string PriceImage
        {
            get { return string.Empty; }
        }

        public int RewardAmount
        {
            get { return _storeProduct.Amount; }
        }

        public CurrencyType RewardType
        {
            get { return CurrencyType.FAVORPOINTS; }
        }

        public int ItemId
        {
            get { return 0; }
        }

        public int Discount
        {
            get { return _storeProduct.Discount; }
        }

        public string ProductId
        {
            get { return _storeProduct.ProductId; }
        }

        public StoreProductType ProductType
        {
            get { return StoreProductType.FavorPackage; }
        }

        public string Image
        {
            get { return _storeProduct.Image; }
        }

        public StoreProductBannerType BannerType
        {
            get { return _storeProduct.BannerType; }
        }


        #endregion
        
        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            // The product's success callback takes no arguments, so this closure adds the reward
            // message before it calls the caller's successCallback.
            Action onPurchased = () =>
            {
                successCallback(PurchaseSuccessMsg);
            };
            _storeProduct.Purchase(onPurchased, errorCallback, cancelCallback);
        }

        public string PurchaseSuccessMsg
        {
            get {
                // The message is only the formatted gem count, so 1200 shows as "1,200" under an
                // en-US culture.
                return RewardAmount.ToString("n0");
            }
        }

        
    }
    
}
