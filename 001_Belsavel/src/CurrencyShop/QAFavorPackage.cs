/*
 * Defines a test shop item in which every accessor returns a fixed value. It reports a gem reward
 * of 777 and the FavorPackage product type, with a Price of 0 and a text PriceString in place of a
 * real price.
 */
#pragma warning disable 429
#region Using Statements


using S8.Storeman;
using Belsavel.CurrencyShop;
using Belsavel.Currency;
using Belsavel.Shop;

#endregion

namespace Belsavel.CurrencyShop
{
    public partial class QAFavorPackage : ICurrencyShopItem
    {
        private string _productId;

        public QAFavorPackage(string productId)
        {
            _productId = productId;
        }

        #region ICurrencyShopItem Accessors
        public string Name
        {
            get { return "Haxxor Gems"; }
        }

        public int Price
        {
            // Price is 0 and PriceString is fixed text, so the shown price is not derived from
            // Price as it is in the other items.
            get { return 0; }
        }

        public string PriceString
        {
            get { return "Your Kidney"; }
        }

        public string PriceImage
        {
            get { return string.Empty; }
        }

        public int RewardAmount
        {
            get { return 777; }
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
            // Discount and ProductId use the same neutral zero and empty values that CoinPackage
            // returns for fields that do not apply.
            get { return 0; }
        }

        public string ProductId
        {
            get { return string.Empty; }
        }

        public string Image
        {
            get { return string.Empty; }
        }

        public StoreProductBannerType BannerType
        {
            get { return StoreProductBannerType.None; }
        }

        public StoreProductType ProductType
        {
            get { return StoreProductType.FavorPackage; }
        }
        #endregion

        /// <summary>
        /// Buys the store product of the id given at construction, as the other packages do: the
        /// store takes the payment, and an unknown product is an error.
        /// </summary>
        public void Purchase(System.Action<string> successCallback, System.Action<string> errorCallback, System.Action cancelCallback)
        {
            IStoreProduct storeProduct = StoreProductManager.Instance.ProductForProductId(_productId);
            if (storeProduct == null)
            {
                errorCallback("Unknown product " + _productId);
                return;
            }
            storeProduct.Purchase(() => successCallback(RewardAmount.ToString("n0")), errorCallback, cancelCallback);
        }
    }
}
