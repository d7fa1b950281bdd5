/*
 * Drives the currency shop dialog. Present queues the dialog only when store products exist;
 * otherwise it shows an error message. ShowView builds the dialog and hands this controller to
 * CurrencyShopView, which makes it the table's data source. When the view starts,
 * PresentCurrencyItems fetches products and MakeCurrencyShopItemList filters and orders them into
 * _items. The reloaded table then pulls row count, size and cells through the ITableViewDataSource
 * methods. Each row's purchase outcome returns to the OnPurchase handlers, which hide the dialog
 * and forward to the caller's Post*Action.
 */
namespace Belsavel.Game
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	using Belsavel.BundlePacks;
	using Belsavel.UI;
	using Belsavel.Core;
	using Belsavel.Core.GameContext;
	using Belsavel.Currency;
	using Belsavel.CurrencyShop;
	using Belsavel.Shop;

	public class CurrencyShopViewController : ITableViewDataSource, IViewEventSubscriber, IViewDismissSubscriber
	{
		public string					dialogPrefabName;
		public string					normalItemViewPrefabName;
		public string					saleItemViewPrefabName;

		/// <summary>
		/// These default to no-op lambdas, so the null checks below only matter if a caller assigns
		/// null.
		/// </summary>
		public Action					PostPurchaseSuccessAction			= () => {};
		public Action					PostPurchaseCancelAction			= () => {};		
		public Action					PostPurchaseErrorAction				= () => {};	

		private Dialog 					_dialog;
		private CurrencyShopView		_shopView;
		/// <summary>
		/// Stays empty until the product request in PresentCurrencyItems succeeds, so the table
		/// reports zero rows before then.
		/// </summary>
		private List<ICurrencyShopItem>	_items								= new List<ICurrencyShopItem>();

		/// <summary>
		/// Shared by every row, so each cell is 450 by 124 whatever its index.
		/// </summary>
		private static Vector2 			_cellSize							= new Vector2( 450, 124 );
		

		int ITableViewDataSource.GetNumberOfCellsForTableView(TableViewBase tableView)
		{
			return _items.Count;
		}
		
		Vector2 ITableViewDataSource.GetSizeForCellInTableView(TableViewBase tableView, int index)
		{
			return _cellSize;
		}
		
		GameObject ITableViewDataSource.GetCellForIndexInTableView(TableViewBase tableView, int index)
		{
			// Reuse names are per index, so the recycled cell for row 3 can only be the one first
			// built as CurrencyShopRow_3.
			string cellName = "CurrencyShopRow_" + index;
			GameObject gameObject = tableView.GetReusableCell(cellName);

			if (gameObject == null)
			{
				// A new cell is returned at once as an empty RectTransform object. The prefab
				// loads into it, and SetupRow fills it only in the load callback.
				gameObject = new GameObject(cellName, new Type[] { typeof( RectTransform ) } );
				ICurrencyShopItem item = _items[index];

				// The prefab is chosen only when the cell is created, so a reused cell keeps the
				// layout it was built with. The sale layout needs both a positive Discount and a
				// base product to compare against.
				string prefabName = normalItemViewPrefabName;
				// determine if we need to instantiate a sale item
				if (item.Discount > 0  && BaseItem( item ) != null)
				{
					prefabName = saleItemViewPrefabName;
				}

				PrefabLoader.InstantiateOnObject(gameObject, prefabName, (loadedObject) =>
				{
					SetupRow(loadedObject, index);
				}, string.Empty);
			}
			else
			{
				// An existing cell already holds its prefab and is refilled synchronously.
				SetupRow(gameObject, index);
			}

			return gameObject;
		}

		public static void Present(CurrencyShopViewController controller, ViewPresentation type)
		{
			// Without a loaded product list the shop is not queued. An error message is presented
			// instead, and its OK action runs PostPurchaseErrorAction.
			if (StoreProductManager.Instance.HasProducts())
			{
				ViewPresentationManager.Instance.PushUnique<CurrencyShopViewController>(controller.ShowView, type);
			}
			else
			{
				Action okAction = () =>
				{
					if(controller.PostPurchaseErrorAction != null)
					{
						controller.PostPurchaseErrorAction();
					}
				};

				MessageViewController errorController = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DIALOG:HEADER_FAILURE"),
					GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("IAP:LOAD_PRODUCT_FAILURE"), "MessageDialog", null, null, okAction, null, true);
				MessageViewController.Present(errorController, type);
			}
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>(dialogPrefabName, (dialog) =>
			{
				// _dialog is needed later by the purchase handlers, CancelPurchase and
				// OnViewDismiss to hide the dialog and unsubscribe.
				_dialog = dialog;

				// Pauses only while the game is active; OnViewDismiss makes the matching check
				// before unpausing.
				if(ApplicationController.Instance.IsGameActive())
        {
          AppGameController.Instance.SetPaused(true);
        }
				_shopView = dialog.gameObject.GetComponent<CurrencyShopView>();
				// CurrencyShopView.Start calls back through the controller set here, and
				// PresentCurrencyItems refreshes _shopView, so both references must exist before
				// loading begins.
				_shopView.Configure(this);

				// Scrolls the first table found, inactive ones included, back to the top.
				dialog.GetComponentsInChildren<VerticalTableView>(true)[0].ScrollY = 0f;

				// This subscription is what routes OnViewDismiss back to this controller.
				dialog.SubscribeToViewEvents(this);

				dialog.GetOrAddComponent<AndroidBackNoOpBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				_dialog.Show();
			});
		}

		private IStoreProduct BaseItem( ICurrencyShopItem item )
		{
			// Finds the product this item is discounted from, or returns null when no base id is
			// mapped for its type and id.
			string baseProductId = StoreProductManager.Instance.BaseProductIdForTypeAndProductId(item.ProductType, item.ProductId);
			if (!string.IsNullOrEmpty(baseProductId))
			{
				IStoreProduct rawProduct = StoreProductManager.Instance.ProductForProductId(baseProductId);
				
				return rawProduct;
			}
			
			return null;
		}
		
		private void SetupRow(GameObject loadedObject, int index)
		{
			// Runs for fresh cells after the prefab loads and for reused cells directly. It
			// returns silently when the object has no CurrencyItemView.
			Game.UI.CurrencyItemView view = loadedObject.GetComponentInChildren<Game.UI.CurrencyItemView>();
			if (view == null)
			{
				return;
			}

			ICurrencyShopItem currentItem = _items[index];
			ICurrencyShopItem baseItem = null;
			
			IStoreProduct storeProduct = BaseItem(currentItem);
			if (storeProduct != null)
			{
				// The base item takes the current item's type, so it stays null for any type other
				// than FavorPackage or Bundle.
				baseItem = MakeCurrencyShopItemForProduct( storeProduct, currentItem.ProductType );
			}

			// Falls back to this image when the item's Image is null or empty.
			string imageName = "icon_store_package_1.png";
			if (!String.IsNullOrEmpty(currentItem.Image))
			{
				imageName = currentItem.Image;
			}

			// Row outcomes go to this controller's handlers, which close the whole shop dialog
			// before forwarding.
			view.Configure(new Game.UI.CurrencyItemViewController() {
				item = currentItem,
				baseItem = baseItem,
				imageName = imageName,
				PostPurchaseSuccessAction = OnPurchaseSuccess,
				PostPurchaseCancelAction = OnPurchaseCancel,
				PostPurchaseErrorAction = OnPurchaseError
			});
		}

		public void PresentCurrencyItems()
		{
			// On success, _items is replaced wholesale and the table reloaded. On failure, only
			// PostPurchaseErrorAction runs and _items keeps its previous contents.
			StoreProductManager.Instance.RequestStoreProductList(productList => {
				_items = MakeCurrencyShopItemList(productList);
				_shopView.Refresh();
			}, () => {
				if(PostPurchaseErrorAction != null)
				{	
					PostPurchaseErrorAction();
				}
			});
		}

		private List<ICurrencyShopItem> MakeCurrencyShopItemList(IStoreProduct[] storeProductList)
		{
			List<ICurrencyShopItem> itemList = new List<ICurrencyShopItem>();

			// Null when the bundle pack should not show, so the equality test below matches no
			// product with a non-null id.
			string bundlePackProductId = BundlePacksManager.Instance.ShouldShowBundlePack() ? GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.ProductId : null;
			ICurrencyShopItem bundlePack = null;

			foreach (StoreProduct storeProduct in storeProductList)
			{
				// Products listed under FavorPackage are added only if IsFavorPackage is set.
				// Because of the else, they are never tested as the bundle, and if several
				// products match the bundle id the last one wins.
				if (StoreProductManager.Instance.ProductIdIncludedForTypeAndProductId(StoreProductType.FavorPackage, storeProduct.ProductId ))
				{
					if (storeProduct.IsFavorPackage)
					{
						itemList.Add( MakeCurrencyShopItemForProduct( storeProduct, StoreProductType.FavorPackage ) );
					}
				}
				else if(String.Equals(storeProduct.ProductId, bundlePackProductId))
				{
					bundlePack = MakeCurrencyShopItemForProduct( storeProduct, StoreProductType.Bundle );
				}
			}

			// Sorts by ascending Price, so prices 4.99, 0.99 and 1.99 become 0.99, 1.99, 4.99. The
			// bundle is inserted after sorting so it stays at row 0.
			itemList.Sort((itemA, itemB) => itemA.Price.CompareTo(itemB.Price));

			if(bundlePack != null)
			{
				itemList.Insert(0, bundlePack);
			}

			return itemList;
		}

		private ICurrencyShopItem MakeCurrencyShopItemForProduct( IStoreProduct storeProduct, StoreProductType productType )
		{
			if (productType == StoreProductType.FavorPackage)
			{
				return new FavorPackage(storeProduct);
			}
			else if(productType == StoreProductType.Bundle)
			{
				return new BundlePackStoreProduct(storeProduct);
			}

			// Any other product type yields null.
			return null;
		}

		public void OnPurchaseSuccess()
		{
			// Hides the dialog before forwarding, so the caller's action runs with the shop
			// already closing.
			_dialog.Hide();
			if(PostPurchaseSuccessAction != null)
			{
				PostPurchaseSuccessAction();
			}
		}

		public void OnPurchaseCancel()
		{
			_dialog.Hide();
			if(PostPurchaseCancelAction != null)
			{
				PostPurchaseCancelAction();
			}
		}

		public void OnPurchaseError()
		{
			_dialog.Hide();
			if(PostPurchaseErrorAction != null)
			{
				PostPurchaseErrorAction();
			}
		}

		public void CancelPurchase()
		{
			// Same effect as OnPurchaseCancel, but reached from CurrencyShopView rather than from
			// a row.
			_dialog.Hide();

			if(PostPurchaseCancelAction != null)
			{
				PostPurchaseCancelAction();
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			// Unpauses whenever the game is active now, without tracking whether this controller
			// paused it.
			if(ApplicationController.Instance.IsGameActive())
			{
				AppGameController.Instance.SetPaused(false);
			}

			// Unsubscribing stops further view callbacks, and the ShowView entry is then cleared
			// if a presentation manager still exists.
			_dialog.UnsubscribeToViewEvents(this);

			if(ViewPresentationManager.Instance != null)
			{
				ViewPresentationManager.Instance.Remove(this.ShowView);
			}
		}
	}
}
