/*
 * Shows a dialog listing what a purchased bundle pack contained and runs an optional callback when
 * it closes. Present queues ShowView with the presentation manager. ShowView builds the dialog,
 * gives its view the content list and subscribes this controller to the dialog's events.
 * OnViewDismiss removes the queued entry, runs the callback and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.CurrencyShop;
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.BundlePacks.UI {
	public class BundlePackPurchasedViewController : IViewEventSubscriber, IViewDismissSubscriber
	{		
		private Dialog _dialog;
		private List<BundlePackContentMessage> _content;
		private System.Action _confirmPositive;
		
		public BundlePackPurchasedViewController(List<BundlePackContentMessage> content, System.Action confirmPositiveCallback = null) {
			_content = content;
			// A null callback is replaced with an empty delegate, so OnViewDismiss can invoke it
			// without checking for null.
			_confirmPositive = confirmPositiveCallback ?? delegate { };
		}
		
		public static void Present(BundlePackPurchasedViewController controller, ViewPresentation type) {
			ViewPresentationManager.Instance.Push(controller.ShowView, type);
		}
		
		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("BundlePackPurchasedDialog", delegate(Dialog dialog) {
				_dialog = dialog;
				BundlePackPurchasedView view = dialog.gameObject.GetComponent<BundlePackPurchasedView>();
				view.Configure(new BundlePackPurchasedConfig(){
					controller = this,
					content = _content
				});
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();
				dialog.Show();
			});
		}
		
		public void CloseDialog() {
			// Works only after ShowView's creation callback has run, because that callback is what
			// assigns _dialog.
			_dialog.Hide();
		}
		
		#region IViewDismissSubscriber Implementation
		
		public void OnViewDismiss(GameObject view)
		{
			if (ViewPresentationManager.Instance != null) {
				ViewPresentationManager.Instance.Remove(ShowView);
			}
			
			_confirmPositive();
			_dialog.UnsubscribeToViewEvents(this);
		}
		
		#endregion
	}
}
