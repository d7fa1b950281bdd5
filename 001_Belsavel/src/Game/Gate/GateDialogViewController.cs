/*
 * Drives the gate dialog for one gate source. Present queues ShowView with the view presentation
 * manager. When that runs, ShowView freezes the main canvas snapshot, builds the "ViralGateDialog"
 * dialog, hands its GateDialogView this controller and subscribes to the dialog's view events.
 * While the dialog is up, it hides itself when a gate complete dialog is destroyed. On dismissal
 * it drops any still-queued ShowView, unsubscribes and raises the static destroy event. The query
 * and action methods read gate state from GateManager, mostly by _sourceId.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Gate;
using Belsavel.Social;
using Belsavel.Currency;
using Belsavel.Game.UI;

namespace Belsavel.Game.Gate
{
	public class GateDialogViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
	{
		private GateDialogView _gateDialogView;
		/// <summary>
		/// The gate source whose friends, maturity time and gem cost the dialog reads; it is fixed
		/// at construction.
		/// </summary>
		private int _sourceId;
		
		public delegate void GateDialogViewStatusDelegate();
		
		/// <summary>
		/// Both events start with an empty delegate, so they can be raised without a null check
		/// even when nobody subscribes.
		/// </summary>
		public static event GateDialogViewStatusDelegate OnGateDialogViewCreate = delegate { };
		public static event GateDialogViewStatusDelegate OnGateDialogViewDestroy = delegate { };
		
		public GateDialogViewController(int sourceId)
		{
			_sourceId = sourceId;
		}
		
		public static void Present(GateDialogViewController controller, ViewPresentation type)
		{
			// Wraps ShowView in a gate action, so the gate action's duplicate and displacement
			// rules apply. The dialog is only built when the manager runs the action.
			var action = new GatePresentViewAction<GateDialogViewController>(controller.ShowView);
			Singleton<ViewPresentationManager>.Instance.Push(action, type);
		}
		
		public int CurrentSourceId()
		{
			return _sourceId;
		}
		
		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			// The view is set up inside the creation callback, so _gateDialogView stays null until
			// this runs; UpdateFavorAmount and HideDialogView check for that.
			ViewManagerRegistry.MainViewManager.Create<Dialog>("ViralGateDialog", delegate(Dialog dialog) {
				_gateDialogView = dialog.gameObject.GetComponent<GateDialogView>();
				_gateDialogView.Configure(this);
				
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
				
				// keep track of the view in static class
				OnGateDialogViewCreate();
				// This is added here and removed in OnViewDismiss. While the dialog exists, the
				// destruction of a gate complete dialog, such as the one PassGate presents, also
				// hides this one.
				GateCompleteDialogViewController.OnGateCompleteDialogViewDestroy += HideDialogView;
			});
		}

		void HideDialogView()
		{
			if (_gateDialogView != null)
			{
				_gateDialogView.Hide();
			}
		}
		
		public void OnViewShowBegin(GameObject view)
		{
			// This relies on _gateDialogView having been assigned in the ShowView callback before
			// dialog.Show() was called.
			_gateDialogView.UpdateProfilePictures();
		}
		
		public void OnViewDismiss(GameObject view)
		{
			// dismiss the queued up popup for gate 
			if (Singleton<ViewPresentationManager>.Instance != null)
			{
				// Drops any queued presentation of ShowView, so the dialog does not come back
				// after dismissal. The null check covers a missing manager instance.
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
			
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
			
			// clean up static class
			OnGateDialogViewDestroy();
			GateCompleteDialogViewController.OnGateCompleteDialogViewDestroy -= HideDialogView;
		}

		public List<string> GetAcceptedFriends()
		{
			return GateManager.Instance.FriendsCollectedForGate(_sourceId);
		}
		
		public int GateTimeToMature()
		{
			IGate gate = GateManager.Instance.GateForSourceId(_sourceId);
			return GateManager.Instance.TimeToMature(gate);
		}
		
		public int GateGemCost()
		{
			IGate gate = GateManager.Instance.GateForSourceId(_sourceId);
			return GateManager.Instance.FavorCostToPassGate(gate);
		}
		
		public bool PassGate(bool withGems)
		{
			// This passes whichever gate GateManager treats as current, not one looked up by
			// _sourceId. On success an immediate completion popup opens, and its later destruction
			// hides this dialog through HideDialogView.
			bool success = GateManager.Instance.PassCurrentGate(withGems);
			
			if (success)
			{
				// show success in a small popup
				GateCompleteDialogViewController.Present(new GateCompleteDialogViewController(), ViewPresentation.Immediate);
			}
			
			return success;
		}

		public void UpdateFavorAmount()
		{
			// This uses Unity's object truth test, so it is false both before the view exists and
			// after its object has been destroyed.
			if (_gateDialogView)
			{
				_gateDialogView.UpdateFavorAmount();
			}
		}

		public void ShowCurrencyStore()
		{
			CurrencyShopViewController.Present(new CurrencyShopViewController {
				dialogPrefabName = "GemStoreDialog",
				normalItemViewPrefabName = "CurrencyItemView",
				saleItemViewPrefabName = "CurrencySaleItemView",
				PostPurchaseSuccessAction = delegate {
					// After a gem purchase the dialog's favor display is refreshed to show the new
					// balance.
					UpdateFavorAmount();
				},
			}, Belsavel.UI.ViewPresentation.Immediate);
		}
		
		private void FacebookLoginSuccess()
		{
			if (_gateDialogView)
			{
				_gateDialogView.FacebookLoginSuccess();
			}
			
			AppFacebookManager.Instance.ShowFBConnectSuccess();
		}
		
		public void FacebookLogin()
		{
			// Logs in only when not already connected. Success runs FacebookLoginSuccess; no
			// failure callback is given.
			if(!FacebookManager.Instance.IsConnected())
			{
				AppFacebookManager.Instance.Login(FacebookLoginSuccess, null);
			}
		}
	}
}
