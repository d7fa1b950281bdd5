/*
 * Drives the mini-map dialog: a vertical table with one row per world (limited-time-event worlds
 * excluded), plus friend and player markers placed along each row's path. Present queues ShowView.
 * ShowView builds every marker object first, then creates the dialog, whose MiniMapView makes this
 * controller the table's data source, so rows are filled through ConfigureMiniMapCell. A row
 * receives each still-unparented marker for its world, positions it, and queues it for
 * AttachMapIconsToIconHolder, which moves it under the icon holder on show end or on the next
 * scroll change. The icon holder's y follows the table's scroll, and dismissal unhooks the scroll
 * listener, destroys markers that never reached a row and resets the marker state.
 */
using UnityEngine;
using Belsavel.UI;
using System;
using System.Collections;
using Belsavel.Core;
using System.Collections.Generic;
using Belsavel.Levels;
using Belsavel.Social;
using Belsavel.Game.LimitedTimeEvents;


namespace Belsavel.Game
{
	public class MiniMapViewController : ITableViewDataSource, IViewEventSubscriber, IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// Everything a MiniMapRowView needs to draw one world's row. ConfigureMiniMapCell builds a
		/// fresh instance on every configure call.
		/// </summary>
		public class MiniMapRowConfig
		{		
			public MiniMapViewController   controller;
			public int                     worldId;
			/// <summary>
			/// 0 for world 1, otherwise 1 to 3. MiniMapRowView.ControlPoints chooses its path
			/// control points from this value, and 0 falls through to the start points.
			/// </summary>
			public int                     pathIndex;
			public string                  pathPartImageName;
			public string                  worldName;
			public string                  starsEarned;
			public float                   fillPercentage;
			public string                  worldIconImageName;

			/// <summary>
			/// Markers for this world that had no parent when the row was configured; the row
			/// parents and positions them.
			/// </summary>
			public List<FBMapIconProgress> fbMapIcons;
		}

		/// <summary>
		/// A struct, so copies are made, but every copy points at the same parentNode GameObject.
		/// </summary>
		public struct FBMapIconProgress
		{
			/// <summary>
			/// World completion at the marker's level, which the row turns into a point along its
			/// path curve.
			/// </summary>
			public float         positionPercentage;
			public GameObject    parentNode;
			public int           worldId;
		}

		private WorldMapController     _worldMapController;
		private List<FBMapIconProgress>  _fbMapIcons = new List<FBMapIconProgress>();
		/// <summary>
		/// Markers a row has already positioned that still wait to be moved under the icon holder.
		/// AttachMapIconsToIconHolder drains and clears this list.
		/// </summary>
		private List<FBMapIconProgress>  _fbMapIconsToBeAttachedToIconHolder = new List<FBMapIconProgress>();

		/// <summary>
		/// Table order of worlds. Sorted ids minus event worlds, reversed, so cell 0 holds the
		/// world that sorts last.
		/// </summary>
		private List<int>                _worldIds;
		private Dialog                   _dialog;
		/// <summary>
		/// Raised whenever a row queues markers; checked on show end and on every scroll change.
		/// </summary>
		bool                             _needToAttachFBMapIconsToIconHolder = false;

		private UI.MiniMapView            _minimapView;

		public MiniMapViewController( WorldMapController	worldMapController )
		{
			_worldMapController = worldMapController;

			var tempWorldIds = Worlds.Instance.SortedWorldIds();
			_worldIds = new List<int>();

			for ( var i = 0; i < tempWorldIds.Count; i++ )
			{
				var worldId = tempWorldIds[i];

				if ( AppLimitedTimeEventUtil.IsLimitedTimeEventWorld( worldId ) )
				{
					// World belongs to a limited time event, skip it
					continue;
				}

				_worldIds.Add( worldId );
			}

			// After the reverse, sorted ids 1, 2, 3 give table rows 3, 2, 1, from top to bottom.
			_worldIds.Reverse();
		}

		/// <summary>
		/// Every row is 550 by 208. The 208 height also converts a cell index into a scroll offset
		/// in ScrollYAfterTableInitialize.
		/// </summary>
		static private Vector2 ROW_SIZE = new Vector2( 550f, 208f );

		int ITableViewDataSource.GetNumberOfCellsForTableView( TableViewBase tableView )
		{
			return _worldIds.Count;
		}

		Vector2 ITableViewDataSource.GetSizeForCellInTableView( TableViewBase tableView, int index )
		{
			return ROW_SIZE;
		}

