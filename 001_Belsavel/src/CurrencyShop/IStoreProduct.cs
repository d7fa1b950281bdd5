/*
 * Defines a banner enum and the store product contract. The contract covers identity and text, the
 * price in several forms, amount and discount, flags for bundle and package kinds, and a purchase
 * call with success, error and cancel callbacks.
 */
using System;

namespace Belsavel.CurrencyShop
{
	/// <summary>
	/// None is the first member, so it is the default banner.
	/// </summary>
	public enum StoreProductBannerType {
		None,
		BestValue,
		MostPopular
	}
	
	public interface IStoreProduct {
		
		string ProductId { get; }

		string Title { get; }

		string Price { get; }

		string Description { get; }

		string CurrencyCode { get; }

		string Image { get; }
		
		string FormattedPrice { get; }
		float NumericPrice { get; }

        string PriceString { get; }

        int Amount { get; }

        int Discount { get; }

        StoreProductBannerType BannerType { get; }

		bool IsBundle { get; }

		bool IsFavorPackage { get; }

        bool IsCoinPackage { get; }

        bool IsEnergyPackage { get; }

        bool IsFoodPackage { get; }

        bool IsPackage { get; }

        /// <summary>
        /// Unlike ICurrencyShopItem.Purchase, the success callback here takes no string.
        /// </summary>
        void Purchase(Action successCallback, Action<string> errorCallback, Action cancelCallback);
	} // end IStoreProduct
} // end Belsavel.CurrencyShop
