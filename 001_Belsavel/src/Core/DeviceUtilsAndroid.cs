using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
	public class DeviceUtilsAndroid : DeviceUtils
	{
		AndroidJavaObject _s8AndroidUtils;

		bool _trackingEnabled;

		bool _trackingInitialized;

		string _adid;

		string _asid;

		string _osVersion;

		string _advertisingId;

		public DeviceUtilsAndroid()
		{
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");

#if UNITY_5_0_2 || UNITY_5_0_1
			AndroidJavaClass s8DeviceUtilsServiceClass = new AndroidJavaClass("com.belsavel.S8DeviceUtilsService");
			s8DeviceUtilsServiceClass.CallStatic( "StartService", currentActivity, ListenerName );
#endif

			_s8AndroidUtils = new AndroidJavaObject("com.belsavel.S8DeviceUtils", currentActivity);
		}

		public override string Idfv { get { return null; } }

		public override string Idfa { get { return null; } }

		public override bool TrackingEnabled {
			get {
				if ( _trackingInitialized == false ) {
					_trackingEnabled = !_s8AndroidUtils.Call<bool>("isLimitAdTrackingEnabled");
					_trackingInitialized = true;
				}

				return _trackingEnabled;
			}
		}

		public override string Adid { get { return string.Empty; } }

		public override string Asid {
			get {
				if ( _asid == null ) {
					if ( string.IsNullOrEmpty(AppConfig.Instance.CustomDeviceIdentifier) ) {
						_asid = _s8AndroidUtils.Call<string>("getASID");
					}
					else {
						_asid = AppConfig.Instance.CustomDeviceIdentifier;
					}
				}

				return _asid;
			}
		}

		public override string MacAddress { get { return null; } }

		public override string OSName { get { return "Android"; } }

		public override string LocaleCode {
			get {
				if ( _localeCode == null ) {
					_localeCode = _s8AndroidUtils.Call<string>("getLocaleCode");
				}

				return _localeCode;
			}
		}

		public override string LanguageCode {
			get {
				if ( _languageCode == null ) {
					string currentLanguageCode = _s8AndroidUtils.Call<string>("getLanguageCode");
					if ( string.Equals(currentLanguageCode, "zh", System.StringComparison.OrdinalIgnoreCase) ) {
						//Chinese language currently needs a special treatment
						string localeCode = LocaleCode;
						if ( string.Equals(localeCode, "zh_TW", System.StringComparison.OrdinalIgnoreCase)
							|| string.Equals(localeCode, "zh_HK", System.StringComparison.OrdinalIgnoreCase)) {
							currentLanguageCode = "zh-Hant";
						}
						else {
							currentLanguageCode = "zh-Hans";
						}
					}

					if ( UnityEngine.Debug.isDebugBuild && UnityEngine.PlayerPrefs.HasKey("DebugLanguage") ) {
						currentLanguageCode = UnityEngine.PlayerPrefs.GetString("DebugLanguage");
					}

					_languageCode = currentLanguageCode;
				}

				return _languageCode;
			}
		}

		public override bool IsLowEndDevice { get { return false; } }

		public override bool SupportOpenDeviceSettings { get { return true; } }

		public override void OpenDeviceSettings()
		{
			_s8AndroidUtils.Call("OpenDeviceSettings");
		}

		public override void CrashGame()
		{
			_s8AndroidUtils.Call("crashGame");
		}

		public override string OSVersion {
			get {
				if (_osVersion == null) {
					_osVersion = _s8AndroidUtils.Call<string>("getOSVersion");
				}
				return _osVersion;
			}
		}

		public override bool IsAmazonDevice { get { return false; } }

		public override string AdvertisingId
		{
			get
			{
				if(_advertisingId == null)
				{
					_advertisingId = _s8AndroidUtils.Call<string>("getAdvertisingId");
				}
				return _advertisingId;
			}
		}
	}
}
