/*
 * Renders one shop row and runs its purchase. CurrencyItemView.Configure switches between a bundle
 * layout, filled from bundle pack content and the item dictionary, and a gem-package layout with
 * image, optional banner, price and amount. Update animates the banner sprite over time. The buy
 * button forwards to CurrencyItemViewController, which shows a processing overlay and calls the
 * item's Purchase. Per outcome, it dismisses the overlay and shows a success, bundle or error view
 * before running its Post*Action.
 */
namespace Belsavel.Game.UI
{
	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using System.Collections.Generic;

	using Belsavel.CurrencyShop;
	using Belsavel.Core;
	using Belsavel.Core.GameContext;
	using Belsavel.Shop;
	using Belsavel.UI;

	public class CurrencyItemView : MonoBehaviour, IConfigurable<CurrencyItemViewController>
	{
		[SerializeField] private Image		_itemImage				= null;

		[SerializeField] private Image					_saleBanner				= null;
		[SerializeField] private FontController			_saleBannerTextMesh		= null;

		// price for item
		[SerializeField] private FontController			_currentPrice			= null;

		// currency amount received for the item
		[SerializeField] private FontController			_currencyAmount			= null;

		// bundle pack layout
		[SerializeField] private GameObject				_bundlePackView			= null;

		[SerializeField] private GameObject				_gemPackageView			= null;

		[SerializeField] private Image					_bundlePackGemIcon;
		[SerializeField] private Image					_bundlePackLivesIcon;
		[SerializeField] private Image					_bundlePackBoostIcon;
		[SerializeField] private FontController			_bundlePackGemText;
		[SerializeField] private FontController			_bundlePackLivesText;
		[SerializeField] private FontController			_bundlePackBoostText;

		/// <summary>
		/// Serialized badge animation rate; at 0 the frame index stays 0.
		/// </summary>
		[SerializeField] int BADGE_FRAMES_PER_SECOND;

		CurrencyItemViewController _controller = null;

		/// <summary>
		/// Badge frames are numbered 0 to 10.
		/// </summary>
		static int BADGE_NUMBER_OF_FRAMES = 11;
		/// <summary>
		/// Starts at -1 so the first Update always loads a sprite.
		/// </summary>
		int currentBadgeImageIndex = -1;

		public void Update()
		{
			// The local shadows the field, which holds the last loaded frame. At rate 15 and 2.0
			// seconds, floor(30) is 30 and 30 % 11 is 8, which loads MostPopular_Badge_00008.png.
			int currentBadgeImageIndex = (int)Math.Floor(Time.time * BADGE_FRAMES_PER_SECOND);
			currentBadgeImageIndex = currentBadgeImageIndex % BADGE_NUMBER_OF_FRAMES;

			// Loads only when the frame changes, and does so whether or not the banner is active.
			if ( currentBadgeImageIndex != this.currentBadgeImageIndex )
			{
				string badgePath = String.Format("MostPopular_Badge_{0:00000}.png", currentBadgeImageIndex);
				_saleBanner.AsyncLoadSprite(badgePath);
				this.currentBadgeImageIndex = currentBadgeImageIndex;
			}
		}

