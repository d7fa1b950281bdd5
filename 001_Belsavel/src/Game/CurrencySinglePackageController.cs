/*
 * Offers one favor package in a single-purchase dialog. The first constructor fetches the store
 * list and picks the package that best covers the FAVORPOINTS shortfall. The second wraps a given
 * package and looks up a base package for a second price string. Both raise the static
 * OnPackageRetrievedSuccess, and IsReady gates the formatted getters and PurchaseCurrencyItem
 * until _package is set. ShowView builds the dialog, and each purchase outcome dismisses the
 * processing overlay, hides the dialog and forwards to the caller's Post*Action.
 */
namespace Belsavel.Game
{
	using UnityEngine;
	using System;

	using Belsavel.CurrencyShop;
	using Belsavel.Currency;
	using Belsavel.UI;
	using Belsavel.Core;
	using Belsavel.Core.GameContext;
	using Belsavel.Shop;
	using Belsavel.BundlePacks;

	public class CurrencySinglePackageController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		public delegate void OnPackageRetrieved();
		/// <summary>
		/// These start as no-ops, and constructor arguments are appended with +=, so invoking one
		/// runs the no-op and then the caller's action.
		/// </summary>
		public Action				PostPurchaseSuccessAction			= () => {};
		public Action				PostPurchaseCancelAction			= () => {};
		public Action				PostPurchaseErrorAction				= () => {};

		/// <summary>
		/// Static, so every subscriber hears about every controller's package, not only the
		/// controller it created.
		/// </summary>
		public static event OnPackageRetrieved OnPackageRetrievedSuccess = () => {};

		private Dialog 				_dialog								= null;
		private FavorPackage 		_package							= null;
		private FavorPackage 		_basePackage						= null;
		/// <summary>
		/// Set when the product request fails. ShowView and OnViewShowEnd then hide the dialog
		/// instead of leaving it open.
		/// </summary>
		private bool				_iapRequestFailed					= false;
		/// <summary>
		/// Records that this controller paused the game, so OnViewDismiss undoes only a pause it
		/// made.
		/// </summary>
		private bool				_setGamePaused						= false;
		public string 				prefabName;

