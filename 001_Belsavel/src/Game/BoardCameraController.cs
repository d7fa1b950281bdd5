/*
 * Positions the game board camera and slides it vertically. Orientation picks the orthographic
 * size, the viewport rectangle and the base height, and the camera's local y is always that base
 * plus the current offset. JumpToOffset moves the camera at once. AnimateToOffset starts a
 * per-frame slide in Update that speeds up while the screen is touched and snaps to the target
 * once close. Orientation changes reapply the layout.
 */
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class BoardCameraController : Singleton< BoardCameraController >
	{
		private const float GAMEBOARD_CAMERA_SIZE_PORTRAIT			= 5.9f;
		private const float GAMEBOARD_CAMERA_SIZE_LANDSCAPE			= 5.0f;
		
		private const float GAMEBOARD_CAMERA_START_Y_PORTRAIT   	= -1.33f;
		private const float GAMEBOARD_CAMERA_START_Y_LANDSCAPE		= -0.7f;
		
		private const float GAMEBOARD_CAMERA_VIEWPORT_Y_PORTRAIT  	= -0.3f;
		private const float GAMEBOARD_CAMERA_VIEWPORT_Y_LANDSCAPE	= -0.35f;

		private const float CAMERA_SPEED_MULTIPLIER					= 2.0f;

		[SerializeField]
		private Camera _gameboardCamera;

		/// <summary>
		/// _finalCameraYOffset is the last settled offset and the starting point of the next
		/// animation. _animatingOffset keeps the last animated target until Reset.
		/// </summary>
		private float _finalCameraYOffset	= 0f;
		private float _currentCameraYOffset	= 0f;
		private float _targetCameraYOffset	= 0f;
		private float _animatingOffset		= 0f;
		private float _speed				= 0f;
		private float _normalSpeed			= 0f;

		public bool Animating { get; private set; }

		// === UNITY CALLBACKS ================================================

		private void Awake()
		{
			DeviceOrientationEventManager.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
		}
		
		private void Start()
		{			
			UpdateGameboardCamera();
		}
		
		private void Update()
		{
			if (!Animating)
			{
				return;
			}

			if (TouchInput.IsTouchDown)
			{
				// Speed doubles on every frame the touch stays down, so it compounds, and it
				// returns to the normal speed when the animation ends.
				_speed = _speed*CAMERA_SPEED_MULTIPLIER;
			}

			UpdateCameraOffset();
		}

		protected override void OnDestroy()
		{
			DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
		}

		// === SETUP ==========================================================

		private void OnDeviceOrientationChanged()
		{
			// A positive last animation target overrides the current target, even one set later by
			// JumpToOffset. When no animation is running, the camera then moves straight to it.
			if( _animatingOffset > 0 )
			{
				_targetCameraYOffset = _animatingOffset;
			}
			
			if( !Animating )
			{
				_currentCameraYOffset = _targetCameraYOffset;
				_finalCameraYOffset = _currentCameraYOffset;
			}
			
			UpdateGameboardCamera();
		}
		
		/// <summary>
		/// Resets the camera offsets.
		/// </summary>
		public void Reset()
		{
			_animatingOffset = 0;
			_finalCameraYOffset = 0;
			_currentCameraYOffset = 0;
			_targetCameraYOffset = 0;

			UpdateGameboardCamera();
		}

		private void UpdateGameboardCamera()
		{
			if (DeviceUtils.IsGamePortraitOrientation())
			{
				_gameboardCamera.orthographicSize = GAMEBOARD_CAMERA_SIZE_PORTRAIT;
				// A negative viewport y shifts the camera's viewport down by that fraction of the
				// screen height.
				_gameboardCamera.rect = new Rect(0.0f, GAMEBOARD_CAMERA_VIEWPORT_Y_PORTRAIT, 1.0f, 1.0f);
			}
			else
			{
				_gameboardCamera.orthographicSize = GAMEBOARD_CAMERA_SIZE_LANDSCAPE;
				_gameboardCamera.rect = new Rect(0.0f, GAMEBOARD_CAMERA_VIEWPORT_Y_LANDSCAPE, 1.0f, 1.0f);
			}
			
			UpdateCameraPosition();
		}
		
		private void UpdateCameraPosition()
		{
			if (DeviceUtils.IsGamePortraitOrientation())
			{
				_gameboardCamera.transform.localPosition = new Vector3(	_gameboardCamera.transform.localPosition.x,
				                                                     	GAMEBOARD_CAMERA_START_Y_PORTRAIT+_currentCameraYOffset,
				                                                     	_gameboardCamera.transform.localPosition.z);
			}
			else
			{
				_gameboardCamera.transform.localPosition = new Vector3(	_gameboardCamera.transform.localPosition.x,
				                                                     	GAMEBOARD_CAMERA_START_Y_LANDSCAPE+_currentCameraYOffset,
				                                                     	_gameboardCamera.transform.localPosition.z);
			}
		}

		private void UpdateCameraOffset()
		{
			bool finishedAnimating;
			if (_currentCameraYOffset < _targetCameraYOffset)
			{
				_currentCameraYOffset += Time.deltaTime*_speed;
				// The animation is done once the offset is within 0.1 of the target or past it.
				// Example: moving from 0 toward 1 at speed 2 with deltaTime 0.05, the offset grows
				// 0.1 per frame and snaps to 1 after about nine frames.
				finishedAnimating = (_targetCameraYOffset - _currentCameraYOffset) <= 0.1f;
			}
			else
			{
				// This branch also runs when current equals target, and then finishes on the same
				// frame.
				_currentCameraYOffset -= Time.deltaTime*_speed;
				finishedAnimating = (_targetCameraYOffset - _currentCameraYOffset) >= -0.1f;
			}

			if( finishedAnimating )
			{
				_currentCameraYOffset = _targetCameraYOffset;
				_finalCameraYOffset = _currentCameraYOffset;
				Animating = false;
				_speed = _normalSpeed;
			}
			
			UpdateCameraPosition();
		}
		
		public void JumpToOffset(float offset)
		{
			_targetCameraYOffset = offset;
			
			_currentCameraYOffset = _targetCameraYOffset;
			_finalCameraYOffset = _currentCameraYOffset;
			
			UpdateCameraPosition();
		}
		
		public void AnimateToOffset(float offset, float speed)
		{
			// Starting from the settled offset means a call made during an animation restarts from
			// the last resting position, not from the current one.
			_currentCameraYOffset = _finalCameraYOffset;
			_animatingOffset = offset;
			_targetCameraYOffset = offset;
			_speed = speed;
			_normalSpeed = speed;
			Animating = true;
		}
	}
}