		GameObject ITableViewDataSource.GetCellForIndexInTableView( TableViewBase tableView, int index )
		{
			var cellId   = "MiniMapRow";
			// A recycled cell already holds the loaded prefab and only needs reconfiguring for its
			// new index.
			var cellItem = tableView.GetReusableCell( cellId );

			if ( cellItem != null )
			{
				// reuse cell
				ConfigureMiniMapCell( cellItem, index );
			}
			else
			{
				// allocate a new cell, use a generic one as the default
				cellItem     = new GameObject( cellId, typeof(RectTransform) );
				
				// Configuration waits for the prefab load callback because the MiniMapRowView only
				// exists once the prefab is on the cell. The callback captures this call's index.
				PrefabLoader.InstantiateOnObject( cellItem, "MiniMapRow", (loadedObject) =>
					{
						ConfigureMiniMapCell( cellItem, index );
					});
			}

			return cellItem;
		}

		/// <summary>
		/// Queues ShowView with the presentation manager instead of showing right away.
		/// OnViewDismiss removes it again if it is still pending.
		/// </summary>
		public static void Present( MiniMapViewController controller, ViewPresentation type )
		{
			ViewPresentationManager.Instance.Push( controller.ShowView, type );
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			// Markers must exist before the dialog creates its table, because ConfigureMiniMapCell
			// only hands a row markers already in _fbMapIcons.
			GenerateFBMapIcons();

			ViewManagerRegistry.MainViewManager.Create<Dialog>( "MiniMapDialog", ( dialog ) =>
			{
				_dialog      = dialog;
				var miniMapView = _dialog.gameObject.GetComponent<UI.MiniMapView>();
				// MiniMapView.Configure also sets this controller as the table's data source,
				// which starts the cell callbacks above.
				miniMapView.Configure( this );

				_minimapView = miniMapView;
				dialog.SubscribeToViewEvents( this );

				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				dialog.Show();
			} );
		}

		/// <summary>
		/// MiniMapRowView.WorldSelected calls this only for worlds that are unlocked and
		/// downloaded. It tells the world map about the chosen world, then hides the dialog.
		/// </summary>
		public void GoToWorld( int worldId )
		{
			_worldMapController.OnNextWorldNodeTapped( worldId );
			_dialog.Hide();
		}

		public void CloseDialog()
		{
			_dialog.Hide();
		}

		/// <summary>
		/// Linear scan over the table order. An absent id returns Count, for example 5 for a
		/// five-world list.
		/// </summary>
		private int CellIndexForWorldId( int worldId )
		{
			var enumerator = _worldIds.GetEnumerator();
			var i = 0;

			while ( enumerator.MoveNext() )
			{
				if ( enumerator.Current == worldId )
				{
					return i;
				}

				i++;
			}

			return i;
		}

		private void ConfigureMiniMapCell( GameObject cell, int index )
		{
			// A cell with no MiniMapRowView anywhere below it (inactive children included) is left
			// unconfigured.
			var miniMapRowView = cell.GetComponentsInChildren<UI.MiniMapRowView>( true ).GetFirst();
			if ( miniMapRowView == null )
			{
				return;
			}

			var worldId = _worldIds[index];
			var pathString = string.Empty;

			var pathIndex = 0;
			// World 1 gets its own fixed frame and keeps pathIndex 0, which selects the start
			// control points in the row.
			if ( worldId == 1 )
			{
				pathString = "mini_map_path_frame_XX.png";
			}
			else
			{
				// Counts rows from the bottom of the table and cycles 1, 2, 3. With 10 worlds:
				// index 8 gives 1, index 7 gives 2, and index 6 gives 3 % 3 = 0, which becomes 3.
				// The number is formatted as "01" to "03" in the frame name.
				pathIndex = ( _worldIds.Count - index - 1 ) % 3;

				if ( pathIndex == 0 )
				{
					pathIndex = 3;
				}

				pathString = string.Format( "mini_map_path_frame_{0}.png", pathIndex.ToString( "00" ) );
			}

			var iconName = Worlds.Instance.MinimapIconNameForWorldId( worldId );

			// Coming-soon worlds replace the world's own minimap icon.
			if ( Worlds.IsComingSoonWorld( worldId ) )
			{
				iconName = "world_coming_soon.png";
			}

			var completionPercenateage = Worlds.Instance.CompletionPercentageForWorld( worldId );
			var worldName              = Worlds.Instance.NameForWorldId( worldId );
			var startsEarned           = Worlds.Instance.StarsCompletedInWorld( worldId );
			var totalStarsPossible     = Worlds.Instance.TotalStarsPossibleInWorld( worldId );
			var starsString            = string.Format( "{0} / {1}", startsEarned, totalStarsPossible );

			var fbMapIcons             = new List<FBMapIconProgress>();
			var enumerator             = _fbMapIcons.GetEnumerator();

			// Only markers without a parent are taken. Once a row has parented a marker,
			// reconfiguring or reusing a cell no longer picks it up, so each marker is placed in
			// one row.
			while ( enumerator.MoveNext() )
			{
				var mapIcon = enumerator.Current;

				if ( mapIcon.worldId == worldId )
				{
					var temp = enumerator.Current;
					if ( temp.parentNode.transform.parent == null )
					{
						// Hasn't yet been added to the scrollview
						fbMapIcons.Add( enumerator.Current );
					}
				}
			}

			var config = new MiniMapRowConfig()
			{
				worldId            = worldId,
				fillPercentage     = completionPercenateage,
				starsEarned        = starsString,
				pathPartImageName  = pathString,
				controller         = this,
				worldName          = worldName,
				worldIconImageName = iconName,
				pathIndex          = pathIndex,
				fbMapIcons         = fbMapIcons,
			};

			miniMapRowView.Configure( config );

			// Queued markers are moved under the icon holder later, on show end or on the next
			// scroll change.
			if ( !fbMapIcons.IsEmpty() )
			{
				_fbMapIconsToBeAttachedToIconHolder.AddRequiredRange( fbMapIcons );
				_needToAttachFBMapIconsToIconHolder = true;
			}
		}

