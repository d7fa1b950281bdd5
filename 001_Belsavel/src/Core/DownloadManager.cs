/*
 * Singleton front end for downloads. It turns asset paths into URLs under a base URL derived from
 * the build environment, wraps them in Download or AssetBundleDownload objects, and hands them to
 * a DownloadsContainer it attaches in Awake. Local file URLs start at once, and the rest wait in
 * the container's queue, which runs at most two at a time unless downloading is paused. Resuming
 * drains the queue again.
 */
using UnityEngine;
using UnityEngine.Events;

using Belsavel.Core.Initialization;
using Belsavel.Core.AssetManagement;

using System;
using System.IO;
using System.Collections;

namespace Belsavel.Core
{
    public class DownloadManager : global::Singleton<DownloadManager>
    {
        const int kDefaultMaxActiveDownloads = 2;
        const string kDefaultBaseUrl = "";
        const int kDefaultVersion = 1;

        bool _isPaused = false;

        DownloadsContainer _downloads;

        [SerializeField]
        private string _baseUrl;
        public bool IsPaused {
            get {
                return _isPaused;
            }
        }

        /// <summary>
        /// Fixed at two and copied into the container once in Awake.
        /// </summary>
        public int MaxActiveDownloads {
            get {
                return kDefaultMaxActiveDownloads;
            }
        }

        public string ContentUrl {
            get {
                AppConfig instance = AppConfig.Instance;
                string osName = DeviceUtils.Instance.OSName;
                string contenHost = string.Empty;

                if (instance.Environment == BuildEnvironment.DEV_QA) {
                    contenHost = "content.qa.gamestudio.example/images/" + instance.GameServerName + "/";
                }
                else if (instance.Environment == BuildEnvironment.INTERNATIONAL) {
                	contenHost = "static.gamestudio.example/" + instance.GameServerName + "/images/";
                }
                else {
                    contenHost = "content." + instance.Domain + "/images/" + instance.GameServerName + "/";
                }

                return "http://" + contenHost + osName;
            }
        }

        public string BaseUrl {
            get {
                // Filled lazily from ContentUrl on first read, so setting null or an empty string
                // makes the next read fall back to it again.
                if (string.IsNullOrEmpty(_baseUrl)) {
                    _baseUrl = ContentUrl;
                }

                return _baseUrl;
            }

            set {
                _baseUrl = value;
            }
        }

        void Awake() {
            // Must run before any download call, since every queue path uses _downloads.
            _downloads = gameObject.GetOrAddComponent<DownloadsContainer>();
            _downloads.MaxActiveDownloads = MaxActiveDownloads;
        }
        
        public DownloadRequest<T> DownloadAsset<T>(string fullPathToAsset, bool useBasePath = true) where T : class
        {
            string pathToDownload = fullPathToAsset;
            if (useBasePath) {
                // With a '/' separator, base B and path ui/a b.png give B/ui/a%20b.png once spaces
                // are encoded.
                pathToDownload = Path.Combine(BaseUrl, fullPathToAsset);
            }
            pathToDownload = UrlEncodeSpaces(pathToDownload);
            Download download = new Download(pathToDownload);
            return QueueDownload<T>(download);
        }

        /// <summary>
        /// Attempt to download the AssetBundle located at the given location.
        /// </summary>
        /// <returns>
        /// Request tracking the AssetBundle download.
        /// </returns>
        /// <param name='fullPathToAssetBundle'>
        /// Path to target Asset Bundle, relative to the base url unless it holds a scheme.
        /// </param>
        /// <param name='version'>
        /// Version number of desired AssetBundle.
        /// </param>
        public DownloadRequest<AssetBundle> DownloadAssetBundle(string fullPathToAssetBundle, int version=kDefaultVersion) {   
            // An empty path returns a request that is already finished with an error and is never
            // queued.
            if (string.IsNullOrEmpty(fullPathToAssetBundle)) {
                return new DownloadRequestError<AssetBundle>("Path is empty");
			}
            string pathToDownload = PathToDownload(fullPathToAssetBundle);

            Download download = new AssetBundleDownload(pathToDownload, version);
            return QueueDownload<AssetBundle>(download);
        }

        public DownloadRequest<AssetBundle> DownloadAssetBundle(string fullPathToAssetBundle, Hash128 hash) {
            if (string.IsNullOrEmpty(fullPathToAssetBundle)) {
                return new DownloadRequestError<AssetBundle>("Path is empty");
            }
            string pathToDownload = PathToDownload(fullPathToAssetBundle);

            Download download = new AssetBundleDownload(pathToDownload, hash);
            return QueueDownload<AssetBundle>(download);
        }

        DownloadRequest<T> QueueDownload<T>(Download download) where T : class {
            bool isLocalDownload = download.Url.Contains("file://");
            DownloadRequest<T> request = _downloads.QueueDownload<T>(download, isLocalDownload);
            StartNextDownload();
            return request;
        }

        /// <summary>
        /// Spaces are encoded the same way as for downloads, so the cache lookup uses the same URL
        /// form.
        /// </summary>
        public bool IsAssetBundleDownloaded(string assetBundleName, Hash128 hash) {
            return Caching.IsVersionCached(UrlEncodeSpaces(assetBundleName), hash);
        }

        public bool IsAssetBundleDownloaded(string assetBundleName, int version) {
            return Caching.IsVersionCached(UrlEncodeSpaces(assetBundleName), version);
        }

        public void PauseDownloading() {
            // Pausing only stops queued downloads from starting: running downloads continue, and
            // local file downloads still start.
            _isPaused = true;
        }

        public void ResumeDownloading() {
            _isPaused = false;
            StartNextDownload();
        }

        private void StartNextDownload() {
            if (IsPaused) {
                return;
            }

            _downloads.StartNextDownload();
        }

        private string PathToDownload(string fullPathToAssetBundle) {
            string pathToDownload;
            if (fullPathToAssetBundle.Contains("://")) {
                pathToDownload = fullPathToAssetBundle;
            }
            else {
                pathToDownload = Path.Combine(BaseUrl, fullPathToAssetBundle);
            }
            pathToDownload = UrlEncodeSpaces(pathToDownload);
            return pathToDownload;
        }

        /// <summary>
        /// AssetBundle.LoadFromCacheOrDownload creates a Hashtable whose keys use the path to the Bundle which must be url encoded or we crash. Unity bug.
        /// </summary>
        private string UrlEncodeSpaces(string input) {
            // Null passes through, so callers get null back rather than an exception.
            if (input == null) {
                return input;
            }
            return input.Replace(" ", "%20");
        }
    }
}
