/*
 * Opens the help FAQ dialog over a paused snapshot of the main canvas. It adds Android-back hiding
 * and snapshot removal behaviors before showing the dialog.
 */
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class FAQViewController 
	{	
		public FAQViewController()
		{
			
		}
		
		public static void Present(FAQViewController controller) 
		{
			controller.ShowView();
		}
		
		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			var views = ViewManagerRegistry.MainViewManager;
			views.Create<Dialog>("HelpFAQDialog", (dialog)=>
			{
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}
	}
}
