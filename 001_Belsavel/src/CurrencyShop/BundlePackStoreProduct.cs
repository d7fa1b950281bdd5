/*
 * Adapts a store bundle product to the currency shop item contract. Most properties read straight
 * through to the wrapped IStoreProduct. Reward type, item id and product type are fixed values.
 * Purchase forwards to the product and turns its success into a message with the formatted reward
 * amount.
 */
using System;
using Belsavel.Currency;
using Belsavel.Shop;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.CurrencyShop
{
    public class BundlePackStoreProduct : ICurrencyShopItem
    {
        private IStoreProduct _storeProduct;

        public string Name
        {
            get
            {
                // Both a null title and an empty title give null, never an empty string.
                if (!string.IsNullOrEmpty(_storeProduct.Title))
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
                // The product's numeric price; an unparsable price reports 0.
                var price = _storeProduct.NumericPrice;
                // Converts to hundredths. For example "4.99" parses to about 498.99997, which
                // rounds to 499.
                return Mathf.RoundToInt(price * 100);
            }
        }

        public string PriceString { get => _storeProduct.PriceString; }

        public string PriceImage { get => string.Empty; }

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

        public int Discount { get { return _storeProduct.Discount; } }
        public string ProductId { get { return _storeProduct.ProductId; } }
        public StoreProductType ProductType { get { return StoreProductType.Bundle; } }
        public string Image { get { return _storeProduct.Image; } }
        public StoreProductBannerType BannerType { get { return _storeProduct.BannerType; } }

        public BundlePackStoreProduct(IStoreProduct storeProduct)
        {
            _storeProduct = storeProduct;
        }

        public void Purchase(Action<string> successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            // Only success is wrapped. Error and cancel callbacks pass through unchanged.
            Action successAction = () => successCallback(PurchaseSuccessMsg);
            _storeProduct.Purchase(successAction, errorCallback, cancelCallback);
        }

        /// <summary>
        /// Formats with group separators and no decimals in the current culture, for example 1200
        /// becomes "1,200".
        /// </summary>
        public string PurchaseSuccessMsg { get { return RewardAmount.ToString("n0"); } }
    }
}
