/*
 * Store product kinds with fixed codes; None is zero, so it is the default value.
 */
using Belsavel.Core;

namespace Belsavel.Shop
{
	public enum StoreProductType
	{
		None 				= 0,
        Bundle 				= 2,
		FavorPackage 		= 10,
		CoinPackage 		= 11,
		EnergyPackage		= 12,
		FoodPackage			= 13,
		Item				= 20,
	}
}
