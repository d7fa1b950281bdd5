/*
 * Freezes the interface backdrop by rendering camera output into a RenderTexture shown through
 * this object's RawImage, then pausing cameras until it is hidden again. Start sizes the texture
 * from the image's rect and subscribes to orientation and editor resolution changes, which rebuild
 * the texture. PauseAndDisplay and ResumeAndHide must alternate; the _camerasPaused flag makes
 * repeated calls to either one do nothing. Each camera in _excludedCameras has a CameraData entry
 * made in Awake, which saves its clear flags while paused and restores them on resume.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

namespace Belsavel.UI
{
	[RequireComponent(typeof(RawImage))]
	public class Snapshotter : MonoBehaviour
	{
		#region Events

		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check even
		/// when nothing has subscribed.
		/// </summary>
		public static event Action SnapshotWillActivate = () => { };
		public static event Action SnapshotDidActivate = () => { };

		public static event Action SnapshotWillRemove = () => { };
		public static event Action SnapshotDidRemove = () => { };

		#endregion

		#region Public Properties and Member Data

		public bool CamerasPaused { get { return _camerasPaused; } }

		public static Snapshotter MainCanvasSnapshotter
		{
			get
			{
				// The lookup is cached. If no main view manager or Snapshotter is found, null is
				// returned and the search runs again on the next access.
				if (_mainSnapshotter == null)
				{
					ViewManager mainViewManager = ViewManagerRegistry.MainViewManager;
					if (mainViewManager != null)
					{
						_mainSnapshotter = mainViewManager.gameObject.GetComponentInChildren<Snapshotter>();
					}
				}
				return _mainSnapshotter;
			}
		}

		[SerializeField]
		Camera[] _excludedCameras;

		#endregion

		#region Private Member Data

		[SerializeField]
		[Header("RenderTexture Quality Settings")]
		float _resolutionMultiplier = 1.0f;
		[SerializeField]
		DepthBufferPrecision _depthBufferPrecision = DepthBufferPrecision.TwentyFour;

		[SerializeField]
		RenderTextureFormat _renderTextureFormat;

		[SerializeField]
		PostEffectsBase[] _postEffects;

		RawImage			_canvasImage;
		bool				_camerasPaused;

		static Snapshotter	_mainSnapshotter;

		List<CameraData>	_storedCameraData = new List<CameraData>();

		#endregion

		#region Initialization

		RawImage CanvasImage
		{
			get
			{
				if (_canvasImage == null)
				{
					_canvasImage = gameObject.GetOrAddComponent<RawImage>();
				}
				return _canvasImage;
			}
		}

		private void Awake()
		{
			// This builds one entry per excluded camera in the same order, which ResumeAndHide
			// relies on when it indexes _storedCameraData by _excludedCameras.Length.
			for (int i = 0; i < _excludedCameras.Length; i++)
			{
				_storedCameraData.Add(new CameraData(_excludedCameras[i]));
			}
		}

		void Start()
		{
			SetupTexture();
			AddListeners();
		}

		void OnDestroy()
		{
			RemoveListeners();
			if (_canvasImage != null && _canvasImage.texture != null)
			{
				Destroy(_canvasImage.texture);
			}
		}

		private void AddListeners()
		{
			DeviceOrientationEventManager.Instance.DeviceOrientationChanged += OnDeviceResolutionChanged;
			DeviceOrientationEventManager.Instance.EditorResolutionChanged += OnDeviceResolutionChanged;
		}

		private void RemoveListeners()
		{
			if (DeviceOrientationEventManager.Instance != null)
			{
				DeviceOrientationEventManager.Instance.DeviceOrientationChanged -= OnDeviceResolutionChanged;
				DeviceOrientationEventManager.Instance.EditorResolutionChanged -= OnDeviceResolutionChanged;
			}
		}

		void OnDeviceResolutionChanged()
		{
			// SetupTexture replaces the texture and hides the image.
			SetupTexture();
			if (_camerasPaused)
			{
				// The resume comes first because PauseAndDisplay returns early while already
				// paused. Resuming and pausing again re-captures the scene into the new texture.
				ResumeAndHide();
				PauseAndDisplay();
			}
		}

		#endregion

		#region Pause and Resume

		public void PauseAndDisplay()
		{
			if (_camerasPaused) return;

			SnapshotWillActivate();

			for (int i = 0; i < _storedCameraData.Count; i++)
			{
				// The original flags are saved before PrepareSnapshot may change them, so
				// ResetClearFlags restores the original value and not the altered one.
				_storedCameraData[i].StoreClearFlags();
				_storedCameraData[i].PrepareSnapshot();
			}

			_camerasPaused = true;
			CanvasImage.enabled = true;

			CameraUtils.RenderAllCamerasToTexture((RenderTexture)CanvasImage.texture, _excludedCameras);
			CameraUtils.PauseAllCameras(_excludedCameras);
			// Effects run after the capture, on the finished frame.
			ApplyPostEffects();

			SnapshotDidActivate();
		}

		public void ResumeAndHide()
		{
			if (!_camerasPaused) return;

			SnapshotWillRemove();

			for (int i = 0; i < _excludedCameras.Length; i++)
			{
				_storedCameraData[i].ResetClearFlags();
			}

			CameraUtils.ResumeAllCameras(_excludedCameras);

			if (CanvasImage != null)
				CanvasImage.enabled = false;

			_camerasPaused = false;

			SnapshotDidRemove();
		}

		#endregion

		#region Texture, Render Texture Setup

		int RenderTextureWidth
		{
			// The rect width is scaled and then truncated, so a width of 1080 with a multiplier of
			// 0.5 gives 540, and a width of 1080.7 with a multiplier of 1 gives 1080.
			get { return (int) (CanvasImage.rectTransform.rect.width * _resolutionMultiplier); }
		}
		int RenderTextureHeight
		{
			get { return (int)(CanvasImage.rectTransform.rect.height * _resolutionMultiplier); }
		}

		void SetupTexture()
		{
			if (CanvasImage.texture != null)
			{
				// The previous texture is destroyed first, so each rebuild leaves only one texture
				// on the image.
				Destroy(CanvasImage.texture);
			}
			RenderTexture renderTexture = new RenderTexture(RenderTextureWidth, RenderTextureHeight, (int) _depthBufferPrecision, _renderTextureFormat);
			CanvasImage.texture = renderTexture;
			CanvasImage.enabled = false;
		}

		void ApplyPostEffects()
		{
			if (_postEffects == null)
				return;

			RenderTexture effectsRenderTexture = (RenderTexture) CanvasImage.texture;

			for (int i = 0; i < _postEffects.Length; i++)
			{
				// Each effect reads from and writes to the same texture. It is marked as expected
				// to be restored before every pass.
				effectsRenderTexture.MarkRestoreExpected();
				_postEffects[i].ApplyEffect(effectsRenderTexture, effectsRenderTexture);
			}
		}

		#endregion

		#region CameraData

		class CameraData
		{
			Camera				_camera;
			CameraClearFlags	_storedClearFlags;

			public CameraData(Camera camera)
			{
				_camera = camera;
			}

			public void StoreClearFlags()
			{
				if (_camera == null)
					return;

				_storedClearFlags = _camera.clearFlags;
			}

			public void PrepareSnapshot()
			{
				if (_camera == null)
					return;

				// A camera set to Nothing is switched to Depth while the snapshot is active. The
				// value saved earlier puts it back afterwards.
				if (_camera.clearFlags == CameraClearFlags.Nothing)
				{
					_camera.clearFlags = CameraClearFlags.Depth;
				}
			}

			public void ResetClearFlags()
			{
				if (_camera == null)
					return;

				_camera.clearFlags = _storedClearFlags;
			}
		}

		#endregion

		#region DepthBufferPrecision

		/// <summary>
		/// Each value is cast to int and used as the depth-buffer bit count when the RenderTexture
		/// is created.
		/// </summary>
		enum DepthBufferPrecision
		{
			Zero = 0,
			Sixteen = 16,
			TwentyFour = 24
		}

		#endregion
	}
}
