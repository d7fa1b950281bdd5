using UnityEngine;

namespace Belsavel.Ads.UI {
	/// <summary>
	/// Opens a promoted app when the device has it, else its store page. The app handler is the
	/// app's package name, looked up in the device's package manager.
	/// </summary>
	public class PromotionAdsLauncher : MonoBehaviour {

		/// <summary>
		/// Whether the app is installed, launching it when launch is set.
		/// </summary>
		public bool CheckAppInstalled(string appHandler, bool launch) {
			if (string.IsNullOrEmpty(appHandler)) {
				return false;
			}

			using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject intent = activity.Call<AndroidJavaObject>("getPackageManager").Call<AndroidJavaObject>("getLaunchIntentForPackage", appHandler);
				if (intent == null) {
					return false;
				}
				if (launch) {
					activity.Call("startActivity", intent);
				}
				return true;
			}
		}

		public void LaunchOrInstall(string appHandler, string installUrl) {
			if (!CheckAppInstalled(appHandler, true)) {
				Application.OpenURL(installUrl);
			}
		}
	}
}
