/*
 * A location manifest whose no-streaming merge lets every client entry override the server entry
 * regardless of md5, so local assets always win there. The streaming-assets merge is inherited
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Belsavel.Core
{
	public class AssetManifestEditor : AssetManifest
	{
		#region Functionality

		public AssetManifestEditor( AssetBundleManifest bundleManifest ) : base ( bundleManifest, null )
		{
		}

		#endregion

		#region Functionality overrides

		public override void UpdateLocationManifestNoStreamingAssets ( Dictionary<string, AssetMetaInfoMessage> serverManifest, 
		                                                      Dictionary<string, AssetMetaInfoMessage> clientManifest)
		{
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage> ( serverManifest );
			foreach ( string key in clientManifest.Keys ) {
				_locationManifest [ key ] = clientManifest [ key ];
			}
			CreateBundleLocationDictionary();
		}

		#endregion
	}
}