		/// <summary>
		/// Creates one marker per entry in the friends' furthest-progress map, then one for the
		/// player. Each marker starts inactive and without a parent.
		/// </summary>
		private void GenerateFBMapIcons()
		{
			var friendFurthestLevelProgress = LevelsLeaderboard.Instance.FriendFurthestLevelProgress;

			if ( friendFurthestLevelProgress != null )
			{
				var enumerator = friendFurthestLevelProgress.GetEnumerator();

				while ( enumerator.MoveNext() )
				{
					var levelId = enumerator.Current.Key;
					var friends = enumerator.Current.Value;
				
					AddMapIcon( levelId, friends );
				}
			}

			// The player's marker sits at the last unlocked level, capped at the highest level id
			// across worlds.
			AddMapIcon( Math.Min( _worldMapController.GetLastUnlockedLevelId(), Worlds.Instance.HighestLevelIdInWorlds() ) );
		}

		/// <summary>
		/// A null friends list means the player's own marker. Otherwise only the first friend's id
		/// is used for the picture.
		/// </summary>
		private void AddMapIcon( int levelId, List<string> friends = null )
		{
			var worldId = Worlds.Instance.WorldIdForLevelId( levelId );
			var percentage = Worlds.Instance.CompletionPercentageForWorld( worldId, levelId );

			var mapIcon = new GameObject( "FBMapIcon", typeof(RectTransform) );
			var playerPrefabId = "MiniMapPlayerFriend";
			if ( friends == null )
			{
				playerPrefabId = "MiniMapPlayerMe";
			}

			string fbuId = null;
			if ( friends != null )
			{
				fbuId = friends[0];
			}
			else
			{
				fbuId = FacebookManager.Instance.GetMyUserId();
			}

			// The prefab is loaded onto an empty RectTransform object. The callback shrinks it to
			// 0.7 scale and configures the picture with the chosen user id and a default image.
			PrefabLoader.InstantiateOnObject( mapIcon, playerPrefabId, (loadedObject) =>
				{
					#region preview tweak
					
					var scale = new Vector3( 0.7f, 0.7f, 1 );
					loadedObject.transform.localScale = scale;
					
					var itemView  = loadedObject.GetComponent<LevelsLeaderboardMapItemView>();
					var itemConfig = new LevelsLeaderboardMapItemView.Config()
					{
						fbuid      = fbuId,
						defaultImage = "world_map_container_player_me_bg.png"
					};
					itemView.Configure( itemConfig );

					#endregion
				});


			// Records the marker's world and its completion at that level. The marker stays
			// inactive until AttachMapIconsToIconHolder turns it on.
			var mapIconProgress = new FBMapIconProgress();
			mapIconProgress.worldId            = worldId;
			mapIconProgress.positionPercentage = percentage;
			mapIconProgress.parentNode         = mapIcon;
			mapIconProgress.parentNode.SetActive( false );

			_fbMapIcons.Add( mapIconProgress );
		}

