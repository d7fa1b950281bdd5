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
using Belsavel.Localization;
using UI = Belsavel.UI;
namespace Belsavel.Game.Gate
{
	public class GateCompleteDialogViewController : UI.IViewEventSubscriber, UI.IViewDismissSubscriber
	{
		public delegate void GateCompleteDialogViewStatusDelegate();
		public static event GateCompleteDialogViewStatusDelegate OnGateCompleteDialogViewDestroy = delegate() {};
		
		static public void Present(GateCompleteDialogViewController controller, UI.ViewPresentation type)
		{	// Since this controller subscribes to FB login events, I don't want it to stick around in the presenter when it's
			// not going to be shown....
			Singleton<UI.ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		void ShowView()
		{
			UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			UI.ViewManagerRegistry.MainViewManager.Create<UI.Dialog>("ViralGateCompleted", delegate(UI.Dialog newView)
			{
				newView.GetOrAddComponent<UI.AndroidBackDefaultHideBehavior>();
				newView.GetOrAddComponent<SnapshotRemovalBehavior>();
		        
				//To receive FacebookLogin message
				newView.SubscribeToViewEvents(this);
		        
				newView.Show();
			});
		}
		
		#region UI.IViewDismissSubscriber
		
		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			if (UI.ViewPresentationManager.Instance != null)
			{
				UI.ViewPresentationManager.Instance.Remove(ShowView);
			}
			view.GetComponent<UI.Dialog>().UnsubscribeToViewEvents(this);
			OnGateCompleteDialogViewDestroy();
		}
		#endregion
	}
}
