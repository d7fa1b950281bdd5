/*
 * Draws one mini-map row from a MiniMapRowConfig: world icon, name, path image, fill slider, stars
 * or download state, and the markers placed along the path. Worlds that are locked or not yet
 * downloaded are dimmed. An unlocked world still downloading shows a spinner, and a once-a-second
 * poll brightens its icon until the download finishes, then redraws the row. OnDisable and
 * OnEnable carry a running poll across deactivation.
 */
using UnityEngine;
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using Belsavel.UI;


namespace Belsavel.Game.UI
{
	public class MiniMapRowView : MonoBehaviour, IConfigurable<MiniMapViewController.MiniMapRowConfig>
	{
		[SerializeField]
		private Image _worldIcon;

		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
		private Image _pathPartImage;

		[SerializeField]
		private FontController _worldName;

		[SerializeField]
		private FontController _starsEarned;

		[SerializeField]
		private Slider _pathFillSlider;

		[SerializeField]
		private GameObject _starsHolder;

		/// <summary>
		/// Path control points. ControlPoints picks one of the four arrays by the config's
		/// pathIndex.
		/// </summary>
		[SerializeField]
		private Vector3[] _pathPoints_start;

		[SerializeField]
		private Vector3[] _pathPoints_1;

		[SerializeField]
		private Vector3[] _pathPoints_2;

		[SerializeField]
		private Vector3[] _pathPoints_3;

		private MiniMapViewController.MiniMapRowConfig _config;

		/// <summary>
		/// Set when a poll must run while the object is inactive, or when OnDisable stopped a
		/// running poll. OnEnable restarts the poll and clears the flag.
		/// </summary>
		private bool _willStartCoroutine = false;

		private bool _checkingLockState = false;

		// Unity events
		void OnEnable()
		{
			if ( _willStartCoroutine == true )
			{
				StartCoroutine( CheckLockState() );
				_willStartCoroutine = false;
			}
		}

		void OnDisable()
		{
			// StopAllCoroutines ends any running CheckLockState, so this line records that one was
			// running before it is stopped.
			_willStartCoroutine = _willStartCoroutine || _checkingLockState;
			_checkingLockState = false;
			StopAllCoroutines();
		}

		public void Configure( MiniMapViewController.MiniMapRowConfig inputConfig )
		{
			_config = inputConfig;

			// Set Raw Image holding the state of the world (locked, unlocked, forever locked etc)
			_worldIcon.AsyncLoadSprite( _config.worldIconImageName );

			// Set the name of the world
			_worldName.text = _config.worldName;

			// Set path sprite image holding the shape of the path
			_pathPartImage.AsyncLoadSprite( _config.pathPartImageName );

			// Set the progress bar filled image
			_pathFillSlider.value = _config.fillPercentage;

			ConfigureIcon();

			SetMapIconPostions();
		}


		private void ConfigureIcon()
		{
			// The spinner is reset first, because a reused row may still show it from another
			// world.
			_spinner.SetActive( false );
			
			if ( _config.controller.IsWorldLockedOrNotDownloaded( _config.worldId ) )
			{
				// Set stars earned label
				_starsHolder.SetActive( false );
				
				Color worldIconTempColor = _worldIcon.color;
				worldIconTempColor.a     = 0.5f;
				_worldIcon.color = worldIconTempColor;

				// Add progress wheel on unlocked worlds if not downloaded
				if ( _config.controller.IsWorldUnlocked( _config.worldId ) )
				{
					_spinner.SetActive( true );

					if ( _config.controller.PackageDownloadProgress( _config.worldId ) < 1 )
					{
						// Unity cannot start a coroutine on an inactive object, so the start is
						// left to OnEnable.
						if ( this.gameObject.activeInHierarchy == true )
						{
							StartCoroutine( CheckLockState() );
						}
						else
						{
							_willStartCoroutine = true;
						}
					}
				}
			}
			else
			{
				// Set stars earned label
				_starsHolder.SetActive( true );
				
				Color worldIconTempColor = _worldIcon.color;
				worldIconTempColor.a     = 1f;
				_worldIcon.color         = worldIconTempColor;

				_starsEarned.text = _config.starsEarned;
			}
		}
		
		/// <summary>
		/// Polls download progress every second. Alpha climbs from 0.5 toward 1, so progress 0.4
		/// gives 0.7. When progress reaches 1, ConfigureIcon runs again and redraws the row as
		/// downloaded.
		/// </summary>
		IEnumerator CheckLockState()
		{
			_checkingLockState = true;
			var progress = _config.controller.PackageDownloadProgress( _config.worldId );

			while ( progress < 1 )
			{
				Color temp = _worldIcon.color;
				temp.a     = 0.5f * ( 1 + progress ); // This is done to give the user a feeling of progress
				_worldIcon.color = temp;

				yield return new WaitForSeconds( 1f );
				progress = _config.controller.PackageDownloadProgress( _config.worldId );
			}
			
			_checkingLockState = false;
			ConfigureIcon();
		}

		/// <summary>
		/// Counts the curve's points by enumerating once. For each marker it then walks a fresh
		/// enumerator to point floor(positionPercentage * count): with 40 points, 0.5 stops on
		/// point 20 and 0 stops on point 0. Markers are parented to the row with that point as
		/// their local position.
		/// </summary>
		private void SetMapIconPostions()
		{
			var curveGeneratedPoints = Interpolate.NewCatmullRom( ControlPoints(), 20, false );
			var curveEnumerator      = curveGeneratedPoints.GetEnumerator();

			var curvePointsCount = 0;
			while ( curveEnumerator.MoveNext() )
			{
				curvePointsCount++;
			}

			foreach( var mapIconProgress in _config.fbMapIcons )
			{
				curveEnumerator = curveGeneratedPoints.GetEnumerator();

				var j = Mathf.FloorToInt( mapIconProgress.positionPercentage * curvePointsCount );
				while ( curveEnumerator.MoveNext() && j > 0 )
				{
					j--;
				}

				mapIconProgress.parentNode.transform.SetParent( gameObject.transform, false );
				mapIconProgress.parentNode.transform.localPosition = curveEnumerator.Current;
			}
		}

		// For setting the cell path based on its position inside table
		private Vector3[] ControlPoints()
		{
			switch( _config.pathIndex )
			{
				case 1:
				{
					return _pathPoints_1;
				}
					
				case 2:
				{
					return _pathPoints_2;
				}
				
				case 3:
				{
					return _pathPoints_3;
				}

				default:
				{
					return _pathPoints_start;
				}
			}
		}

		/// <summary>
		/// Tap handler. Taps on locked or not-downloaded worlds are ignored.
		/// </summary>
		public void WorldSelected()
		{
			if ( _config.controller.IsWorldLockedOrNotDownloaded( _config.worldId ) )
			{
				return;
			}

			_config.controller.GoToWorld( _config.worldId );
		}
	}
}
