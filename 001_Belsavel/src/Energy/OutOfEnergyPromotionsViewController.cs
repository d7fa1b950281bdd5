/*
 * Present does nothing when there is no promotion; otherwise it queues ShowView once per
 * controller type. ShowView builds the Dialog from prefabName, configures the view, shows the
 * dialog and subscribes this controller to its events. On dismiss, it removes ShowView from the
 * presentation queue, raises the static closed event and unsubscribes. The text fields and
 * prefabName are set by the caller before Present.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotionsViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		Dialog _dialog;

		/// <summary>
		/// Starts with an empty delegate, so raising it with no subscribers does not throw.
		/// </summary>
		public static event OutOfEnergyPromotionsDelegate OnOutOfEnergyPromotionsDialogClosed = delegate() {
		};

		public string prefabName;
		public string descriptionText;
		public string playText;
		public string installText;

		OutOfEnergyPromotionMessage _promotion;

		public OutOfEnergyPromotionMessage Promotion {
			get {
				if (_promotion == null) {
					// Caches the first non-null promotion on this controller; a later change to
					// CurrentPromotion does not reach it, while a null result is fetched again on
					// the next read.
					_promotion = GameContextModel<OutOfEnergyPromotionDictionaryMessage, OutOfEnergyPromotions>.Instance.CurrentPromotion;
				}
				return _promotion;
			}
		}

		public static void Present(OutOfEnergyPromotionsViewController controller,
		                           ViewPresentation presentationType)
		{
			if (controller.Promotion == null) {
				return;
			}

			// PushUnique is keyed by the controller type.
			ViewPresentationManager.Instance.PushUnique<OutOfEnergyPromotionsViewController>(controller.ShowView, presentationType);
		}

		void ShowView()
		{
			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefabName,
				delegate(Dialog dialog) {
					//view created
					var promoView = dialog.GetComponent<OutOfEnergyPromotionsView>();
					promoView.Configure(this);
					// Lets the back button hide the dialog.
					dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
					dialog.Show();

					dialog.SubscribeToViewEvents(this);
					_dialog = dialog;
				});
		}

		public void OnViewDismiss(GameObject view)
		{
			// The null check covers dismissal after the presentation manager is gone.
			if (ViewPresentationManager.Instance != null) {
				ViewPresentationManager.Instance.Remove(ShowView);
			}

			OnOutOfEnergyPromotionsDialogClosed();
			_dialog.UnsubscribeToViewEvents(this);
		}

		public void InstallOrPlay(Ads.UI.PromotionAdsLauncher launcher)
		{
			launcher.LaunchOrInstall(Promotion.appHandler, Promotion.installUrl);
		}

		//Delegates
		public delegate void OutOfEnergyPromotionsDelegate();
	}
}
