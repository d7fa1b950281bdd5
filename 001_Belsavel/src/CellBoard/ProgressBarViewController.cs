/*
 * Owns one progress bar for a game object that is in progress. Present and
 * PresentViewAtBottomOfHierarchy take a pooled "ProgressBarView" from the main view manager and
 * make it follow the object's transform. PresentWithViewInObject instead configures a
 * ProgressBarView already nested under the object. The view reads TimeLeft, TotalTime, Pivot and
 * Scale from this controller and writes TimeLeft back on each tick. Complete runs the caller's
 * callback and then hides the bar. Subscribing to view events lets the controller unhook when the
 * view is dismissed and apply the global disable state when it is shown.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.CellBoard
{
	public class ProgressBarViewController : IViewEventSubscriber, IViewDismissSubscriber, IViewShowBeginSubscriber
	{
		public delegate void OnProgressComplete ();

		private ProgressBarView _progressBarView;

		private ReusableView _reusableView;

		private GameObject _objectInProgress;

		private FollowTransformUIObject _followTransformUIObject;

		private Vector3 _offset;

		/// <summary>
		/// The constructor replaces this default, possibly with null, so Complete checks for null
		/// before calling it.
		/// </summary>
		private OnProgressComplete _onProgressCompleteCallback = ()=>{};

		public ProgressBarViewController( GameObject objectInProgress , long timeLeft , long totalTime, Vector3 offset = default(Vector3) , OnProgressComplete onProgressCompleteCallback = null)
		{
			_objectInProgress = objectInProgress;
			TimeLeft = timeLeft;
			TotalTime = totalTime;
			_offset = offset;
			_onProgressCompleteCallback = onProgressCompleteCallback;

		}

		public long TotalTime { get; set; }

		public long TimeLeft { get; set; }

		/// <summary>
		/// Elapsed time, used as the numerator of GetProgress.
		/// </summary>
		private long ProgressTime { get { return TotalTime - TimeLeft; } }

		/// <summary>
		/// Pivot and Scale stay null unless set before the view is configured; while null,
		/// Configure leaves the view's own values untouched.
		/// </summary>
		public Vector3? Scale { get; set; }

		public Vector2? Pivot { get; set; }


		public static void Present( ProgressBarViewController controller )
		{
			controller.ShowView();
		}

		private void ShowView()
		{
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ProgressBarView", delegate( ReusableView reusableView )
				{
					SetupView(reusableView);
				});
		}

		private void ShowViewAtBottom()
		{
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ProgressBarView", delegate( ReusableView reusableView )
			{
				SetupView(reusableView);
				ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
			});
		}

		private void SetupView(ReusableView reusableView)
		{
			_reusableView = reusableView;

			//check to see if the object has been destroyed
			if( _objectInProgress == null )
			{
				// _reusableView was stored just above, so Dismiss can hide the view that was just
				// obtained.
				Dismiss();
				return;
			}

			_progressBarView = reusableView.GetComponent< ProgressBarView >();

			_followTransformUIObject = _progressBarView.gameObject.GetOrAddComponent< FollowTransformUIObject >();
			// When the target is lost, the follower calls Dismiss to hide the view rather than
			// destroying the view object.
			_followTransformUIObject.DestroyIfTargetLost = false;
			_followTransformUIObject.Offset = _offset;
			_followTransformUIObject.targetLostCallback = ()=>{ Dismiss(); };

			_progressBarView.Configure( this );

			SetToFollow( _objectInProgress.transform );

			// This subscription delivers the OnViewShowBegin and OnViewDismiss callbacks below.
			_reusableView.SubscribeToViewEvents( this );
			_reusableView.Show();
		}

		//Sets up a view that has already been added as a child of the layout
		public static void PresentWithViewInObject( ProgressBarViewController controller )
		{
			controller.ShowViewInParent();
		}

		public static void PresentViewAtBottomOfHierarchy( ProgressBarViewController controller )
		{
			controller.ShowViewAtBottom();
		}

		private void ShowViewInParent()
		{
			// Inactive children are searched too, and only the first match is used. This path sets
			// no reusable view or follower, so Dismiss does nothing for it.
			ProgressBarView[] progressBarViews = _objectInProgress.GetComponentsInChildren< ProgressBarView >(true);

			if( progressBarViews.Length > 0 )
			{
				_progressBarView = progressBarViews[0];
				_progressBarView.Configure( this );
				_progressBarView.SetActive(true);
			}
		}

		public void SetActive( bool active )
		{
			if( _progressBarView != null )
			{
				_progressBarView.SetActive(active);
			}
		}

		public void Dismiss()
		{
			if( _reusableView != null )
			{
				_reusableView.Hide();
			}
		}

		public void OnViewDismiss( GameObject view )
		{
			// Clearing the reference makes later Dismiss calls do nothing until the view is set up
			// again.
			_reusableView.UnsubscribeToViewEvents( this );
			_reusableView = null;

			_followTransformUIObject.enabled = false;
		}

		public void OnViewShowBegin ( GameObject view )
		{
			// A bar shown while bars are globally disabled missed the earlier disable event, so it
			// is hidden here.
			if( ProgressBarView.ProgressBarDisabled() ) 
			{ 
				SetActive(false);
			}
		}

		public void SetToFollow( Transform targetTransform )
		{
			_followTransformUIObject.TargetTransform = targetTransform;
			_followTransformUIObject.enabled = true;
		}

		public float GetProgress()
		{
			// Example: TotalTime 60 and TimeLeft 15 give 45 / 60 = 0.75. The division is done in
			// float, so a TotalTime of zero yields infinity or NaN rather than throwing.
			return (float) ProgressTime / (float) TotalTime;
		}

		public void Complete()
		{
			if( _onProgressCompleteCallback != null )
			{
				_onProgressCompleteCallback();
			}
			// The bar is hidden after the callback has run.
			SetActive(false);
		}
	}
}