		public void Configure(CurrencyItemViewController controller)
		{
			_controller = controller;

			if(_controller.item.ProductType == StoreProductType.Bundle)
			{
				_gemPackageView.SetActive(false);
				_bundlePackView.SetActive(true);

				// The banner is always on for bundles.
				_saleBanner.gameObject.SetActive(true);

				List<Belsavel.BundlePacks.BundlePackContentMessage> bundlePackContentList = GameContextModel<Belsavel.BundlePacks.BundlePacksInfoMessage, Belsavel.BundlePacks.BundlePacksInfo>.Instance.Content;

				// Each content entry goes into the gem, lives or boost slot by bonus type.
				// Anything that is not gems or infinite energy lands in boost, and a later entry
				// of the same kind overwrites an earlier one.
				for(int i = 0; i < bundlePackContentList.Count; i ++)
				{
					Belsavel.BundlePacks.BundlePackContentMessage bundlePackContent = bundlePackContentList[i];
					Belsavel.Items.IItemMessage item = GameContextModel<Belsavel.Items.ItemDictionaryMessage, Belsavel.Items.ItemList>.Instance.LoadById(bundlePackContent.itemId);
					AppItemMessage appItem = (item as AppItemMessage);

					if(appItem.bonusType == BonusType.BonusTypeGems)
					{
						_bundlePackGemIcon.AsyncLoadSprite(item.BaseItem.icon);

						_bundlePackGemText.text = string.Format("x{0}", bundlePackContent.quantity);
					}
					else if(appItem.bonusType == BonusType.BonusTypeInfiniteEnergy)
					{
						_bundlePackLivesIcon.AsyncLoadSprite(item.BaseItem.icon);

						// Lives quantity goes through a localized string that takes the quantity
						// as an argument, instead of the xN format.
						_bundlePackLivesText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BUNDLEPACKS:LIVES:HRS", bundlePackContent.quantity);
					}
					else
					{
						_bundlePackBoostIcon.AsyncLoadSprite(item.BaseItem.icon);

						_bundlePackBoostText.text = string.Format("x{0}", bundlePackContent.quantity);
					}
				}

				_currentPrice.text = controller.item.PriceString;
				_currencyAmount.text = string.Format("{0:n0}", controller.item.RewardAmount);
			}
			else
			{
				_gemPackageView.SetActive(true);
				_bundlePackView.SetActive(false);

				_itemImage.AsyncLoadSprite(controller.imageName);
				// check if this item is on sale
				if (controller.item.Name != null)
				{
						_saleBanner.gameObject.SetActive(true);
				}
				else
				{
						_saleBanner.gameObject.SetActive(false);
				}
				_saleBannerTextMesh.text = controller.item.Name;
				_currentPrice.text = controller.item.PriceString;
				_currencyAmount.text = string.Format("{0:n0}", controller.item.RewardAmount);
			}
		}

		public void OnBuyButtonPressed()
		{
			_controller.OnBuyButtonPressed();
		}
	}

	/// <summary>
	/// Holds one row's item and purchase flow, filled by CurrencyShopViewController.SetupRow.
	/// There, the Post*Action fields point to the shop's OnPurchase handlers.
	/// </summary>
	public class CurrencyItemViewController
	{
		public Action 				PostPurchaseSuccessAction			= () => {};
		public Action 				PostPurchaseCancelAction			= () => {};
		public Action 				PostPurchaseErrorAction				= () => {};

		public ICurrencyShopItem 	item;
		public ICurrencyShopItem 	baseItem;
		public string				imageName;

		public void OnBuyButtonPressed()
		{
			// The overlay appears before Purchase starts, and each callback below dismisses it.
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
			item.Purchase(PurchaseSuccessCallback, PurchaseErrorCallback, CancelPurchaseCallback);
		}

		private void PurchaseSuccessCallback( string successMsg )
		{
			ProcessingViewController.Dismiss();

			// Only FavorPackage and Bundle get a follow-up. For any other type the overlay closes
			// and no Post*Action runs.
			if(item.ProductType == StoreProductType.FavorPackage)
			{
				// Shows the successMsg from the purchase and reports success only once the message
				// is confirmed.
				MessageViewController successController = new MessageViewController(null, successMsg, "GemsPurchasedDialog", null, null, () =>
					{
						if(PostPurchaseSuccessAction != null)
						{
							PostPurchaseSuccessAction();
						}
					}, null, false);

				MessageViewController.Present(successController);
			}
			else if(item.ProductType == StoreProductType.Bundle)
			{
				// Marks the bundle as bought before showing the purchased view, whose close
				// callback reports success.
				Belsavel.BundlePacks.BundlePacksManager.Instance.MarkUserBundlePackAsPurchased();

				Belsavel.BundlePacks.UI.BundlePackPurchasedViewController.Present(new Belsavel.BundlePacks.UI.BundlePackPurchasedViewController(GameContextModel<Belsavel.BundlePacks.BundlePacksInfoMessage, Belsavel.BundlePacks.BundlePacksInfo>.Instance.Content, () => {
					if(PostPurchaseSuccessAction != null)
					{
						PostPurchaseSuccessAction();
					}
				}), ViewPresentation.Immediate);
			}
		}

		private void PurchaseErrorCallback( string errorMsg )
		{
			ProcessingViewController.Dismiss();

			Action okAction = () =>
			{
				if(PostPurchaseErrorAction != null)
				{
					PostPurchaseErrorAction();
				}
			};

			MessageViewController errorController = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
				GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("CURRENCY_PURCHASED:FAILED"), "MessageDialog", null, null, okAction);
			// The error is reported only after this message is confirmed, whereas cancel below
			// reports at once.
			MessageViewController.Present(errorController);
		}

		private void CancelPurchaseCallback()
		{
			ProcessingViewController.Dismiss();

			if(PostPurchaseCancelAction != null)
			{
					PostPurchaseCancelAction();
			}
		}
	}
}
