using System;

namespace Belsavel.Core {

	[Serializable]
		public class AssetMetaInfo {
			public string assetName;
			public string assetPath;
			public string bundleName;
			public string bundleLocation; // network location
			public Version contentVersion;
			public byte[] md5;

			public AssetMetaInfo(
			        string assetName, 
			        string assetPath,
			        string bundleName,
			        string bundleLocation,
			        Version contentVersion,
			        byte[] md5) {
				this.assetName = assetName;
				this.assetPath = assetPath;
				this.bundleName = bundleName;
				this.bundleLocation = bundleLocation;
				this.contentVersion	= contentVersion;
				this.md5 = md5;
			}
		}

        public static class AssetMetaInfoExtensions {
            static string kStreamingAssetPathPrefix = "StreamingAssets:";

            public static string GetAssetBundleLocation(this string bundleLocation) {
                if (bundleLocation.StartsWith(kStreamingAssetPathPrefix)) {
                    if (UnityEngine.Application.isEditor) {
                        return BundleLocationEditor(bundleLocation);
                    }
#if UNITY_IPHONE
                    return BundleLocationIOS(bundleLocation);
#else
                    return BundleLocationAndroid(bundleLocation);
#endif
                }

                return bundleLocation;
            }

            public static string BundleLocationEditor(string bundleLocation) {
                string osFolder = DeviceUtils.kAndroidOsName;

                return bundleLocation.Replace(kStreamingAssetPathPrefix, "file://" + UnityEngine.Application.streamingAssetsPath + "/" + osFolder);
            }

            public static string BundleLocationIOS(string bundleLocation) {
                return bundleLocation.Replace(kStreamingAssetPathPrefix, "file://" + UnityEngine.Application.streamingAssetsPath + "/" + DeviceUtils.kiOSName);
            }

            public static string BundleLocationAndroid(string bundleLocation) {
                return bundleLocation.Replace(kStreamingAssetPathPrefix, UnityEngine.Application.streamingAssetsPath + "/" + DeviceUtils.kAndroidOsName);
            }

			public static AssetMetaInfo CreateLegacyAssetMetaInfo(this AssetMetaInfoMessage message) {
				return new AssetMetaInfo(
					message.assetName, 
					message.assetPath,
					message.bundleName,
					message.bundleLocation,
					message.contentVersion,
					message.md5);
			}
        }
}
