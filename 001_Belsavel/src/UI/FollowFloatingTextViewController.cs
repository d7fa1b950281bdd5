/*
 * Spawns or reuses a floating text view at a target's world position, hands it this controller as
 * its text and image source, and attaches a follow component so the view tracks the target.
 * Present must run first, because the spawn callback sets the view that dismissal relies on. When
 * the view reports dismissal, the controller unsubscribes and removes the follow component so a
 * reused view stops tracking this target.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class FollowFloatingTextViewController : IFloatingTextViewController, IViewEventSubscriber, IViewDismissSubscriber 
	{
		private FloatingTextView _view;
		private string _prefabName;
		private Transform _targetTransform;
		private string _msg;
		private string _image;

		private bool _shouldMoveToBottom;

		public FollowFloatingTextViewController(string prefabName, Transform targetTransform, string msg, string image = null, bool shouldMoveToBottom = true) 
		{
			_prefabName = prefabName;
			_targetTransform = targetTransform;
			_msg = msg;
			_image = image;
			_shouldMoveToBottom = shouldMoveToBottom;
		} 
		
		// Public
		public static void Present(FollowFloatingTextViewController controller) 
		{
			controller.ShowView();
		} 
		
		// Reactions
		private void ShowView() 
		{ 
			// _view is set only when this callback runs; until then DismissFloatingText and
			// OnViewDismiss have no view to act on.
			ViewManagerRegistry.MainViewManager.ReuseOrCreateAtWorldPoint<ReusableView>(_prefabName, _targetTransform.position, (ReusableView reusableView) => {
				_view = reusableView.GetComponent<FloatingTextView>();		
				_view.Configure(this);
	        	reusableView.SubscribeToViewEvents(this);
	        	
	        	if ( _shouldMoveToBottom )
	        	    ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
                    
                // A reused view may already carry this component, so it is fetched or added, then
                // retargeted.
                FollowTransformUIObject folowScript = reusableView.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                folowScript.TargetTransform = _targetTransform;
                reusableView.Show();
			});
		}
		
		public void OnViewDismiss(GameObject view) 
		{
			_view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
            _view.gameObject.RemoveComponent<FollowTransformUIObject>();
		}

		public void DismissFloatingText()
		{
			_view.GetComponent<ReusableView>().Hide();
		}
		
		public string Text { get { return _msg; } }
		public string Image { get { return _image; } } 
    }
}
