/*
 * Shows the gate-completed dialog through the presentation queue. Present pushes ShowView, which
 * pauses behind a canvas snapshot, then creates the "ViralGateCompleted" dialog, adds back-button
 * and snapshot-removal behaviours, subscribes to its events and shows it. On dismiss, ShowView is
 * taken out of the queue, the subscription is dropped and the static destroy event fires.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.S8Log;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game.ChangeEvents;
using Belsavel.Social;
using Belsavel.Game.Gate;
using Belsavel.Puzzle;
using UI = Belsavel.UI;
using Belsavel.UI;
namespace Belsavel.Game.Gate
{
	public class GateCompleteDialogViewController : Belsavel.UI.IViewEventSubscriber, Belsavel.UI.IViewDismissSubscriber
	{
		public delegate void GateCompleteDialogViewStatusDelegate();
		/// <summary>
		/// The empty default delegate lets the event be raised when nothing has subscribed.
		/// </summary>
		public static event GateCompleteDialogViewStatusDelegate OnGateCompleteDialogViewDestroy = delegate() {};
		
		static public void Present(GateCompleteDialogViewController controller, Belsavel.UI.ViewPresentation type)
		{	// Since this controller subscribes to FB login events, I don't want it to stick around in the presenter when it's
			// not going to be shown....
			Singleton<Belsavel.UI.ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		void ShowView()
		{
			Belsavel.UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			Belsavel.UI.ViewManagerRegistry.MainViewManager.Create<Belsavel.UI.Dialog>("ViralGateCompleted", delegate(Belsavel.UI.Dialog newView)
			{
				newView.GetOrAddComponent<Belsavel.UI.AndroidBackDefaultHideBehavior>();
				newView.GetOrAddComponent<SnapshotRemovalBehavior>();
		        
				//To receive FacebookLogin message
				newView.SubscribeToViewEvents(this);
		        
				newView.Show();
			});
		}
		
		#region UI.IViewDismissSubscriber
		
		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			if (Belsavel.UI.ViewPresentationManager.Instance != null)
			{
				// Removing ShowView keeps a queued presentation of this controller from showing
				// after dismissal.
				Belsavel.UI.ViewPresentationManager.Instance.Remove(ShowView);
			}
			// This assumes the dismissed view carries a Dialog component.
			view.GetComponent<Belsavel.UI.Dialog>().UnsubscribeToViewEvents(this);
			OnGateCompleteDialogViewDestroy();
		}
		#endregion
	}
}
