/*
 * Drives the energy store dialog. Present queues ShowView, which builds the dialog, configures its
 * EnergyStoreView with this controller and shows it. The view reads energy, timer and cost through
 * the accessors. The accessors cache their strings so a new string is built only when the value
 * changes. Purchase, cancel and Facebook login paths hide the dialog and then call one of the
 * three post-purchase actions. When the dialog is dismissed, OnViewDismiss unsubscribes and, if
 * energy is at zero, may queue a bundle pack or a promotion dialog.
 */
using System;
using System.Collections;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.BundlePacks;
using Belsavel.BundlePacks.UI;
using Belsavel.Energy;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
	public class EnergyStoreViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		public string dialogName;
		public bool showOutOfEnergyPromotionDialog = false;

		/// <summary>
		/// The post-purchase actions default to empty delegates, so they can be invoked without a
		/// null check.
		/// </summary>
		public Action PostPurchaseSuccessAction = delegate() { 
		};
		public Action PostPurchaseCancelAction = delegate() { 
		};
		public Action PostPurchaseErrorAction = delegate() { 
		};

		private Dialog _dialog = null;
		/// <summary>
		/// -1 marks the cached energy string as stale.
		/// </summary>
		private int _cachedEnergy = -1;
		private TimeSpan _cachedTimerTimeSpan;
		private string _cachedTimerString;
		private string _cachedEnergyString;

		public static void Present(EnergyStoreViewController controller)
		{
			// PushUnique is keyed by this controller type, and ShowView is the delegate that
			// OnViewDismiss later removes from the manager.
			ViewPresentationManager.Instance.PushUnique<EnergyStoreViewController>(controller.ShowView, ViewPresentation.Immediate);
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			// _dialog is set only inside this creation callback. Until it runs, HideDialog and the
			// login callbacks find _dialog null and do nothing.
			ViewManagerRegistry.MainViewManager.Create<Dialog>(dialogName, delegate(Dialog dialog) {
				_dialog = dialog;
				dialog.gameObject.SetActive(true);
				var energyStoreView = dialog.gameObject.GetComponent<EnergyStoreView>();
				energyStoreView.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}

		#region Energy Accessors
		public AppItemMessage EnergyItem()
		{
			return AppItemList.Instance.LoadById(AppConstants.Instance.EnergyRefillItemId);
		}

		public AppItemMessage InfiniteEnergyItem()
		{
			return AppItemList.Instance.LoadById(AppConstants.Instance.InfiniteEnergyItemId);
		}

		public string TimeToNextEnergy()
		{
			if (EnergyManager.Instance.IsInfiniteEnergyActive ())
			{
				return string.Empty;
			}

			TimeSpan timeUntilNextEnergy = TimeSpan.FromSeconds(EnergyManager.Instance.TimeUntilNextEnergy());

			// The formatted string is rebuilt only when the remaining time changes. For example,
			// 125 seconds gives "+1 in 02:05".
			if (!timeUntilNextEnergy.Equals(_cachedTimerTimeSpan))
			{
				_cachedTimerTimeSpan = timeUntilNextEnergy;
				_cachedTimerString = string.Format("+1 in {0:D2}:{1:D2}", timeUntilNextEnergy.Minutes, timeUntilNextEnergy.Seconds);
			}
			return _cachedTimerString;
		}

		public int CurrentEnergy()
		{
			if (EnergyManager.Instance.IsInfiniteEnergyActive ())
			{
				// While infinite energy is active, the store reports full energy. This makes
				// shouldHideBuyEnergyButton return true.
				return EnergyManager.Instance.MaxEnergy();
			}
			else
			{
				return EnergyManager.Instance.Energy ();
			}
		}

		public string CurrentEnergyAsString()
		{
			if (EnergyManager.Instance.IsInfiniteEnergyActive ())
			{
				_cachedEnergyString = "∞";
				// Resetting the cache to -1 makes the first finite reading after infinite energy
				// ends differ from the cache, so the number string replaces "∞".
				_cachedEnergy = -1;
			}
			else
			{
				var currentEnergy = CurrentEnergy();
				if ( _cachedEnergy != currentEnergy )
				{
					_cachedEnergy = currentEnergy;
					_cachedEnergyString = _cachedEnergy.ToString();
				}
			}

			return _cachedEnergyString;
		}
		#endregion

		#region Events
		public int EnergyItemCost()
		{
			return EnergyItem().favorCost;
		}

		public IEnumerator BuyEnergyAfterFrame()
		{
			// Waits one frame before buying, so the purchase starts on the frame after the login
			// callback.
			yield return null;
			BuyEnergy();
		}

		public void BuyEnergy()
		{
			// Success credits the item's bonusAmount as energy before hiding the dialog. All three
			// outcomes hide the dialog first and then call their matching action.
			ItemManager.BuyItem(AppConstants.Instance.EnergyRefillItemId, 1, delegate() {
				EnergyManager.Instance.AddToEnergy((int)EnergyItem().bonusAmount, false);
				HideDialog();
				PostPurchaseSuccessAction();
			},
			delegate() {
				HideDialog();
				PostPurchaseErrorAction();
			},
			delegate() {
				HideDialog();
				PostPurchaseCancelAction();
			});
		}

		public void CancelPurchase()
		{
			HideDialog();
			PostPurchaseCancelAction();
		}

		public void FacebookConnectAndBuyEnergy(bool shouldBuyEnergy = true)
		{
			// Only when the login incentive applies can a successful login go straight on to
			// buying. Otherwise, the dialog is just reconfigured so the view reflects the
			// logged-in state.
			if(AppFacebookManager.Instance.ShouldAwardLoginIncentive())
			{
				AppFacebookManager.Instance.Login(
					() => {
						if (shouldBuyEnergy && _dialog != null)
						{
							_dialog.StartCoroutine(BuyEnergyAfterFrame());
						}
						else if (_dialog != null)
						{
							_dialog.GetComponent<EnergyStoreView>().Configure(this);
						}
					},
					null
				);
			}
			else
			{
				AppFacebookManager.Instance.Login(
					() => {
						if(_dialog != null)
						{
							_dialog.GetComponent<EnergyStoreView>().Configure(this);
						}
					},
					null
				);
			}
		}

		private void HideDialog()
		{
			// This also checks the dialog's GameObject, since a Unity object that has been
			// destroyed compares equal to null.
			if (_dialog != null && _dialog.gameObject != null)
			{
				_dialog.Hide();
			}
		}

		public void ShowRequestLivesDialog()
		{
			SocialDialogHelper.ShowDialogWithType(SocialDialogType.AskForLives, ViewPresentation.Immediate);
		} 

		public bool shouldHideBuyEnergyButton()
		{
			if(CurrentEnergy() < EnergyManager.Instance.MaxEnergy())
			{
				return false;	
			}
			else
			{
				return true;
			}
		}

		//IViewDismissSubscriber
		public void OnViewDismiss(GameObject view)
		{
			if (ViewPresentationManager.Instance != null)
			{
				ViewPresentationManager.Instance.Remove(ShowView);
			}
			
			if(_dialog != null)
			{
				_dialog.UnsubscribeToViewEvents(this);
			}

			// Zero energy at dismissal (a cancelled or failed purchase, for example) triggers the
			// follow-up offers. Both can be queued, and both use background presentation.
			if (CurrentEnergy() == 0)
			{
				//Show BundlePack
				if(AppConstants.Instance.OutOfEnergyBundlePackDisplayEnabled && BundlePacksManager.Instance.ShouldShowBundlePack())
				{ 
					var controller = new BundlePackViewController(null, true);
					controller.Present(ViewPresentation.Background);
				}

				if( showOutOfEnergyPromotionDialog )
				{
					OutOfEnergyPromotionsViewController outOfEnergyPromotionDialog = new OutOfEnergyPromotionsViewController();
					outOfEnergyPromotionDialog.prefabName = "OutOfEnergyPromotionDialog";
					outOfEnergyPromotionDialog.descriptionText = AppStrings.Instance.StringForKey("XPROMO_ENERGY_DESCRIPTION");
					outOfEnergyPromotionDialog.playText = AppStrings.Instance.StringForKey("GENERIC_WORD:PLAY");
					outOfEnergyPromotionDialog.installText = AppStrings.Instance.StringForKey("GENERIC_WORD:INSTALL");
					OutOfEnergyPromotionsViewController.Present(outOfEnergyPromotionDialog, ViewPresentation.Background);
				}
			}
		}
		#endregion
	}
}