		public CurrencySinglePackageController(int requiredAmount, Action PostPurchaseSuccessAction_, Action PostPurchaseCancelAction_, Action PostPurchaseErrorAction_)
		{
			if (PostPurchaseSuccessAction_ != null)
			{
				PostPurchaseSuccessAction += PostPurchaseSuccessAction_;
			}

			if (PostPurchaseCancelAction_ != null)
			{
				PostPurchaseCancelAction += PostPurchaseCancelAction_;
			}

			if (PostPurchaseErrorAction_ != null)
			{
				PostPurchaseErrorAction += PostPurchaseErrorAction_;
			}

			_package = null;
			StoreProductManager.Instance.RequestStoreProductList(productList => {
				// Shortfall is requiredAmount minus held points. A product wins if it is first,
				// covers the shortfall more tightly, or falls short by less while nothing covers
				// it. With required 500, points 100 and amounts 100, 500, 1200, the diffs are
				// -300, 100, 800. 100 is taken first, 500 replaces it because it covers, and 1200
				// is looser, so 500 wins.
				int packageDiff = Int32.MaxValue;
				IStoreProduct selectedProduct = null;
				int gems = CurrencyManager.Instance.CurrencyAmount(CurrencyType.FAVORPOINTS);
				int proposedAmount = requiredAmount - gems;
				for (int i = 0; i < productList.Length; ++i)
				{
					IStoreProduct iterProduct = productList[i];
					int diff = iterProduct.Amount - (proposedAmount);
					if (selectedProduct == null || ((diff >= 0) && (diff < packageDiff || packageDiff < 0)) || (diff < 0 && packageDiff < 0 && diff > packageDiff))
					{
						packageDiff = diff;
						selectedProduct = iterProduct;
					}
				}

				_package = new FavorPackage(selectedProduct);
				if (CurrencySinglePackageController.OnPackageRetrievedSuccess != null)
				{
					CurrencySinglePackageController.OnPackageRetrievedSuccess();
				}
			}, () => {
				// The error message's button runs PostPurchaseErrorAction. The flag makes a
				// current or later ShowView hide its dialog.
				_iapRequestFailed = true;

				MessageViewController errorController = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
					GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("IAP:LOAD_PRODUCT_FAILURE"), "MessageDialog", null, null, PostPurchaseErrorAction);
				MessageViewController.Present(errorController, ViewPresentation.Immediate);
			});
		}

		public CurrencySinglePackageController(FavorPackage package)
		{
			_package = package;
			// _basePackage stays null when no base id is mapped, which makes
			// GetFormattedBasePriceString return empty.
			string basePackageId = StoreProductManager.Instance.BaseProductIdForTypeAndProductId(StoreProductType.FavorPackage, _package.ProductId);
			if (!string.IsNullOrEmpty(basePackageId))
			{
				IStoreProduct rawProduct = StoreProductManager.Instance.ProductForProductId(basePackageId);
				_basePackage = new FavorPackage(rawProduct);
			}

			// Fires synchronously inside the constructor, before the caller can present this
			// controller.
			if(CurrencySinglePackageController.OnPackageRetrievedSuccess != null)
			{
				CurrencySinglePackageController.OnPackageRetrievedSuccess();
			}
		}

		void IViewShowEndSubscriber.OnViewShowEnd(GameObject view)
		{
			// Covers a request failure that arrives while the dialog is already showing.
			if (_iapRequestFailed && _dialog != null)
			{
				_dialog.Hide();
			}
		}
		
		public static void Present(CurrencySinglePackageController controller, ViewPresentation presentationType)
		{
			// Uses plain Push, unlike the shop's PushUnique, so several of these can be queued.
			ViewPresentationManager.Instance.Push(controller.ShowView, presentationType);
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefabName, (dialog) =>
				{
					_dialog = dialog;
					if (_iapRequestFailed)
					{
						// Subscribes before hiding so OnViewDismiss still runs its cleanup for the
						// hidden dialog.
						dialog.SubscribeToViewEvents(this);
						dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
						_dialog.Hide();
						return;
					}
					if(ApplicationController.Instance.IsGameActive())
          {
						_setGamePaused = true;
						AppGameController.Instance.SetPaused(true);
          }
					CurrencySinglePackageView view = dialog.gameObject.GetComponent<CurrencySinglePackageView>();
					view.Configure(this);
					dialog.SubscribeToViewEvents(this);

					dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
					dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

					dialog.Show();
				});
		}

		public bool IsReady()
		{
			return _package != null;
		}

		public string GetFormattedAmountString()
		{
			if (IsReady())
			{
				// Formats with group separators from the current culture, so 1500 becomes "1,500"
				// under an English culture.
				return string.Format("{0:n0}", _package.RewardAmount);
			}
			else
			{
				return string.Empty;
			}
		}

		public string GetFormattedPriceString()
		{
			if (IsReady())
			{
				return _package.PriceString;
			}
			else
			{
				return string.Empty;
			}
		}

		public string GetFormattedBasePriceString()
		{
			if (IsReady())
			{
				if (_basePackage != null)
				{
					return _basePackage.PriceString;
				}
			}
			return string.Empty;
		}
		
		public void PurchaseCurrencyItem()
		{
			// When not ready, reports an error without hiding the dialog or starting a purchase.
			if (!IsReady())
			{
				PostPurchaseErrorAction();
				return;
			}
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
			// Each callback below first dismisses the processing overlay shown here.
			_package.Purchase(PurchaseSuccessCallback, PurchaseErrorCallback, CancelPurchaseCallback);
		}

		public void CancelPurchase()
		{
			_dialog.Hide();
			this.PostPurchaseCancelAction();
		}

		private void PurchaseSuccessCallback( string successMsg )
		{
			ProcessingViewController.Dismiss();

			// Shows the package amount, then hides the dialog and reports success only when that
			// message is confirmed.
			MessageViewController successController = new MessageViewController(null, GetFormattedAmountString(), "GemsPurchasedDialog", null, null, () =>
			{
				_dialog.Hide();
				this.PostPurchaseSuccessAction();
			}, null, false);
			MessageViewController.Present(successController, ViewPresentation.Immediate);
		}
		
		private void PurchaseErrorCallback( string errorMsg )
		{
			ProcessingViewController.Dismiss();

			// Hiding and reporting the error wait until the message is confirmed; cancel below
			// hides at once.
			Action okAction = () =>
			{
				_dialog.Hide();
				PostPurchaseErrorAction();
			};

			MessageViewController errorController = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
				GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("CURRENCY_PURCHASED:FAILED"), "MessageDialog", null, null, okAction);
			MessageViewController.Present(errorController, ViewPresentation.Immediate);
		}
		
		private void CancelPurchaseCallback()
		{
			ProcessingViewController.Dismiss();
			_dialog.Hide();
			this.PostPurchaseCancelAction();
		}

		public void OnViewDismiss(GameObject view)
		{
			// Unpauses only if this controller made the pause and the game is still active.
			if(ApplicationController.Instance.IsGameActive() && _setGamePaused)
			{
				AppGameController.Instance.SetPaused(false);
			}

			if(ViewPresentationManager.Instance != null)
			{
				ViewPresentationManager.Instance.Remove(this.ShowView);
			}
			// Unsubscribes last, after the presentation entry is cleared.
			_dialog.UnsubscribeToViewEvents(this);
		}
	}
}
