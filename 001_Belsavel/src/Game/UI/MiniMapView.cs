/*
 * Sets up the mini-map dialog's table for a MiniMapViewController and handles its Facebook connect
 * button. A player connected to Facebook gets the full-size table with the connect area hidden;
 * otherwise the smaller table is used. The icon holder moves under whichever table is chosen, and
 * the controller becomes that table's data source.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game.S8Log;
using Belsavel.Social;


namespace Belsavel.Game.UI
{
	public class MiniMapView : MonoBehaviour, IConfigurable<MiniMapViewController>
	{
		const string       kViewName                  = "MiniMapDialogView";
		const string       kViewDetail                = "MiniMap";
		
		VerticalTableView _tableView;
		MiniMapViewController _controller;

		[SerializeField]
		private GameObject _facebookConnectHolder;

		[SerializeField]
		private VerticalTableView _tableViewFullSize;

		[SerializeField]
		private VerticalTableView _tableViewSmaller;

		[SerializeField]
		GameObject _iconHolderView;

		public VerticalTableView TableView
		{
			get
			{
				return _tableView;
			}
		}

		public GameObject IconHolderView
		{
			get
			{
				return _iconHolderView;
			}
		}

		public void Configure( MiniMapViewController inputController )
		{
			_controller      = inputController;

			if ( FacebookManager.Instance.IsConnected() )
			{
				_facebookConnectHolder.SetActive( false );
				_tableView             = _tableViewFullSize;
				_tableViewSmaller.gameObject.SetActive( false );
			}
			else
			{
				_tableView             = _tableViewSmaller;
				_tableViewFullSize.gameObject.SetActive( false );
			}

			_tableView.DataSource     = _controller;
			// Keeps the holder's world position while it moves under the chosen table, so the
			// controller can shift it with that table's scroll.
			IconHolderView.transform.SetParent( _tableView.transform, true );

			AppS8LogSocialTracker.TrackSocialFunnelStartChannel( "Authorization", "NotIncentivized", kViewName, kViewDetail, "View" );
		}
		
		/// <summary>
		/// Logs the click and the login attempt, starts the Facebook login, then closes the dialog
		/// through the controller.
		/// </summary>
		public void FacebookConnectButtonPressed()
		{
			AppS8LogSocialTracker.TrackSocialMidFunnelViewName( kViewName, kViewDetail, string.Empty, "Click" );
			AppS8LogSocialTracker.TrySocialLogin( kViewName, kViewDetail );

			AppFacebookManager.Instance.Login();
			_controller.CloseDialog();
		}
	}
}
