/*
 * Describes one currency shop entry: its price as a number, a string and an image, the reward
 * amount and currency type, the discount, the store product id and type, the banner, and a
 * purchase call.
 */
using System;
using Belsavel.Currency;
using Belsavel.Shop;

namespace Belsavel.CurrencyShop {
	
	public interface ICurrencyShopItem {
		
		string Name { get; }
        int Price { get; }
        string PriceString { get; }
        string PriceImage { get; }
        int RewardAmount { get; }
        CurrencyType RewardType { get; }
        int ItemId { get; }
        int Discount { get; }
        string ProductId { get; }
        StoreProductType ProductType { get; }
        string Image { get; }
        StoreProductBannerType BannerType { get; }
        
        /// <summary>
        /// The success and error callbacks each receive a string; the cancel callback takes no
        /// argument.
        /// </summary>
        void Purchase (Action <string> successCallback, Action <string> errorCallback, Action cancelCallback);
	}
}
