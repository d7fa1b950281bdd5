/*
 * Buys and uses items by recording change events. A purchase checks whether the player can afford
 * favorCost times quantity in favor points. If not, the gem store opens and the check is retried
 * after a store purchase. A completed purchase spends the points, queues a buy change event and
 * then runs the success callback. Using an item only queues a use change event.
 */
using System;

using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

using Belsavel.UI;

using Belsavel.Audio;
using Belsavel.Currency;
using Belsavel.Game.ChangeEvents;
using Belsavel.Gate;
using Belsavel.Items;

namespace Belsavel.Game
{
	public class ItemManager
	{
		public ItemManager ()
		{
		}

		/// <summary>
		/// This overload passes no levelId or endGameBundleId, so the purchase records the defaults
		/// 0 and -1.
		/// </summary>
		public static void BuyItem(int itemId, int quantity, Action postPurchaseSuccessAction = null,
		                    Action postPurchaseErrorAction = null, Action postPurchaseCancelAction = null)
		{
			AppItemMessage item = GameContextModel<ItemDictionaryMessage, AppItemList>.Instance.LoadById(itemId);
			BuyItem(item, quantity, postPurchaseSuccessAction: postPurchaseSuccessAction,
				postPurchaseErrorAction: postPurchaseErrorAction, postPurchaseCancelAction: postPurchaseCancelAction);
		}

		public static void BuyItem(AppItemMessage item, int quantity, int levelId = 0, int endGameBundleId = -1, Action postPurchaseSuccessAction = null,
		                           Action postPurchaseErrorAction = null, Action postPurchaseCancelAction = null)
		{
			// A null item returns without opening the store and without running any callback.
			if(item == null) return;
			// Example: a favorCost of 30 with quantity 3 gives 90 points, which are both checked
			// here and later spent.
			int totalCost = item.favorCost * quantity;
			
			if(!CurrencyManager.Instance.CheckIfUserCanAfford(totalCost, CurrencyType.FAVORPOINTS))
			{
				CurrencyShopViewController.Present(new CurrencyShopViewController
				                                   {
														dialogPrefabName = "GemStoreDialog",
														normalItemViewPrefabName = "CurrencyItemView",
														saleItemViewPrefabName = "CurrencySaleItemView",
                                                        PostPurchaseSuccessAction = delegate {
                                                            // This re-checks after the store purchase because
                                                            // the bought amount may still fall short. Example:
                                                            // the cost is 90, the player has 40 and buys 30,
                                                            // reaching 70, so the cancel action runs and nothing
                                                            // is bought.
                                                            if( CurrencyManager.Instance.CheckIfUserCanAfford(totalCost, CurrencyType.FAVORPOINTS) ) {
                                                                PurchaseSuccessful(totalCost, item.BaseItem.itemId, quantity, postPurchaseSuccessAction, endGameBundleId, levelId);
                                                            }
                                                            else if (postPurchaseCancelAction != null) {
                                                                postPurchaseCancelAction();
                                                            }
                                                        },
                                                        PostPurchaseCancelAction = postPurchaseCancelAction,
                                                        PostPurchaseErrorAction = postPurchaseErrorAction,
				                                   }, ViewPresentation.Immediate);

				// No purchase happens now. It can only complete through the store's success
				// callback.
				return;
			}

			PurchaseSuccessful(totalCost, item.BaseItem.itemId, quantity, postPurchaseSuccessAction, endGameBundleId, levelId);
		}

		/// <summary>
		/// Note the parameter order: endGameBundleId comes before levelId, the reverse of BuyItem.
		/// Currency is spent before the event is queued and the callback runs.
		/// </summary>
		private static void PurchaseSuccessful(int totalCost, int itemId, int quantity, Action postPurchaseSuccessAction, int endGameBundleId = -1, int levelId = 0)
		{
			CurrencyManager.Instance.SpendCurrency(totalCost, CurrencyType.FAVORPOINTS);
			AppBuyItemChangeEventMessage buyItemChangeEvent = new AppBuyItemChangeEventMessage();
			buyItemChangeEvent.itemId = itemId;
			buyItemChangeEvent.quantity = quantity;
			buyItemChangeEvent.endGameBundleId = endGameBundleId;
			buyItemChangeEvent.levelId = levelId;
			ChangeEventController.Instance.AddChangeEvent(buyItemChangeEvent);
			if( postPurchaseSuccessAction != null ) {
				postPurchaseSuccessAction();
			}
		}

		/// <summary>
		/// This checks no balance or inventory and always returns true. The item's bonusType is
		/// stored as an int.
		/// </summary>
		public static bool UseItem(AppItemMessage item, int quantity, int levelId = 0)
		{
			AppUseItemChangeEventMessage useItemEvent = new AppUseItemChangeEventMessage();
			useItemEvent.itemId = item.baseItem.itemId;
			useItemEvent.bonusType = (int)item.bonusType;
			useItemEvent.quantity = quantity;
			useItemEvent.levelId = levelId;
			ChangeEventController.Instance.AddChangeEvent(useItemEvent);
			
			return true;
		}
	}
}
