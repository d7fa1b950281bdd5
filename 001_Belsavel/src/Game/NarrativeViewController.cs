/*
 * Shows one narrative dialog for the message in narrativeMessage. That field must be set before
 * ShowView runs, because NarrativeView reads it during Configure. Present queues ShowView, and
 * ShowView creates, configures, subscribes to and shows the dialog. On dismiss the controller
 * drops any still-queued ShowView, unsubscribes and raises OnNarrativeDialogClosed.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using System.Collections.Generic;
using Belsavel.Game.UI;
using Belsavel.Social;

namespace Belsavel.Game
{
	public class NarrativeViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
	{
		public delegate void NarrativeDelegate();
		
		/// <summary>
		/// Starts with an empty delegate, so raising it with no subscribers does not throw.
		/// </summary>
		public static event NarrativeDelegate OnNarrativeDialogClosed = delegate {};
		
		Dialog _dialog;
		public MetaNarrativeMessage narrativeMessage;
		
		public static void Present( NarrativeViewController controller, ViewPresentation type )
		{
			ViewPresentationManager.Instance.Push( controller.ShowView, type );
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>( "NarrativeDialog", ( dialog ) =>
			                                        {
				_dialog    = dialog;
				var narrativeView = _dialog.gameObject.GetComponent<UI.NarrativeView>();
				narrativeView.Configure( this );

				// Here are the standard removal of dialog send back android back event
				_dialog.SubscribeToViewEvents( this );

				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				AddListeners();

				_dialog.Show();
			} );
		}

		#region Listeners

		void AddListeners()
		{
		}
		
		void RemoveListeners()
		{
		}
		#endregion

		/// <summary>
		/// Called by NarrativeView's share button.
		/// </summary>
		public void ShareScreenShot()
		{
			ShareSheetHelper.Instance.ShareScreenShot();
		}
		
		#region IViewEventSubscriber implementation
		
		public void OnViewDismiss( GameObject view )
		{
			// The null check allows dismissal even when the presentation manager is gone.
			if ( ViewPresentationManager.Instance != null )
			{
				ViewPresentationManager.Instance.Remove( ShowView );
			}
			// Here are the standard removal of dialog send back android back event
			view.GetComponent<Dialog>().UnsubscribeToViewEvents( this );
			OnNarrativeDialogClosed();
		}
		
		public void OnViewShowEnd( GameObject view )
		{
		}
		
		public void OnViewHideBegin( GameObject view )
		{
			RemoveListeners();
		}
		#endregion
	}
}
