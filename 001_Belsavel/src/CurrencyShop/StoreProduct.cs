/*
 * Combines a server product message with the app store's product. The store supplies the id, price
 * text and description, while the server supplies amount, discount, banner, image and type. The
 * server's display name overrides the store title when it is set. Purchase hands the store's
 * transaction id to CachedTransactionManager.
 */
using System;
using System.Globalization;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// A product of the shop: what the server sells (amount, discount, banner) at the price the
    /// app store asks. Buying pays the app store, then has the server credit the purchase.
    /// </summary>
    public class StoreProduct : IStoreProduct
    {
        private readonly StoreProductMessage _message;
        private readonly IAPProduct _iapProduct;

        public StoreProduct(StoreProductMessage message, IAPProduct iapProduct)
        {
            _message = message;
            _iapProduct = iapProduct;
        }

        public string ProductId { get { return _iapProduct.productId; } }
        /// <summary>
        /// An empty or null display name falls back to the store's title.
        /// </summary>
        public string Title { get { return string.IsNullOrEmpty(_message.displayName) ? _iapProduct.title : _message.displayName; } }
        public string Price { get { return _iapProduct.price; } }
        public string Description { get { return _iapProduct.description; } }
        public string CurrencyCode { get { return _iapProduct.currencyCode; } }
        public string Image { get { return _message.productImage; } }
        public string FormattedPrice { get { return _iapProduct.formattedPrice; } }

        public float NumericPrice
        {
            get
            {
                float price;
                // Parses the store price with the invariant culture and thousands separators
                // allowed, so "1,234.50" gives 1234.5. A price that fails to parse, such as one
                // with a currency symbol, gives 0.
                float.TryParse(Price, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out price);
                return price;
            }
        }

        /// <summary>
        /// The raw price is used only when the formatted price is null; an empty formatted string
        /// is still returned.
        /// </summary>
        public string PriceString { get { return FormattedPrice ?? Price; } }
        public int Amount { get { return _message.amount; } }
        public int Discount { get { return _message.discount; } }
        public StoreProductBannerType BannerType { get { return (StoreProductBannerType)_message.bannerType; } }

        public bool IsBundle { get { return IsType(StoreProductType.Bundle); } }
        public bool IsFavorPackage { get { return IsType(StoreProductType.FavorPackage); } }
        public bool IsCoinPackage { get { return IsType(StoreProductType.CoinPackage); } }
        public bool IsEnergyPackage { get { return IsType(StoreProductType.EnergyPackage); } }
        public bool IsFoodPackage { get { return IsType(StoreProductType.FoodPackage); } }
        /// <summary>
        /// Bundles do not count here; IsPackage covers just the four package types.
        /// </summary>
        public bool IsPackage { get { return IsFavorPackage || IsCoinPackage || IsEnergyPackage || IsFoodPackage; } }

        /// <summary>
        /// Success comes once the server has taken the paid purchase; a purchase the store cancels
        /// or refuses never reaches the server.
        /// </summary>
        public void Purchase(Action successCallback, Action<string> errorCallback, Action cancelCallback)
        {
            // The store's success callback gives the transaction id, which is then cached and sent
            // to the server; the caller's success waits for the server's answer.
            IAPAdapter.Purchase(ProductId, transactionId => CachedTransactionManager.Instance.ProcessPurchase(ProductId, transactionId, successCallback, errorCallback), errorCallback, cancelCallback);
        }

        private bool IsType(StoreProductType type)
        {
            // The message holds the type as an int, which is compared with the enum's number.
            return _message.productType == (int)type;
        }
    }

    public static class StoreProductFactory
    {
        public static IStoreProduct MakeStoreProduct(StoreProductMessage message, IAPProduct iapProduct)
        {
            return new StoreProduct(message, iapProduct);
        }
    }
}
