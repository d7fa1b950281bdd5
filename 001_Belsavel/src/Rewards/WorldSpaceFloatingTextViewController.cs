/*
 * Shows a floating text at a world point. Present asks the main view manager to reuse or create a
 * view of the prefab there. Its callback keeps the view, configures the view's FloatingTextView
 * with the controller as the text source, subscribes the controller to the view's events and shows
 * it. OnViewDismiss later unsubscribes.
 */
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// A floating text shown over a point of the game world, such as the amount a collected reward
	/// gave.
	/// </summary>
	public class WorldSpaceFloatingTextViewController : IFloatingTextViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private readonly string _prefabName;
		private readonly Vector3 _worldPosition;
		private readonly string _msg;
		private ReusableView _view;

		public WorldSpaceFloatingTextViewController(string prefabName, Vector3 worldPosition, string msg)
		{
			_prefabName = prefabName;
			_worldPosition = worldPosition;
			_msg = msg;
		}

		public static void Present(WorldSpaceFloatingTextViewController controller)
		{
			ViewManagerRegistry.MainViewManager.ReuseOrCreateAtWorldPoint<ReusableView>(controller._prefabName, controller._worldPosition, (ReusableView view) => {
				controller._view = view;
				view.GetComponent<FloatingTextView>().Configure(controller);
				view.SubscribeToViewEvents(controller);
				view.Show();
			});
		}

		public void OnViewDismiss(GameObject view)
		{
			_view.UnsubscribeToViewEvents(this);
		}

		/// <summary>
		/// _view is set only in the Present callback, so the view must have been handed over before
		/// this is called.
		/// </summary>
		public void DismissFloatingText()
		{
			_view.Hide();
		}

		public string Text { get { return _msg; } }
		public string Image { get { return null; } }
	}
}
