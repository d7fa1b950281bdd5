/*
 * Always creates a plain AssetManifest with no location data; UpdateLocationManifest fills it
 * afterwards.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public static class AssetManifestFactory
	{
		#region Functionality

		public static AssetManifest MakeAssetManifest( AssetBundleManifest bundleManifest )
		{
			return new AssetManifest ( bundleManifest, null );
		}

		#endregion
	}
}
