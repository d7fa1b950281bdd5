/*
 * Drives the HUD. Present builds the "HUDRootView" prefab on the "HUDCanvas" view manager and
 * hands this controller to its HUDView. The view then polls here for energy, timer and currency
 * values, which are read from the game-context models. When built with a WorldMapController, the
 * controller subscribes to that controller's show and hide events to toggle the HUD, and
 * RemoveListeners drops those subscriptions. The HUD's buttons call back here to open the currency
 * and energy stores.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game.UI;
using Belsavel.UI;
using Belsavel.Energy;
using UnityEngine;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game {
	public class HUDViewController {
		
		private WorldMapController _worldMapController;
		private ViewManager _hudViewManager;

		private HUDView _hudView;

		/// <summary>
		/// A null world map controller is allowed; the HUD then never receives show or hide events.
		/// </summary>
		public HUDViewController(WorldMapController worldMapController = null) {
			_worldMapController = worldMapController;
			this.AddListeners();
		}
		
		public static void Present(HUDViewController controller) {
			controller.ShowView();
		}

		void ShowView() {
			// View creation finishes in the callback, so _hudView stays null until the
			// "HUDRootView" prefab is ready.
			_hudViewManager = ViewManagerRegistry.NamedViewManager("HUDCanvas");
			_hudViewManager.Create<RootView>("HUDRootView", delegate(RootView rootView) {
				_hudView = rootView.GetComponent<HUDView>();
				_hudView.Configure(this);
				this.AddListeners();	
			});
		}

		/// <summary>
		/// Each handler is removed before it is added, so there is one subscription per handler.
		/// Without this, the call from the constructor plus the second call after view creation
		/// would make ShowHUD and HideHUD run twice.
		/// </summary>
		private void AddListeners() {
			if(_worldMapController != null) {
				_worldMapController.HUDShouldShow -= ShowHUD;
				_worldMapController.HUDShouldHide -= HideHUD;
				_worldMapController.HUDShouldShow += ShowHUD;
				_worldMapController.HUDShouldHide += HideHUD;
			}
		}
		
		public void RemoveListeners() {
			if(_worldMapController != null) {
				_worldMapController.HUDShouldShow -= ShowHUD;
				_worldMapController.HUDShouldHide -= HideHUD;
			}
		}

		/// <summary>
		/// When moveToTop is true, the HUD's view manager object is also raised to the top of the
		/// main view manager.
		/// </summary>
		private void ShowHUD(bool moveToTop) {
			_hudView.gameObject.SetActive(true);
			if (moveToTop) {
				ViewManagerRegistry.MainViewManager.MoveToTop(_hudViewManager.gameObject);
			}
		}
		
		private void HideHUD() {
			if(_hudView != null && _hudView.gameObject != null) {
				_hudView.gameObject.SetActive(false);
			}
		}
		
		/******************** DIALOG PRESENTATION ********************/
		public void ShowCurrencyStore() {
			CurrencyShopViewController.Present(new CurrencyShopViewController {
				dialogPrefabName = "GemStoreDialog",
				normalItemViewPrefabName = "CurrencyItemView",
				saleItemViewPrefabName = "CurrencySaleItemView"
			}, ViewPresentation.Immediate);
		}
			
		public void ShowEnergyStore() {
			// The main canvas snapshot is taken before the store is presented. The dialog shown
			// after a successful purchase gets a SnapshotRemovalBehavior and back-button hiding.
			MainCanvasSnapshotter.PauseAndDisplay();
			EnergyStoreViewController.Present(new EnergyStoreViewController() {
				dialogName = "EnergyAskFriendDialog",
				showOutOfEnergyPromotionDialog = GameContextModel<AppConstantsMessage, AppConstants>.Instance.UseOutOfEnergyPromotion,
				PostPurchaseSuccessAction = delegate() {
					ViewManagerRegistry.MainViewManager.Create<Dialog>("EnergyRefilledDialog", delegate(Dialog dialog) {
						dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
						dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
						dialog.Show();
					});
				}
			});
		}
		/******************** END DIALOG PRESENTATION ********************/
		
		/******************** ENERGY ********************/
		public int GetCurrentEnergy() {
			return GameContextModel<IUserInfoMessage, EnergyManager>.Instance.Energy();
		}
		
		public bool IsInfiniteEnergyActive() {
			return GameContextModel<IUserInfoMessage, EnergyManager>.Instance.IsInfiniteEnergyActive();
		}
		
		public bool IsEnergyFull() {
			// Any count at or above the maximum counts as full.
			return this.GetCurrentEnergy() >= GameContextModel<IUserInfoMessage, EnergyManager>.Instance.MaxEnergy();
		}
		
		/// <summary>
		/// With infinite energy active, this shows the time until it stops, including hours only
		/// when at least one whole hour remains; for example, 3725 seconds fills the localized
		/// "INFINITE_ENERGY:TIME_UNTIL_STOP" string with 1, 2, 5. Otherwise it shows the wait for
		/// the next energy point: 95 seconds gives "+1 in 01:35", and a zero wait gives an empty
		/// string.
		/// </summary>
		public string GetFormattedEnergyCountdownString() {
			if(this.IsInfiniteEnergyActive()) {
				int timeLeft = GameContextModel<IUserInfoMessage, EnergyManager>.Instance.TimeUntilInfiniteEnergyStop();
				TimeSpan ts = TimeSpan.FromSeconds(timeLeft);
				if ((int)ts.TotalHours > 0)
				{
					return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("INFINITE_ENERGY:TIME_UNTIL_STOP"), (int)ts.TotalHours, ts.Minutes, ts.Seconds);
				}
				else
				{
					return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("INFINITE_ENERGY:TIME_UNTIL_STOP_NO_HOURS"), ts.Minutes, ts.Seconds);
				}
			} else {
				int timeLeft = GameContextModel<IUserInfoMessage, EnergyManager>.Instance.TimeUntilNextEnergy();
				if (timeLeft == 0) {
					return string.Empty;
				} 
				TimeSpan ts = TimeSpan.FromSeconds (timeLeft);
				return string.Format ("+1 in {0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
			}
		}

		/******************** END ENERGY ********************/
	
		/******************** CURRENCY ********************/
		public int GetCurrentCurrency() {
			// The HUD currency counter shows the user's FavorAmount.
			return GameContextModel<IUserInfoMessage, UserInfo>.Instance.FavorAmount;
		}
		/******************** END CURRENCY *******************/
	}
}
