/*
 * Wraps one Unity AssetBundle behind IAssetLoader and caches one entry per asset, keyed by the
 * lower-cased file name. LoadAsset and LoadAssetAsync both check the cache through
 * TryLoadCachedAsset, which also stamps the loader-wide access time. On a miss they create a
 * synchronous or asynchronous nested entry, store it and return its request. PreloadAssets is a
 * coroutine that starts async loads for uncached bundle assets one at a time. UnloadIfNecessary
 * compares the loader-wide access time against the AssetManager cache time to decide whether the
 * whole bundle is unloaded.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using IO = System.IO;

#endregion

namespace Belsavel.Core
{
	public class AssetBundleLoader : IAssetLoader
	{
		const int kMaxPreloadAssetPerFrame = 2;

		private AssetBundle _bundle;
		private Dictionary<string, IAssetLoaderAsset> _cachedAssets = new Dictionary<string, IAssetLoaderAsset>();
		/// <summary>
		/// Time of the latest load call on this loader, in Time.time seconds; UnloadIfNecessary
		/// compares only this value, not the per-asset access times.
		/// </summary>
		private float _lastAccessTime;

		public AssetBundleLoader( AssetBundle bundle, string name )
		{
			_bundle = bundle;
			Name = name;
			
			_lastAccessTime = Time.time;
		}

		public string Name { get; private set; }

		public virtual AssetLoadRequest LoadAsset( string assetName )
		{
			// Keys ignore directory and case, so "Assets/UI/Icon.PNG" and "icon.png" both become
			// "icon.png" and share one entry.
			string assetKey = NormalizedKey(assetName);
			// Both load methods share one cache, so a hit may return a request that LoadAssetAsync
			// created and that is still in progress.
			AssetLoadRequest request = TryLoadCachedAsset( assetKey );
			if ( request != null )
			{
				return request;
			}
			
			// The bundle is queried with the name as given; only the cache key is normalized.
			IAssetLoaderAsset loadedAsset = new AssetBundleLoader.SynchronousAsset( assetName, _bundle );
			_cachedAssets[assetKey] = loadedAsset;

			return loadedAsset.Request;
		}

		public virtual AssetLoadRequest LoadAssetAsync( string assetName )
		{
			string assetKey = NormalizedKey(assetName);
			AssetLoadRequest request = TryLoadCachedAsset ( assetKey );
			if ( request != null )
			{
				return request;
			}
			
			IAssetLoaderAsset loadedAsset = new AssetBundleLoader.AsynchronousAsset( assetName, _bundle );
			_cachedAssets[assetKey] = loadedAsset;

			return loadedAsset.Request;
		}

		private AssetLoadRequest TryLoadCachedAsset( string assetKey )
		{
			// The stamp is taken before the lookup, so even a cache miss counts as use of the
			// bundle.
			_lastAccessTime = Time.time;
			
			if ( _cachedAssets.ContainsKey ( assetKey ) == false )
			{
				return null;
			}
			
			// Assets that are currently in memory should be "touched" such that we don't try and unload them when they get requested again.
			IAssetLoaderAsset asset = _cachedAssets[assetKey];
			asset.LastAccessTime = Time.time;
			
			return asset.Request;
		}


		public IEnumerator PreloadAssets()
		{
			if (_bundle== null || _cachedAssets == null)
			{
				yield break;
			}
			
			if ( _bundle != null )
			{
				foreach ( string assetName in _bundle.GetAllAssetNames() )
				{
					if ( string.IsNullOrEmpty(assetName) )
					{
						continue;
					}
					
					string assetKey = NormalizedKey(assetName);
					if ( _cachedAssets.ContainsKey ( assetKey ) == false )
					{
						LoadAssetAsync(assetName);
						// Yields once for each load it starts, so each resumption begins at most
						// one new load; assets already cached are skipped without yielding.
						yield return assetName;
					}
				}
			}

		}

		// return true if should destroy
		public bool UnloadIfNecessary()
		{
			// Example: with assetCacheUnloadTime 30 at Time.time 100 the limit is 70, so a loader
			// last used at 65 is unloaded and reported for removal, and one used at 75 is kept.
			float limit = Time.time - AssetManager.Instance.assetCacheUnloadTime;
			if ( _lastAccessTime < limit )
			{
				Unload();
			
				return true;
			}
			
			return false;
		}

		public void Unload()
		{
			if (_bundle == null)
			{
				return;
			}
			
			// Unload(false) releases the bundle but leaves objects already loaded from it alive;
			// nulling the field turns later calls into no-ops.
			_bundle.Unload( false );
			_bundle = null;
		}
		
		private string NormalizedKey( string assetName )
		{
			return IO.Path.GetFileName (assetName).ToLower();
		}

		/// <summary>
		/// Cache entry backed by AssetBundle.LoadAssetAsync; its Request begins as a live async
		/// wrapper and is replaced by a completed AssetBundleLoadRequest once the driving coroutine
		/// ends without being stopped.
		/// </summary>
		private class AsynchronousAsset : IAssetLoaderAsset
		{
			private CoroutineHelper _coroutine;
			private AssetBundleRequest _asyncRequest;
			private AssetBundle _bundle;
			
			public AsynchronousAsset()
			{
			}

			public AsynchronousAsset( string assetName, AssetBundle bundle )
			{
				_bundle = bundle;
				Load( assetName );
			}

			private AssetBundleRequest AsyncRequest
			{
				get { return _asyncRequest; }

				// Any coroutine still driving the previous request is stopped before a new
				// coroutine starts over the fresh wrapper, so each entry has a single driver.
				set
				{
					_asyncRequest = value;

					if ( _coroutine != null )
					{
						_coroutine.Stop();
					}

					LastAccessTime = Time.time;
					Request = new AssetBundleAsyncLoadRequest( AsyncRequest );

					_coroutine = CoroutineHelper.StartCoroutine( Request );
					_coroutine.CoroutineFinished += HandleAsyncLoadFinished;
				}
			}

			public float LastAccessTime { get; set; }
			public AssetLoadRequest Request { get; private set; }

			public void Load( string assetName )
			{
				AsyncRequest = _bundle.LoadAssetAsync( assetName );
			}

			public void Cleanup()
			{
				if ( _coroutine != null )
				{
					_coroutine.Stop();
				}
			}

			private void HandleAsyncLoadFinished( bool manuallyStopped )
			{
				if(manuallyStopped)
					return;
				
				// Callers that read Request after completion get the finished wrapper, while
				// callers already holding the async wrapper keep that one.
				Request = new AssetBundleLoadRequest( AsyncRequest.asset );
			}
		}

		/// <summary>
		/// Cache entry that loads its object during construction with AssetBundle.LoadAsset and
		/// wraps it in an AssetBundleLoadRequest.
		/// </summary>
		private class SynchronousAsset : IAssetLoaderAsset
		{
			private UnityEngine.Object _asset;
			private AssetBundle _bundle;

			public SynchronousAsset( string assetName, AssetBundle bundle )
			{
				_bundle = bundle;
				Load( assetName );
			}
			
			public UnityEngine.Object Asset 
			{
				get { return _asset; }

				// Setting Asset refreshes the access time and rebuilds Request around the new
				// object.
				set
				{
					_asset = value;
					LastAccessTime = Time.time;
					Request = new AssetBundleLoadRequest( Asset );
				}
			}

			public float LastAccessTime { get; set; }
			public AssetLoadRequest Request { get; private set; }

			public void Load( string assetName )
			{
				Asset = _bundle.LoadAsset( assetName );
				Request = new AssetBundleLoadRequest( Asset );
			}
			
			public void Cleanup()
			{
			}
		}
	}
}