		/// <summary>
		/// Pass-throughs to Worlds. MiniMapRowView calls them through its config's controller to
		/// decide dimming, the spinner and download polling.
		/// </summary>
		public bool IsWorldLockedOrNotDownloaded( int worldId )
		{
			return !Worlds.Instance.IsWorldUnlockedAndDownloaded( worldId );
		}

		public bool IsWorldUnlocked( int worldId )
		{
			return Worlds.Instance.IsWorldUnlocked( worldId );
		}

		public float PackageDownloadProgress( int worldId )
		{
			return Worlds.Instance.PackageDownloadProgress( worldId );
		}

		/// <summary>
		/// Runs on the MiniMapView, since this controller is not a MonoBehaviour. The initial yield
		/// delays the scroll past the current frame. The current world's row then sits one row
		/// below the top: index 3 gives (3 - 1) * 208 = 416, and index 0 gives -208.
		/// </summary>
		IEnumerator ScrollYAfterTableInitialize()
		{
			yield return new WaitForSeconds( 0 );


			var index = CellIndexForWorldId( _worldMapController.CurrentWorldId );
			var userProfileTableY = ( index - 1 ) * ROW_SIZE.y;
			_minimapView.TableView.ScrollY = userProfileTableY;
		}

		#region IViewEventSubscriber implementation

		public void OnViewShowBegin( GameObject view )
		{
			_minimapView.StartCoroutine( ScrollYAfterTableInitialize() );
		}
		
		/// <summary>
		/// Aligns the icon holder with the current scroll once and attaches markers from rows built
		/// while showing. From then on the holder follows scrolling through the listener.
		/// </summary>
		public void OnViewShowEnd( GameObject view )
		{
			// Fixing the FB Map Icons position
			var scrollY = _minimapView.TableView.ScrollY;
			var position = _minimapView.IconHolderView.transform.localPosition;
			position.y = scrollY;
			_minimapView.IconHolderView.transform.localPosition = position;

			if ( _needToAttachFBMapIconsToIconHolder == true )
			{
				AttachMapIconsToIconHolder();
			}

			_minimapView.TableView.ScrollRect.onValueChanged.AddListener( TableScrollViewChanged );
		}

		public void OnViewDismiss( GameObject view )
		{
			// Remove any outstanding calls or event listeners
			ViewPresentationManager.Instance.Remove( ShowView );

			// Here are the standard removal of dialog send back android back event
			_dialog.UnsubscribeToViewEvents( this );

			_minimapView.TableView.ScrollRect.onValueChanged.RemoveListener( TableScrollViewChanged );

			// Destroy map icons that were never attached to the icon holder
			var iconEnumerator = _fbMapIcons.GetEnumerator();
			// A marker still without a parent never reached a row. It is not in the dialog
			// hierarchy, so it is destroyed here.
			while ( iconEnumerator.MoveNext() )
			{
				var iconNode = iconEnumerator.Current.parentNode;
				if ( iconNode != null && iconNode.transform.parent == null )
				{
					GameObject.Destroy( iconNode );
				}
			}

			_fbMapIcons.Clear();
			_fbMapIconsToBeAttachedToIconHolder.Clear();
			_needToAttachFBMapIconsToIconHolder = false;
		}

		#endregion

		/// <summary>
		/// Keeps the icon holder's local y equal to the table's ScrollY, so markers move with the
		/// rows. It also attaches markers queued by rows that scrolled into view.
		/// </summary>
		protected void TableScrollViewChanged( Vector2 newScrollValue )
		{
			var scrollY = _minimapView.TableView.ScrollY;
			var position = _minimapView.IconHolderView.transform.localPosition;
			position.y = scrollY;
			_minimapView.IconHolderView.transform.localPosition = position;
			
			if ( _needToAttachFBMapIconsToIconHolder == true )
			{
				AttachMapIconsToIconHolder();
			}
		}

		private void AttachMapIconsToIconHolder()
		{
			var enumerator = _fbMapIconsToBeAttachedToIconHolder.GetEnumerator();
			
			while ( enumerator.MoveNext() )
			{
				enumerator.Current.parentNode.SetActive( true );
				// SetParent with true keeps each marker's world position, so it stays where its
				// row placed it but now moves with the holder.
				enumerator.Current.parentNode.transform.SetParent( _minimapView.IconHolderView.transform, true );
			}
			
			_fbMapIconsToBeAttachedToIconHolder.Clear();
			_needToAttachFBMapIconsToIconHolder = false;
		}
	}
}
