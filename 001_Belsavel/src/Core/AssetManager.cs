/*
 * Resolves asset keys to asset bundles and loads assets from them, downloading bundles and their
 * dependencies when needed. Initialization builds an AssetManifest from a dependency manifest
 * bundle plus server and client location manifests. BootstrapInitialize does this synchronously
 * from copies in Resources. InternalInitialize instead downloads the manifests for the current SDV
 * hash, deserializes them on a worker thread and finishes on the main thread. Until _manifest is
 * set, LoadAsset and LoadLocalAssetAsync return error requests. Loads for bundles not yet in
 * _assetLoaders are queued per bundle; the bundle and its dependencies are downloaded with shared
 * requests, and the queue is then fulfilled or cancelled, while a repeating timer unloads idle
 * loaders.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
	/// <summary>
	/// Awake must run before other members are used, because it creates the dictionaries that the
	/// load and download paths index directly.
	/// </summary>
	public class AssetManager : Singleton<AssetManager>, IInitializable
	{
		#region Static Variables

		/// <summary>
		/// Loader names that are never downloaded. IsLoaderFinishedDownloading reports them as
		/// finished, so CacheLoader ignores them and LoadAsset may queue them even when
		/// downloadIfNecessary is false.
		/// </summary>
		private static readonly HashSet<string> kReservedPaths = new HashSet<string> { kResourceLoader, kStreamingData, kPersistentData };
		/// <summary>
		/// Zero means the value has not yet been read from PlayerPrefs; see CachedSdvHash.
		/// </summary>
		private static int _cachedSdvHash = 0;

		/// <summary>
		/// Raised on the main thread once a downloaded manifest has replaced _manifest. The empty
		/// default handler lets it be invoked without a null check.
		/// </summary>
		public static event System.Action OnServerManifestLoaded = () => {};

		#endregion

		#region Static Functionality

		/// <summary>
		/// True only when a non-zero SDV hash was stored by an earlier successful
		/// InternalInitialize and both manifest bundles are in the download cache at that hash.
		/// InitializeBeforeLogin uses this to skip the bundled bootstrap manifests.
		/// </summary>
		public static bool HasCachedManifest()
		{
			return ( CachedSdvHash != 0 && DownloadManager.Instance.IsAssetBundleDownloaded( DependencyManifestUrl, CachedSdvHash ) &&
			         DownloadManager.Instance.IsAssetBundleDownloaded( LocationManifestUrl, CachedSdvHash ) );
		}

		#endregion

		#region Variables

		public const string kHasCachedManifestsKey = "assetManager.hasCachedManifests";
		/// <summary>
		/// Resources name of the bundled dependency manifest bundle read by BootstrapInitialize.
		/// </summary>
		private string kBundleManifestName = "androidBootstrapDependencyManifest";
		private const string kResourceBundle = "Manifest/resourceManifest";
		private const string kResourceStreamingAssetsBundle = "Manifest/streamingAssetsManifest_pb";
		private const string kResourceBundleProtobuf = "Manifest/resourceManifest_pb";
		private const string kAssetMetaInfoBundleProtobufName = "assetBundleManifest_pb";
		private const string kAssetMetaInfoProtobufFileName = kAssetMetaInfoBundleProtobufName + ".bytes";
		/// <summary>
		/// Resources path of the bundled server location manifest used by BootstrapInitialize.
		/// </summary>
		private string kServerManifestPath = "Manifest/androidAssetBundleManifest";
		private const string kCachedSdvHashKey = "assetmanager.cachedSdvHashKey";

		private const string kResourceLoader = "Resources";
		private const string kStreamingData = "StreamingData";
		private const string kPersistentData = "PersistentData";

		/// <summary>
		/// Seconds that InternalInitialize waits for an earlier initialization before abandoning
		/// its own attempt.
		/// </summary>
		private const float kWaitForInitializationTimout = 10;

		private AssetManifest _manifest;
		private Dictionary<string, IAssetLoader> _assetLoaders;

		/// <summary>
		/// Load requests queued per loader name while its bundle downloads. A present key means a
		/// LoadAssetBundle coroutine for that loader is running.
		/// </summary>
		private Dictionary<string, IList<DelayedAssetLoadRequest>> _downloadingAssetLoaders;
		/// <summary>
		/// In-flight downloads keyed by bundle name, so concurrent loads share one request.
		/// LoadDownloadingAsset removes each entry when its download ends.
		/// </summary>
		private Dictionary<string, DownloadRequest<AssetBundle>> _pendingAssetBundleRequests;

		/// <summary>
		/// Hash of the SDV string used by the current or latest initialization; Initialize compares
		/// against it to skip repeat work.
		/// </summary>
		private int _sdvHash = 0;
		private bool _isInitializing = false;

		public bool disableOnGameContextUpdated = false;
		public bool initializeOnStart = false;
		public float assetCacheUnloadTime = 10f;
		/// <summary>
		/// Seconds between GarbageCollectLoadedAsset calls, and also the delay before the first
		/// call.
		/// </summary>
		public float assetGCInterval = 10f;
		public bool shouldPreloadDownloadedAssetBundles = true;

		private bool _hasLoadedServerManifest = false;
		private string _initializeErrorMessage;

		#endregion

		#region Properties

		// HACK: this is to help abstract the binarized protobuf hack/path into to its own protocol (AssetManifestProtocol)
		// Ideally, this should not be a property; we would have a complete and simple object that has all the information
		private static string DependencyManifestUrl { get { return Path.Combine( AppConfig.Instance.ContentVersion, DeviceUtils.Instance.OSName ); } }
		/// <summary>
		/// Both URLs are built from the content version, so for a given hash HasCachedManifest and
		/// InternalInitialize look up the same entries.
		/// </summary>
		private static string LocationManifestUrl { get { return Path.Combine( AppConfig.Instance.ContentVersion, kAssetMetaInfoBundleProtobufName ); } }

		/// <summary>
		/// Reads PlayerPrefs lazily. PlayerPrefs.GetInt returns 0 for a missing key, so a missing
		/// or zero hash keeps HasCachedManifest false and repeats the read on each access.
		/// </summary>
		private static int CachedSdvHash
		{
			get
			{
				if ( _cachedSdvHash == 0 ) {
					// Hack: using an unchanged key for legacy users
					_cachedSdvHash = PlayerPrefs.GetInt ( kCachedSdvHashKey + "1.1" );
				}
				return _cachedSdvHash;
			}
			set 
			{ 
				// Hack: using an unchanged key for legacy users
				PlayerPrefs.SetInt ( kCachedSdvHashKey + "1.1", value );
				_cachedSdvHash = value;
			}
		}

		/// <summary>
		/// Becomes true only when BootstrapInitialize or the main-thread step of InternalInitialize
		/// assigns _manifest.
		/// </summary>
		public bool IsInitialized { get { return _manifest != null; } }
		public bool HasLoadedServerManifest { get { return _hasLoadedServerManifest; } }
		/// <summary>
		/// True after a failed initialization step appended its error. Each new attempt clears the
		/// message first.
		/// </summary>
		public bool InitializedFailed { get { return string.IsNullOrEmpty(InitializeErrorMessage) == false; } }
		public string InitializeErrorMessage { get { return _initializeErrorMessage; } }

		#endregion

		#region Functionality

		void Awake()
		{
			_initializeErrorMessage = string.Empty;
			_assetLoaders = new Dictionary<string, IAssetLoader>();
			_downloadingAssetLoaders = new Dictionary<string, IList<DelayedAssetLoadRequest>>();
			_pendingAssetBundleRequests = new Dictionary<string, DownloadRequest<AssetBundle>>();
			// Subscribed here and removed in OnDestroy, so SDV changes can reinitialize for the
			// whole life of the object.
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		void Start()
		{
			if ( initializeOnStart ) {
				Initialize ();
			}
		}

		protected override void OnDestroy()
		{
			UnloadAllAssetBundles ();
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			base.OnDestroy ();
		}

		/// <summary>
		/// Applies cache limits from AppConstants, then reinitializes when a non-empty SDV arrives.
		/// </summary>
		private void HandleOnGameContextUpdated( Dictionary<string, object> updatedKeys )
		{
			if ( disableOnGameContextUpdated ) {
				return;
			}

			if ( updatedKeys.ContainsKey ( "AppConstants" ) ) {
				AppConstants.ISharedConstants constants = updatedKeys[ "AppConstants" ] as AppConstants.ISharedConstants;
				if ( constants != null ) {
					// Zero or negative values leave Unity's current caching settings unchanged.
					if ( constants.SharedConstants.cacheMaximumAvailableDiskSpace > 0 ) {
						Caching.maximumAvailableDiskSpace = constants.SharedConstants.cacheMaximumAvailableDiskSpace;
					}
						
					if ( constants.SharedConstants.cacheExpirationDelay > 0 ) {
						Caching.expirationDelay = constants.SharedConstants.cacheExpirationDelay;
					}
				}
			}

			if ( updatedKeys.ContainsKey ( "SystemDataVersion" ) == false ) {
				return;
			}

			string sdv = SystemDataVersion.Instance.SDV;

			if ( string.IsNullOrEmpty ( sdv ) ) {
				return;
			}

			//! We should only call Initialize when we have downloaded the asset manifest, which happens by SDV always after the first time. 
			//! We expect SDV to always change since the developers don't configure the server properly.
			//! The problem is that we are not able to recover if the asset manifest is incorrectly downloaded, so if the SDV doesn't change
			//! then we just ignore it here.
			if ( IsInitialized == false && _isInitializing == false ) {
				return;
			}

			Initialize ();
		}

		/// <summary>
		/// Calling again with the same SDV hash after a successful initialization does nothing. If
		/// the SDV string changes, its hash differs, so _sdvHash is replaced and InternalInitialize
		/// downloads the manifests for the new version.
		/// </summary>
		public void Initialize()
		{
			// convert sdv into an integer value
			int hash = SystemDataVersion.Instance.SDV.GetHashCode ();

			if ( IsInitialized && hash == _sdvHash ) {
				return;
			}

			_sdvHash = hash;

			// Registered before the coroutine starts, so Resources assets can load as soon as a
			// manifest exists.
			AddResourceLoader ();

			StartCoroutine ( InternalInitialize () );
		}

		/// <summary>
		/// With cached manifests the download path is used directly. Otherwise the bundled
		/// manifests give a usable manifest at once, synchronously.
		/// </summary>
		public void InitializeBeforeLogin()
		{
			AddResourceLoader ();

			if ( HasCachedManifest () == false ) {
				BootstrapInitialize ();
			} else {
				// We can wait on connecting to the server since we have a cached manifest to use for the bootstrap
				DownloadServerManifest ();
			}
		}

		public void DownloadServerManifest()
		{
			_sdvHash = CachedSdvHash; // have to set this to ensure it is the same as the cached

			StartCoroutine ( InternalInitialize () );
		}

		/// <summary>
		/// Builds _manifest synchronously from copies shipped in Resources. Any missing piece
		/// appends an error and returns with _manifest unset, so IsInitialized stays false. No
		/// streaming-assets manifest is used, and HasLoadedServerManifest is not set.
		/// </summary>
		void BootstrapInitialize()
		{
			// Dependencies
			_initializeErrorMessage = string.Empty;
			AssetBundleManifest dependencyManifest = null;
			TextAsset textAsset = Resources.Load<TextAsset> ( kBundleManifestName );
			if ( textAsset != null ) {
				AssetBundle manifestBundle = AssetBundle.LoadFromMemory ( textAsset.bytes );
				dependencyManifest = manifestBundle.LoadAsset<AssetBundleManifest> ("AssetBundleManifest");
				// Unload(false) releases the bundle but keeps the manifest object already loaded
				// from it.
				manifestBundle.Unload(false);
			} else {
				string error = "No Manifest";
				_initializeErrorMessage += error;
				return;
			}

			
			// Server Manifest
			Dictionary<string, AssetMetaInfoMessage> serverManifest = new Dictionary<string, AssetMetaInfoMessage>();
			textAsset = Resources.Load<TextAsset> ( kServerManifestPath );
			if ( textAsset != null ) {
				serverManifest = DeserializeManifest ( textAsset.bytes );
			} else {
				string error = "No Manifest";
				_initializeErrorMessage += error;
				return;
			}
		
			// Client Manifest
			textAsset = Resources.Load<TextAsset>( kResourceBundleProtobuf );
			if (textAsset == null) {
				string error = "No Resource Manifest";
				_initializeErrorMessage += error;
				return;
			}

			Dictionary<string, AssetMetaInfoMessage> clientManifest = DeserializeManifest ( textAsset.bytes );

			// Location Manifest
			// This is what we will always look at to figure out what is what
			_manifest = AssetManifestFactory.MakeAssetManifest(dependencyManifest);
			// An empty streaming dictionary selects the merge without streaming assets.
			_manifest.UpdateLocationManifest ( serverManifest, clientManifest, new Dictionary<string, AssetMetaInfoMessage>());
			InvokeRepeating ("GarbageCollectLoadedAsset", assetGCInterval, assetGCInterval);
		}

		/// <summary>
		/// Waits one frame, then polls every half second until the running initialization ends or
		/// the timeout passes.
		/// </summary>
		IEnumerator WaitForInitializationToFinish()
		{
			yield return 0;
			float timeoutTime = Time.time + kWaitForInitializationTimout;
			while ( _isInitializing && Time.time < timeoutTime ) {
				yield return new WaitForSeconds ( 0.5f );
			}
		}

		/// <summary>
		/// Only one initialization runs at a time. A second caller waits, and if the first is still
		/// running after the timeout, the second gives up.
		/// </summary>
		IEnumerator InternalInitialize()
		{
			if ( _isInitializing ) {
				yield return StartCoroutine ( WaitForInitializationToFinish() );
				if ( _isInitializing ) {
					yield break;
				}
			}

			_isInitializing = true;
			_initializeErrorMessage = string.Empty;

			// Both manifest bundles are requested with _sdvHash as their version, so each SDV maps
			// to its own cached copy, which HasCachedManifest checks against CachedSdvHash.
			DownloadRequest<AssetBundle> request = DownloadManager.Instance.DownloadAssetBundle(DependencyManifestUrl, _sdvHash);
			yield return StartCoroutine(request);
			AssetBundleManifest bundleManifest = null;
			if (request.DownloadAsset != null) {
				AssetBundle manifestBundle = request.DownloadAsset;
				bundleManifest = manifestBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
				manifestBundle.Unload(false);
			} else {
				string error = "No Manifest";
				if (request.Error != null) {
					error = request.Error;
				}
				_isInitializing = false;
				_initializeErrorMessage += error;
				yield break;
			}

			// Server Manifest
			Dictionary<string, AssetMetaInfoMessage> serverManifest = new Dictionary<string, AssetMetaInfoMessage>();
			DownloadRequest<AssetBundle> assetManifestRequest = DownloadManager.Instance.DownloadAssetBundle(LocationManifestUrl, _sdvHash);
			yield return StartCoroutine ( assetManifestRequest );
			byte[] serverManifestByteArray = null;
			if ( assetManifestRequest.DownloadAsset != null ) {
				AssetBundle bundle = assetManifestRequest.DownloadAsset;
				TextAsset serverManifestBytes = bundle.LoadAsset <TextAsset>( kAssetMetaInfoProtobufFileName );
				serverManifestByteArray = serverManifestBytes.bytes;
				bundle.Unload(false);
			} else {
				string error = "No Manifest";
				if ( assetManifestRequest.Error != null ) {
					error = assetManifestRequest.Error;
				}
				_isInitializing = false;
				_initializeErrorMessage += error;
				yield break;	
			}

			// Client Manifest
			TextAsset clientManifestBytes = Resources.Load<TextAsset> ( kResourceBundleProtobuf );
			// Without the client manifest the attempt ends with no error message, and
			// IsInitialized keeps its previous value.
			if ( clientManifestBytes == null ) {
				_isInitializing = false;
				yield break;
			}
			byte[] clientManifestByteArray = clientManifestBytes.bytes;

			TextAsset clientManifestStreamingAssetsBytes = Resources.Load<TextAsset> ( kResourceStreamingAssetsBundle );
			byte[] clientManifestStreamingAssetsByteArray;
			// The streaming-assets manifest is optional. Null bytes deserialize to an empty
			// dictionary, which later selects the merge without streaming assets.
			if ( clientManifestStreamingAssetsBytes != null ) {
				clientManifestStreamingAssetsByteArray = clientManifestStreamingAssetsBytes.bytes;
			} else {
				clientManifestStreamingAssetsByteArray = null;
			}
			
			// We can run these to are seperate threads, since we need to deserialize the server and client manifest and bundles together
			System.Threading.Thread manifestDeserializeThread;
			ThreadEventProcessor processor = ThreadEventProcessor.Instance;
			
			// Deserialization runs off the main thread. The results go to ThreadEventProcessor
			// because AssetManifest creation and InvokeRepeating must run on the main thread.
			// _isInitializing stays true until that queued action runs.
			manifestDeserializeThread = new System.Threading.Thread ( () => {
				serverManifest = DeserializeManifest ( serverManifestByteArray );
				Dictionary<string, AssetMetaInfoMessage> clientManifest = DeserializeManifest ( clientManifestByteArray );
				Dictionary<string, AssetMetaInfoMessage> clientManifestStreamingAssets = DeserializeManifest ( clientManifestStreamingAssetsByteArray );
				processor.AddAction ( () => { 
					// must be on main thread of execution for this call
					_manifest = AssetManifestFactory.MakeAssetManifest(bundleManifest);
					_manifest.UpdateLocationManifest ( serverManifest, clientManifest, clientManifestStreamingAssets);
					InvokeRepeating ("GarbageCollectLoadedAsset", assetGCInterval, assetGCInterval);
					// The hash is persisted only after success, so HasCachedManifest and
					// DownloadServerManifest refer to a manifest that actually loaded.
					CachedSdvHash = _sdvHash;
					_hasLoadedServerManifest = true;
					_isInitializing = false;
					OnServerManifestLoaded();

				} );
			});
			manifestDeserializeThread.Start ();			
		}

		/// <summary>
		/// Can be called repeatedly; Resources assets are served by this loader without any
		/// download.
		/// </summary>
		void AddResourceLoader()
		{
			if ( _assetLoaders.ContainsKey ( kResourceLoader ) == false ) {
				ResourcesLoader loader = new ResourcesLoader ( kResourceLoader );
				_assetLoaders [ kResourceLoader ] = loader;
			}
		}

		/// <summary>
		/// Resolves the key through the location manifest to a loader name and path. If the loader
		/// and all its dependencies are loaded, the asset loads at once, async or sync per the
		/// shared constant. Otherwise a DelayedAssetLoadRequest is returned and filled when the
		/// bundle arrives. With downloadIfNecessary false, only already-downloaded or reserved
		/// loaders are queued.
		/// </summary>
		public AssetLoadRequest LoadAsset( string assetKey, bool downloadIfNecessary = true)
		{
			if ( IsInitialized == false ) {
				return CreateAssetLoadRequestError("Trying to load an asset before the asset manager is initialized");
			}
			if ( assetKey == null ) {
				return CreateAssetLoadRequestError("Trying to load a null asset");
			}

			string assetLoaderName = AssetLoaderNameFromAssetKey ( assetKey );
			string assetPath = AssetPathFromAssetKey ( assetKey );

			if ( assetLoaderName == null || assetPath == null ) {
				return CreateAssetLoadRequestError(string.Format("The asset was not found in the location manifest.\nAsset: {0}", assetKey));
			}

			if ( IsLoaderFullyLoaded ( assetLoaderName ) ) {
				if ( GameContextModel<AppConstants.ISharedConstants, AppConstants.SharedConstants>.Instance.UseAsyncLoading ) {
					return _assetLoaders[assetLoaderName].LoadAssetAsync ( assetPath );
				} else {
					return _assetLoaders[assetLoaderName].LoadAsset ( assetPath );
				}
			}

			if ( downloadIfNecessary || IsLoaderFinishedDownloading ( assetLoaderName ) ) {
				DelayedAssetLoadRequest request = new DelayedAssetLoadRequest ( assetPath );
				// Only the first request for a loader starts LoadAssetBundle; later requests join
				// its queue.
				if ( _downloadingAssetLoaders.ContainsKey ( assetLoaderName ) ) {
					_downloadingAssetLoaders[assetLoaderName].Add ( request ); 
				} else {
					_downloadingAssetLoaders[assetLoaderName] = new List<DelayedAssetLoadRequest>();
					_downloadingAssetLoaders[assetLoaderName].Add ( request ); 
					StartCoroutine ( LoadAssetBundle ( assetLoaderName ) );
				}
				return request;
			}
			return CreateAssetLoadRequestError(string.Format("Asset is not on client and won't be downloaded.\nAsset:{0}", assetKey));
		}

		/// <summary>
		/// Like LoadAsset, but never downloads or waits. It fails unless the loader and its
		/// dependencies are already in memory.
		/// </summary>
		public AssetLoadRequest LoadLocalAssetAsync ( string assetKey )
		{
			if ( IsInitialized == false ) {
				return CreateAssetLoadRequestError("Trying to load an asset before the asset manager is initialized");
			}
			if ( assetKey == null ) {
				return CreateAssetLoadRequestError("Trying to load a null asset");
			}
			
			string assetLoaderName = AssetLoaderNameFromAssetKey ( assetKey );
			string assetPath = AssetPathFromAssetKey ( assetKey );
			
			if ( assetLoaderName == null || assetPath == null ) {
				return CreateAssetLoadRequestError(string.Format("The asset was not found in the location manifest.\nAsset: {0}", assetKey));
			}
			
			if ( IsLoaderFullyLoaded ( assetLoaderName ) ) {
				return _assetLoaders[assetLoaderName].LoadAssetAsync ( assetPath );
			}
		
			return CreateAssetLoadRequestError(string.Format("The asset was not loaded in memory (not in resources or preloaded).\nAsset: {0}", assetKey));
		}

		private AssetLoadRequestError CreateAssetLoadRequestError(string error)
		{
			return new AssetLoadRequestError(error);
		}
				
		/// <summary>
		/// Downloads a bundle ahead of use without loading any asset. Returns null when not
		/// initialized, when the name is null, or when the loader exists, is already downloaded or
		/// is reserved.
		/// </summary>
		public AssetLoadRequest CacheLoader( string loaderName )
		{
			if ( IsInitialized == false || loaderName == null || _assetLoaders.ContainsKey ( loaderName ) || IsLoaderFinishedDownloading ( loaderName ) ) {
				return null;
			}

			DownloadRequest<AssetBundle> request = DownloadAssetBundle ( loaderName );
			StartCoroutine ( LoadDownloadingAsset ( loaderName, request ) );
			return new AssetLoaderDownloadRequest ( request );
		}

		/// <summary>
		/// Downloads the bundle and every missing dependency, then completes or cancels the
		/// requests queued for loaderName.
		/// </summary>
		IEnumerator LoadAssetBundle ( string loaderName )
		{
			if ( string.IsNullOrEmpty ( loaderName ) ) {
				yield break;
			}

			string[] dependencies = _manifest.AssetBundleDependencies(loaderName);
			List< IAsyncRequest > requests = new List< IAsyncRequest >(dependencies.Length + 1);
			foreach ( string dependentLoader in dependencies) {
				if ( _assetLoaders.ContainsKey ( dependentLoader ) == false ) {
					// Pending status must be read before DownloadAssetBundle registers the
					// request. A bundle that is already pending already has a LoadDownloadingAsset
					// coroutine, and starting a second one would build its loader twice.
					bool isDependentPending = _pendingAssetBundleRequests.ContainsKey ( dependentLoader );
					DownloadRequest<AssetBundle> dependentRequest = DownloadAssetBundle ( dependentLoader );
					requests.Add ( dependentRequest );
					if ( isDependentPending == false ) {
						StartCoroutine ( LoadDownloadingAsset ( dependentLoader, dependentRequest ) );
					}
				}
			}

			if ( _assetLoaders.ContainsKey ( loaderName ) == false ) {
				bool isPending = _pendingAssetBundleRequests.ContainsKey ( loaderName );
				DownloadRequest<AssetBundle> downloadRequest = DownloadAssetBundle ( loaderName );
				if ( isPending == false ) {
					StartCoroutine ( LoadDownloadingAsset ( loaderName, downloadRequest ) );
				}
				requests.Add ( downloadRequest );
			}

			// Waits for all downloads, including those started by other callers, before checking
			// the result.
			BatchAsyncRequest batch = new BatchAsyncRequest ( requests );
			while ( batch.MoveNext () ) {
				yield return null;
			}

			// If any download failed, some loader is missing, and every queued request is
			// cancelled.
			if ( IsLoaderFullyLoaded ( loaderName ) ) {
				foreach ( DelayedAssetLoadRequest request in _downloadingAssetLoaders[loaderName] ) {
					if ( GameContextModel<AppConstants.ISharedConstants, AppConstants.SharedConstants>.Instance.UseAsyncLoading ) {
						request.DelayedLoadRequest = _assetLoaders[loaderName].LoadAssetAsync ( request.AssetName );
					} else {
						request.DelayedLoadRequest = _assetLoaders[loaderName].LoadAsset ( request.AssetName );
					}
				}
			} else {
				foreach ( DelayedAssetLoadRequest request in _downloadingAssetLoaders[loaderName] ) {
					request.CancelRequest ();
				}
			}
			// Removing the queue lets the next LoadAsset for this loader start a fresh attempt.
			_downloadingAssetLoaders.Remove ( loaderName );
		}

		/// <summary>
		/// Turns a finished download into a registered loader. The pending entry is removed even on
		/// failure, so a later call can retry.
		/// </summary>
		IEnumerator LoadDownloadingAsset ( string loaderName, DownloadRequest<AssetBundle> downloadRequest)
		{
			yield return StartCoroutine ( downloadRequest );
			if ( downloadRequest.Error == null ) {
				IAssetLoader loader = AssetBundleLoaderFactory.MakeAssetBundleLoader ( downloadRequest.DownloadAsset, loaderName );
				AddAssetLoader ( loader );
			}
			_pendingAssetBundleRequests.Remove ( loaderName );
		}

		/// <summary>
		/// Reserved loaders count as downloaded. Other loaders are checked in the download cache
		/// against their hash from the dependency manifest.
		/// </summary>
		public bool IsLoaderFinishedDownloading( string name )
		{
			if ( IsInitialized == false ) {
				return false;
			}
		
			if ( kReservedPaths.Contains(name) )
				return true;
	
			if ( DownloadManager.Instance.IsAssetBundleDownloaded ( name, _manifest.AssetBundleHash(name) ) ) {
				return true;
			}

			return false;
		}

		public bool IsAssetDownloaded( string assetName )
		{
			string assetLoaderName = AssetLoaderNameFromAssetKey ( assetName );
			return ( IsLoaderFinishedDownloading ( assetLoaderName ) );
		}

		/// <summary>
		/// True only when the loader and every dependency listed for it are in _assetLoaders.
		/// GetAllDependencies includes indirect dependencies.
		/// </summary>
		bool IsLoaderFullyLoaded ( string name )
		{
			if ( _assetLoaders.ContainsKey ( name) == false ) {
				return false;
			}

			string[] dependencies = _manifest.AssetBundleDependencies(name);

			foreach ( string dependentLoader in dependencies) {
				if ( _assetLoaders.ContainsKey ( dependentLoader ) == false ) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the existing request for a bundle already in flight. An unknown or empty
		/// location yields an error request that is never registered, so nothing stays pending.
		/// </summary>
		DownloadRequest<AssetBundle> DownloadAssetBundle ( string assetBundleName )
		{
			if ( _pendingAssetBundleRequests.ContainsKey ( assetBundleName ) ) {
				return _pendingAssetBundleRequests[assetBundleName];
			}

			string bundleLocation = _manifest.AssetBundleLocationForAssetBundleName ( assetBundleName );

			if ( string.IsNullOrEmpty ( bundleLocation ) ) {
				return new DownloadRequestError<AssetBundle> ( string.Format("Path is empty name: {0}", assetBundleName) );
			}

			Hash128 hash = _manifest.AssetBundleHash ( assetBundleName );
			DownloadRequest<AssetBundle> request = DownloadManager.Instance.DownloadAssetBundle ( bundleLocation, hash );
			_pendingAssetBundleRequests.Add ( assetBundleName, request );
			return request;
		}

		string AssetLoaderNameFromAssetKey( string assetKey )
		{
			AssetMetaInfoMessage assetMessage = _manifest.AssetMetaInfoForAssetKey ( assetKey );
			if ( assetMessage != null ) {
				return assetMessage.bundleName;
			} 
			return null;
		}

		string AssetPathFromAssetKey ( string assetKey )
		{
			AssetMetaInfoMessage assetMessage = _manifest.AssetMetaInfoForAssetKey ( assetKey );
			if ( assetMessage != null ) {
				return assetMessage.assetPath;
			} 
			return null;		
		}

		/// <summary>
		/// Null bytes or a failed parse both give an empty dictionary instead of throwing. This
		/// method also runs on the worker thread in InternalInitialize.
		/// </summary>
		Dictionary<string, AssetMetaInfoMessage> DeserializeManifest ( byte[] bytes )
		{
			if (bytes == null)
			{
				Debug.Log("AssetManager DeserializeManifest - null bytes passed. (Most likely the asset to deserialize does not exist");
				return new Dictionary<string, AssetMetaInfoMessage>();
			}
			
			try
			{
				Protobuf.AssetMetaInfoDictionaryMessage protobuf = Protobuf.ProtobufMessage.Deserialize<Protobuf.AssetMetaInfoDictionaryMessage>(bytes);
				
				return protobuf.data; 
			}
			catch(System.Exception e)
			{
				string error = "DeserializeManifest - failed deserialize: " + e.Message;
				DebugConsole.LogError(error);
			}
			
			return new Dictionary<string, AssetMetaInfoMessage>();
		}
		
		/// <summary>
		/// A loader with the same name replaces the previous entry.
		/// </summary>
		void AddAssetLoader ( IAssetLoader loader )
		{
			if ( shouldPreloadDownloadedAssetBundles ) {
				StartCoroutine ( loader.PreloadAssets () );
			}
			_assetLoaders [ loader.Name ] = loader;
		}

		/// <summary>
		/// Iterates over a copy of the keys, because removing entries while enumerating the
		/// dictionary would throw. Loaders whose UnloadIfNecessary returns true are dropped, then
		/// unreferenced Resources assets are released.
		/// </summary>
		void GarbageCollectLoadedAsset()
		{
			if ( _assetLoaders != null ) {
				List<string> keys = new List<string> ( _assetLoaders.Keys );
				foreach ( string key in keys ) {
					if ( _assetLoaders[key].UnloadIfNecessary() ) {
						_assetLoaders.Remove ( key );
					}
				}
			}
			Resources.UnloadUnusedAssets ();
		}

		/// <summary>
		/// Unloads every loader but leaves it in the dictionary; called from OnDestroy.
		/// </summary>
		void UnloadAllAssetBundles()
		{
			if ( _assetLoaders == null ) {
				return;
			}

			List<string> keys = new List<string> ( _assetLoaders.Keys );
			foreach ( string key in keys ) {
				_assetLoaders[key].Unload ();
			}
		}

		#endregion
	}
}
