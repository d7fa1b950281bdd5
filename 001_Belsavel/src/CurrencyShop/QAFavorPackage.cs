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
        public QAFavorPackage(string productId)
        {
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
            get { return CurrencyType.Gems; }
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
    }
}
