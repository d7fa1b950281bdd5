/*
 * Holds the lookup tables AssetManager resolves assets with. The dependency manifest supplies
 * bundle dependencies and hashes, the location manifest maps asset keys to meta info, and a
 * bundle-name-to-location map is derived from it. UpdateLocationManifest merges the server, client
 * and optional streaming-assets manifests into a new location manifest, keeping a client entry
 * only where both md5 values exist and match. The bundle map is rebuilt after every change, since
 * bundle locations are read only from it.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;

namespace Belsavel.Core
{
	public class AssetManifest
	{
		#region Variables

		protected AssetBundleManifest _dependencyManifest;
		protected Dictionary<string, AssetMetaInfoMessage> _locationManifest;
		protected Dictionary<string, string> _bundleLocationMap;

		#endregion

		#region Functionality

        public AssetManifest(AssetBundleManifest manifest, Dictionary<string, AssetMetaInfoMessage> assetLocationManifest = null)
		{
			_dependencyManifest = manifest;
			_locationManifest = assetLocationManifest;
			CreateBundleLocationDictionary ();
		}
		
		/// <summary>
		/// A null or empty streaming-assets manifest selects the simpler merge. For example, a key
		/// in client and server with equal md5 keeps the client entry, while a different md5 uses
		/// the server entry, so the asset resolves to the server bundle.
		/// </summary>
		public virtual void UpdateLocationManifest ( Dictionary<string, AssetMetaInfoMessage> serverManifest, 
		                                     Dictionary<string, AssetMetaInfoMessage> clientManifest,
		                                     Dictionary<string, AssetMetaInfoMessage> clientStreamingAssetsManifest = null)
		{
			if ( clientStreamingAssetsManifest == null || clientStreamingAssetsManifest.Count == 0 ) {
				UpdateLocationManifestNoStreamingAssets ( serverManifest, clientManifest ); 
			} else {
				UpdateLocationManifestWithStreamingAssets ( serverManifest, clientManifest, clientStreamingAssetsManifest );
			}
			
			CreateBundleLocationDictionary ();
		}

		public virtual void UpdateLocationManifestWithStreamingAssets (	Dictionary<string, AssetMetaInfoMessage> serverManifest, 
		                                                                Dictionary<string, AssetMetaInfoMessage> clientManifest,
		                                                                Dictionary<string, AssetMetaInfoMessage> clientStreamingAssetsManifest )
		{
			// Client-only keys survive from this copy; each server key is then resolved against
			// the client or streaming entry.
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage> ( clientManifest );
			List<string> keys = serverManifest.Keys.ToList();
			for ( int i = 0; i < keys.Count; ++i ) {
				string key = keys[i];
				//Example of client in bundle and not in resources:
				//BootstrapView mainView
				//Bootstrap StartGame0 112 fails unless downloaded
				if ( clientManifest.ContainsKey ( key ) || clientStreamingAssetsManifest.ContainsKey ( key ) ) {
					// When a key is in both client manifests, the Resources client manifest wins.
					AssetMetaInfoMessage clientAsset = clientManifest.ContainsKey ( key ) ? clientManifest[key] : clientStreamingAssetsManifest[key];
					
					AssetMetaInfoMessage serverAsset = serverManifest[key];
					
					if ( clientAsset.md5 != null && serverAsset.md5 != null && clientAsset.md5.SequenceEqual ( serverAsset.md5 ) ) {
						_locationManifest[key] = clientAsset;
					} else {
						_locationManifest[key] = serverAsset;
					}
				} else {
					_locationManifest[key] = serverManifest[key];
				}
			}

			// Streaming-only keys absent from both other manifests are added last.
			List<string> clientKeys = clientStreamingAssetsManifest.Keys.ToList ();
			for ( int i = 0; i < clientKeys.Count; ++i ) {
				string key = clientKeys[i];
				if ( clientManifest.ContainsKey ( key ) || serverManifest.ContainsKey ( key ) ) {
					continue;
				}
				_locationManifest[key] = clientStreamingAssetsManifest[key];
			}
		}			

		public virtual void UpdateLocationManifestNoStreamingAssets ( Dictionary<string, AssetMetaInfoMessage> serverManifest, 
		                                                      Dictionary<string, AssetMetaInfoMessage> clientManifest)
		{
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage> (clientManifest);
			List<string> keys = serverManifest.Keys.ToList();
			for ( int i = 0; i < keys.Count; ++i ) {
				string key = keys[i];
				if ( clientManifest.ContainsKey ( key ) ) { 
					//Example of client in bundle and not in resources:
					//BootstrapView mainView
					//Bootstrap StartGame0 112 fails unless downloaded
					
					//Actual client asset
					AssetMetaInfoMessage clientAsset = clientManifest[key];
					
					//Server asset (maybe different md5)
					AssetMetaInfoMessage serverAsset = serverManifest[key];
					
					if ( clientAsset.md5 != null && serverAsset.md5 != null &&
					    clientAsset.md5.SequenceEqual ( serverAsset.md5 ) ) {
						_locationManifest[key] = clientAsset;
					} else {
						_locationManifest[key] = serverAsset; // will download server version
					}
				} else {
					_locationManifest[key] = serverManifest[key];
				}
			}
		}

		/// <summary>
		/// When several assets name the same bundle, the location from the last one enumerated is
		/// kept. Each bundle other than Resources is marked used once in Unity's cache with its
		/// hash, refreshing its last-used time against cache expiration.
		/// </summary>
		protected void CreateBundleLocationDictionary()
		{
			_bundleLocationMap = new Dictionary<string, string>();

			if ( _locationManifest == null ) {
				return;
			}

			List<string> keys = _locationManifest.Keys.ToList();
			HashSet<string> markedBundles = new HashSet<string>();
			for (int i = 0; i < keys.Count; ++i ) {
				AssetMetaInfoMessage assetMessage = _locationManifest[keys[i]];
				string bundleLocation = assetMessage.bundleLocation.GetAssetBundleLocation();
				_bundleLocationMap[assetMessage.bundleName] = bundleLocation;

				if ( assetMessage.bundleName.Equals ( "Resources" ) == false && markedBundles.Contains ( assetMessage.bundleName ) == false ) {
					Caching.MarkAsUsed ( bundleLocation, AssetBundleHash ( assetMessage.bundleName ) );
					markedBundles.Add ( assetMessage.bundleName );
				}
			}
		}
					
		public string[] AssetBundleDependencies( string assetBundleName )
		{
			if ( _dependencyManifest == null ) {
				return new string[0];
			}
			return _dependencyManifest.GetAllDependencies ( assetBundleName );
		}
		
		/// <summary>
		/// Without a dependency manifest or a name, a zero Hash128 is returned instead of calling
		/// Unity.
		/// </summary>
		public Hash128 AssetBundleHash( string assetBundleName )
		{
			if ( _dependencyManifest == null || string.IsNullOrEmpty ( assetBundleName ) ) {
				return new Hash128(0,0,0,0);
			}
			return _dependencyManifest.GetAssetBundleHash ( assetBundleName );
		}

		public AssetMetaInfoMessage AssetMetaInfoForAssetKey ( string assetKey )
		{
			if ( string.IsNullOrEmpty ( assetKey ) == false && _locationManifest.ContainsKey ( assetKey ) ) {
				return _locationManifest[assetKey];
			}
			return null;
		}
		
		/// <summary>
		/// Null for unknown bundles; AssetManager's DownloadAssetBundle turns that into an error
		/// request.
		/// </summary>
		public string AssetBundleLocationForAssetBundleName ( string assetBundleName )
		{
			if ( string.IsNullOrEmpty ( assetBundleName ) == false && _bundleLocationMap.ContainsKey ( assetBundleName ) ) {
				return _bundleLocationMap[assetBundleName];
			}
			return null;
		}

		#endregion
	}
}
