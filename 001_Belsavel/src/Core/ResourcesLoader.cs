/*
 * Serves assets from Unity's Resources folders behind IAssetLoader and caches one entry per exact
 * asset path. A load checks the cache first and refreshes the access time of a hit. A miss creates
 * a synchronous entry through Resources.Load or an asynchronous one through Resources.LoadAsync,
 * driven by a CoroutineHelper coroutine. UnloadIfNecessary drops entries that have been idle
 * longer than the AssetManager cache time but returns false, so the loader itself is kept.
 * PreloadAssets and Unload do no work.
 */
#region Using Directives

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Belsavel.Core
{
	public class ResourcesLoader : IAssetLoader
	{
		private Dictionary<string, IAssetLoaderAsset> _cachedAssets = new Dictionary<string, IAssetLoaderAsset>();

		public ResourcesLoader( string name )
		{
			Name = name;
		}

		public string Name { get; private set; }

		public AssetLoadRequest LoadAsset( string assetName )
		{
			// Keys are the path exactly as passed, so "UI/Icon" and "ui/icon" get separate
			// entries.
			AssetLoadRequest request = TryLoadCachedAsset( assetName );
			if ( request != null )
			{
				return request;
			}

			IAssetLoaderAsset loadedAsset = new ResourcesLoader.SynchronousAsset( assetName );
			_cachedAssets[assetName] = loadedAsset;

			return loadedAsset.Request;
		}

		public AssetLoadRequest LoadAssetAsync( string assetName )
		{
			AssetLoadRequest request = TryLoadCachedAsset( assetName );
			if ( request != null )
			{
				return request;
			}

			IAssetLoaderAsset loadedAsset = new ResourcesLoader.AsynchronousAsset( assetName );
			_cachedAssets[assetName] = loadedAsset;

			return loadedAsset.Request;
		}

		private AssetLoadRequest TryLoadCachedAsset( string assetName )
		{
			if ( _cachedAssets.ContainsKey ( assetName ) == false )
			{
				return null;
			}

			// Assets that are currently in memory should be "touched" such that we don't try and unload them when they get requested again.
			IAssetLoaderAsset asset = _cachedAssets [assetName];
			asset.LastAccessTime = Time.time;

			return asset.Request;
		}

		public IEnumerator PreloadAssets()
		{
			// Returns no enumerator at all, so a caller has to check for null before iterating.
			return null;
		}

		public bool UnloadIfNecessary()
		{
			float limit = Time.time - AssetManager.Instance.assetCacheUnloadTime;

			// The keys are copied first so that entries can be removed inside the loop without
			// breaking the enumeration.
			List<string> keysToRemove = new List<string>( _cachedAssets.Keys );
			foreach ( string key in keysToRemove )
			{
				// Example: with a cache time of 30 at Time.time 100, an entry last touched at 65
				// is cleaned up and removed, and one touched at 75 stays.
				if ( _cachedAssets[key].LastAccessTime < limit )
				{
					// For an async entry this stops a coroutine that has not finished; a
					// synchronous entry's Cleanup is empty.
					_cachedAssets[key].Cleanup();
					_cachedAssets.Remove ( key );
				}
			}

			// Returns false because the loader owns nothing of its own to destroy.
			return false;
		}

		public void Unload()
		{
			// Resources cannot be unloaded
		}

		/// <summary>
		/// Cache entry whose Request starts as a live ResourcesAsyncLoadRequest and becomes a
		/// completed ResourcesLoadRequest when its coroutine finishes without being stopped.
		/// </summary>
		private class AsynchronousAsset : IAssetLoaderAsset
		{
			private CoroutineHelper _coroutine;
			private ResourceRequest _asyncRequest;

			public AsynchronousAsset()
			{
			}

			public AsynchronousAsset( string assetName )
			{
				Load( assetName );
			}

			private ResourceRequest AsyncRequest
			{
				get { return _asyncRequest; }

				set
				{
					_asyncRequest = value;

					// Stopping the earlier coroutine keeps one driver per entry, and its finished
					// handler ignores manual stops.
					if ( _coroutine != null )
					{
						_coroutine.Stop();
					}

					LastAccessTime = Time.time;
					Request = new ResourcesAsyncLoadRequest( AsyncRequest );

					_coroutine = CoroutineHelper.StartCoroutine( Request );
					_coroutine.CoroutineFinished += HandleAsyncLoadFinished;
				}
			}

			public float LastAccessTime { get; set; }
			public AssetLoadRequest Request { get; private set; }

			public void Load( string assetName )
			{
				AsyncRequest = Resources.LoadAsync( assetName );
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
				
				Request = new ResourcesLoadRequest( AsyncRequest.asset );
			}
		}

		/// <summary>
		/// Loads at once with Resources.Load; the Asset setter stamps the access time and builds a
		/// completed request.
		/// </summary>
		private class SynchronousAsset : IAssetLoaderAsset
		{
			private UnityEngine.Object _asset;

			public SynchronousAsset( string assetName )
			{
				Load( assetName );
			}
			
			public UnityEngine.Object Asset 
			{ 
				get { return _asset; }

				set
				{
					_asset = value;
					LastAccessTime = Time.time;
					Request = new ResourcesLoadRequest( Asset );
				}
			}

			public float LastAccessTime { get; set; }
			public AssetLoadRequest Request { get; private set; }

			public void Load( string assetName )
			{
				Asset = Resources.Load ( assetName );
			}

			public void Cleanup()
			{
			}
		}
	}
}
