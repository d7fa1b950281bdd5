/*
 * Abstract access to device identity and platform details, plus static helpers that read Unity's
 * Screen settings to decide orientation, aspect ratio and physical size. Instance lazily creates
 * the Android implementation and always goes through the nested listener singleton. The listener's
 * memory-warning handler leaves a crash-reporter breadcrumb and raises the shared
 * DidReceiveMemoryWarning event.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public abstract class DeviceUtils
	{
		public static string kAndroidOsName = "Android";
		public static string kiOSName = "iPhone OS";

		private static DeviceUtils _instance;

		protected string _localeCode;
		protected string _languageCode;

		public abstract string Idfv { get; }
		public abstract string Idfa { get; }
		public abstract bool TrackingEnabled { get; }
		public abstract string Adid { get; }
		public abstract string Asid { get; }
		public abstract string MacAddress { get; }
		public abstract string OSName { get; }

		public string Model
		{
			get { return SystemInfo.deviceModel; }
		}

		public abstract string LocaleCode { get; }
		public abstract string LanguageCode { get; }

		protected string ListenerName
		{
			get { return DeviceUtilsListener.Instance.gameObject.name; }
		}

		public abstract bool IsLowEndDevice { get; }

		public abstract void CrashGame();

		/// <summary>
		/// Description:
		///     Returns the OS version, e.g. 4.3 or 5.2.1
		/// </summary>
		public abstract string OSVersion { get; }

		public abstract bool IsAmazonDevice { get; }

		public abstract string AdvertisingId { get; }

		/// <summary>
		///     True whether the current version of the device supports InAppSettings
		/// </summary>
		public abstract bool SupportOpenDeviceSettings { get; }

		/// <summary>
		///		Open the device's settings
		/// </summary>
		public abstract void OpenDeviceSettings();

		public static DeviceUtils Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new DeviceUtilsAndroid();
				}

				// Runs on every access, not just the first; Initialize is empty, so the effect is
				// whatever reaching DeviceUtilsListener.Instance does.
				DeviceUtilsListener.Instance.Initialize();
				return _instance;
			}
		}

		public static bool PortraitOrientationEnabled()
		{
			return Screen.autorotateToPortraitUpsideDown || Screen.autorotateToPortrait;
		}

		public static bool LandscapeOrientationEnabled()
		{
			return Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight;
		}

		public static bool IsDeviceRawDataPortraitOrientation()
		{
			// A square screen counts as portrait here and therefore not as landscape.
			return Screen.width <= Screen.height;
		}

		public static bool IsDeviceRawDataLandscapeOrientation()
		{
			return Screen.width > Screen.height;
		}

		/// <summary>
		/// With both orientation families allowed, the current pixel size decides: 1080x1920 is
		/// portrait, 1920x1080 is not.
		/// </summary>
		public static bool IsGamePortraitOrientation()
		{
			// if the device does not support portrait, it is not portrait
			if (!PortraitOrientationEnabled())
			{
				return false;
			}

			// if the device does not support landscape, it is portrait
			if (!LandscapeOrientationEnabled())
			{
				return true;
			}

			// only consider portrait if the device is actually displaying in portrait right now
			return IsDeviceRawDataPortraitOrientation();
		}

		public static bool IsDevice4x3AspectRatio()
		{
			// Short side over long side, so orientation does not matter: 1536x2048 gives 0.75 and
			// passes, 1080x1920 gives 0.5625 and fails.
			var aspectRatio = (float)Mathf.Min(Screen.width, Screen.height) / Mathf.Max(Screen.width, Screen.height);
			return MathUtils.NearlyEqual(aspectRatio, 3f / 4, 0.05f);
		}

		public static float DeviceSizeInInches()
		{
			// Diagonal in pixels divided by dots per inch: 1080x1920 at 440 dpi is about 2203
			// pixels, roughly 5.0 inches.
			var size = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
			size /= Screen.dpi;
			return size;
		}

		/// <summary>
		/// Mirrors IsGamePortraitOrientation with the roles swapped; when both families are
		/// enabled, exactly one of the two returns true.
		/// </summary>
		public static bool IsGameLandscapeOrientation()
		{
			// if the device does not support landscape, it is not landscape
			if (!LandscapeOrientationEnabled())
			{
				return false;
			}

			// if the device does not support portrait, it is landscape
			if (!PortraitOrientationEnabled())
			{
				return true;
			}

			// only consider landscape if the device is actually displaying in landscape right now
			return IsDeviceRawDataLandscapeOrientation();
		}

		public void DebugSimulateMemoryWarning()
		{
			DidReceiveMemoryWarning();
		}

		#region Operating System Notifications

		#region Memory Warning Notification

		/// <summary>
		/// Starts with an empty handler so raising it never hits a null delegate, even with no
		/// subscribers.
		/// </summary>
		public static event System.Action DidReceiveMemoryWarning = () => { };

		#endregion

		protected class DeviceUtilsListener : Singleton<DeviceUtilsListener>
		{
			public void Initialize()
			{
			}

			public void OnApplicationDidReceiveMemoryWarning(string message)
			{
				// The breadcrumb is left before any subscriber runs.
				CrashReporterController.Instance.LeaveBreadcrumb(string.Format("OnApplicationDidReceiveMemoryWarning:[{0}] ", message));
				DidReceiveMemoryWarning();
			}
		}

		#endregion
	}
}
