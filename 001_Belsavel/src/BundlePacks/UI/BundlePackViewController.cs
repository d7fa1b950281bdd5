/*
 * Presents the bundle pack offer dialog and carries out its purchase. Present first asks
 * BundlePacksManager whether the pack should be shown, then fetches the store product list. It
 * queues ShowView only when both the pack product and its base product resolve. ShowView builds
 * the config from BundlePacksInfo and those products. The view calls back into Purchase, which
 * runs the store purchase behind a processing dialog and, on success, hands over to the
 * purchased-contents dialog.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.CurrencyShop;
using Belsavel.Items;
using Belsavel.DisplayNotice;
using Belsavel.Core;

namespace Belsavel.BundlePacks.UI {
	public class BundlePackViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{		
		private Dialog _dialog;
		private Callback _purchaseCallback;
		private IStoreProduct _product;
		private IStoreProduct _baseProduct;
		private bool _showErrorDialog;
		
		/// <summary>
		/// No purchase callback, and error dialogs suppressed.
		/// </summary>
		public BundlePackViewController() : this(null, false) {}
		
		public BundlePackViewController(Callback purchaseCallback, bool showErrorDialog) {
			_purchaseCallback = purchaseCallback;
			_showErrorDialog = showErrorDialog;
		}
		
		/// <summary>
		/// The notice message is not used; ShowView fills the dialog from BundlePacksInfo instead.
		/// </summary>
		public void SetNoticeMessage(INoticeMessage inputMessage) {}
		
		public void Present(ViewPresentation type) {
			if (!BundlePacksManager.Instance.ShouldShowBundlePack()) {
				return;
			}
			
			// Both product ids must resolve. A missing product or a failed list request ends the
			// flow without showing the offer.
			StoreProductManager.Instance.RequestStoreProductList(delegate(IStoreProduct[] productList) {
				_product = StoreProductManager.Instance.ProductForProductId(BundlePacksInfo.Instance.ProductId);
				_baseProduct = StoreProductManager.Instance.ProductForProductId(BundlePacksInfo.Instance.OldProductId);
				
				if(_product == null) {
					ShowErrorDialogIfNeeded("Store product doesn't exist: "+BundlePacksInfo.Instance.ProductId);
					return;
				}
				if(_baseProduct == null) {
					ShowErrorDialogIfNeeded("Store product doesn't exist: "+BundlePacksInfo.Instance.OldProductId);
					return;
				}
				
				ViewPresentationManager.Instance.Push(ShowView, type);		
			}, delegate {
				ShowErrorDialogIfNeeded("Failed to request storeproducts");
			}, false);
		}
		
		private void ShowView()
		{	
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("BundlePackDialog", delegate(Dialog dialog) {
				_dialog = dialog;
				BundlePackView view = dialog.gameObject.GetComponent<BundlePackView>();
				BundlePackConfig config = new BundlePackConfig(){
					controller = this,
					showTimer = BundlePacksInfo.Instance.ShouldShowTimer(),
					timeLeft = (int)BundlePacksInfo.Instance.TimeLeft,
					labelInsteadOfTimer = AppStrings.Instance.StringForKey(BundlePacksInfo.Instance.LabelInPlaceOfTimer),
					content = BundlePacksInfo.Instance.Content,
					title = AppStrings.Instance.StringForKey(BundlePacksInfo.Instance.Title),
					product = _product,
					baseProduct = _baseProduct,
					discount = _product.Discount
				};
				
				// A zero store discount falls back to the configured displayed discount, so the
				// sale tag can still appear. For example, a store discount of 0 with
				// DisplayedDiscount 20 shows the 20 value.
				if(config.discount == 0) {
					config.discount = BundlePacksInfo.Instance.DisplayedDiscount;
				}
				
				view.Configure(config);
				
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();
				dialog.Show();
			});
		}
		
		public void CloseDialog() {
			_dialog.Hide();
		}
		
		public void Purchase(BundlePackConfig config) {
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));

			BundlePackStoreProduct product = new BundlePackStoreProduct(config.product);
			product.Purchase(delegate(string result) {
				// On success the pack is marked purchased, then the caller's callback runs. The
				// processing and offer dialogs then close before the purchased-contents dialog is
				// presented immediately with the same content list.
				BundlePacksManager.Instance.MarkUserBundlePackAsPurchased();
				
				if(_purchaseCallback != null) {
					_purchaseCallback();
				}
				
				ProcessingViewController.Dismiss();
				CloseDialog();
				
				BundlePackPurchasedViewController.Present(new BundlePackPurchasedViewController(BundlePacksInfo.Instance.Content), ViewPresentation.Immediate);
			}, PurchaseErrorCallback, CancelPurchaseCallback);
		}
		
		/// <summary>
		/// A failed purchase dismisses only the processing dialog, so the offer dialog stays open.
		/// </summary>
		private void PurchaseErrorCallback(string result) {
			ProcessingViewController.Dismiss();
			
			ShowErrorDialogIfNeeded("Failed to purchase bundlepack: "+result);
		}
		
		/// <summary>
		/// Does nothing unless the controller was built with showErrorDialog true. When shown, the
		/// dialog uses the generic failure header and product-load failure strings.
		/// </summary>
		private void ShowErrorDialogIfNeeded(string assertMessage) {
			if(!_showErrorDialog) { return; }
			
			MessageViewController controller = new MessageViewController(AppStrings.Instance.StringForKey("DIALOG:HEADER_FAILURE"),  AppStrings.Instance.StringForKey("IAP:LOAD_PRODUCT_FAILURE"));
			MessageViewController.Present(controller);
		}
		
		/// <summary>
		/// Cancelling closes the offer dialog as well as the processing dialog, unlike a purchase
		/// error.
		/// </summary>
		private void CancelPurchaseCallback() {
			ProcessingViewController.Dismiss();
			CloseDialog();
		}
		
		#region IViewDismissSubscriber Implementation
		
		/// <summary>
		/// Removes the queued ShowView entry when the presentation manager still exists, then stops
		/// receiving the dialog's events.
		/// </summary>
		public void OnViewDismiss(GameObject view)
		{
			if (ViewPresentationManager.Instance != null) {
				ViewPresentationManager.Instance.Remove(ShowView);
			}
			
			_dialog.UnsubscribeToViewEvents(this);
		}
		
		#endregion
	}
}
