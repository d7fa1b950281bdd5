using System.Collections.Generic;
using Belsavel.CurrencyShop;

namespace Belsavel.BundlePacks.UI
{
	/// <summary>
	/// What the bundle-pack dialog shows: the offer's contents, its price and sale, and its timer.
	/// </summary>
	public class BundlePackConfig
	{
		public BundlePackViewController controller;
		public bool showTimer;
		public int timeLeft;
		public string labelInsteadOfTimer;
		public List<BundlePackContentMessage> content;
		public string title;
		public IStoreProduct product;
		public IStoreProduct baseProduct;
		public int discount;
	}

	/// <summary>
	/// What the dialog shown after buying a bundle pack lists.
	/// </summary>
	public class BundlePackPurchasedConfig
	{
		public BundlePackPurchasedViewController controller;
		public List<BundlePackContentMessage> content;
	}
}
