using System.Collections;
using System.Collections.Generic;

using Belsavel.Items;

namespace Belsavel.Currency {
    /// <summary>
    /// Interface to determine what favor packages (by ID) to use when trying to
    /// fulfill a specific currency quantity need. Often used with the VO
    /// </summary>
    public interface ICurrencyPackageConverter {
        /// <summary>
        /// Cost in favor for covering quantityNeeded of the given currency.
        /// </summary>
        int FavorCostForCurrency (int quantityNeeded, CurrencyType currencyType);
        /// <summary>
        /// Amount rewarded for covering the same need.
        /// </summary>
        int RewardAmountForCurrency (int quantityNeeded, CurrencyType currencyType);
		/// <summary>
		/// Items to purchase in order to cover the need.
		/// </summary>
		IEnumerable <ItemMessage> PurchaseListForCurrency (int quantityNeeded, CurrencyType currencyType);
    }
}
