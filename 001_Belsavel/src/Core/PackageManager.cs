/*
 * Downloads optional content packs in the background through a singleton that is created lazily. A
 * download run starts when the asset manager reports that the server manifest has loaded, or when
 * a pack is added. The run is one coroutine. It walks the eligible packs in the order the
 * assistant gives, and for each pack that is not fully downloaded it batches loaders for the
 * unfinished bundles and waits for them. The coroutine and the query methods share the counters
 * and ActiveRequests, so Progress and the per-pack IsDownloading read the live state of the run.
 * Nothing downloads or reports progress until a reporter and an assistant are registered and the
 * AssetManager exists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace Belsavel.Core
{
    public class PackageManager
    {
        private PackageManager()
        {
            ActiveRequests = new Dictionary<string, IAsyncRequest>();
            AssetManager.OnServerManifestLoaded += OnServerManifestLoaded;
        }

        /// <summary>
        /// The constructor hooks the manifest event, so the instance must be touched before the
        /// manifest loads for downloading to start on its own.
        /// </summary>
        public static PackageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PackageManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Keyed by package name, and holds a pack's batch only while that batch runs.
        /// </summary>
        private Dictionary<string, IAsyncRequest> ActiveRequests { get; set; }
        private IPackageReporter Reporter { get; set; }
        private IPackageManagerAssistant Assistant { get; set; }

        /// <summary>
        /// Counts every pack in the current run, including packs already complete. Zero means no
        /// run is active.
        /// </summary>
        private int TotalPackagesDownloading { get; set; }
        private int CompletedDownloadedPackages { get; set; }

        private CoroutineHelper _coroutineHelper;
        private static PackageManager _instance;

        #region Public API

        public void RegisterPackageReporter(IPackageReporter reporter)
        {
            Reporter = reporter;
        }

        public void RegisterPackageManagerAssistant(IPackageManagerAssistant assistant)
        {
            Assistant = assistant;
        }

        /// <summary>
        /// This returns without doing anything if the manager is not ready, a run is active, or the
        /// server manifest is not loaded yet.
        /// </summary>
        public void StartDownloading()
        {
            if (!IsReady() || IsDownloading() || !Singleton<AssetManager>.Instance.HasLoadedServerManifest)
            {
                return;
            }

            // Clears any leftover helper and counters so the new run starts from zero.
            StopDownloading();

            _coroutineHelper = CoroutineHelper.StartCoroutine(DownloadPackages());
        }

        public void StopDownloading()
        {
            if (_coroutineHelper != null)
            {
                _coroutineHelper.Stop();
                _coroutineHelper = null;
            }

            ActiveRequests.Clear();

            CompletedDownloadedPackages = 0;
            TotalPackagesDownloading = 0;
        }

        /// <summary>
        /// Needs a registered reporter. If a run is already active, the new pack waits for a later
        /// run, because each run copies the eligible list when it starts.
        /// </summary>
        public void AddPackageNameAndStartDownloading(string packageName)
        {
            Reporter.AddPackageToEligibleDownloads(packageName);
            StartDownloading();
        }

        public bool IsDownloading()
        {
            return TotalPackagesDownloading > 0;
        }

        /// <summary>
        /// When idle this returns 1. For example, in a run of 4 packs with 1 passed, it returns 1/4
        /// = 0.25.
        /// </summary>
        public float Progress()
        {
            if (TotalPackagesDownloading == 0)
            {
                return 1;
            }

            return (float)CompletedDownloadedPackages / TotalPackagesDownloading;
        }

        /// <summary>
        /// Returns false when the name is unknown or no reporter is registered.
        /// </summary>
        public bool IsDownloaded(string packageName)
        {
            if (Reporter == null)
            {
                Debug.LogWarning("Warning: Package reporter is null.");
                return false;
            }

            if (Reporter.Packages.ContainsKey(packageName))
            {
                return IsDownloaded(Reporter.Packages[packageName]);
            }

            return false;
        }

        public bool IsDownloaded(IPackage package)
        {
            return PackageDownloadProgress(package) >= 1.0;
        }

        public bool IsDownloading(string packageKey)
        {
            if (Reporter == null)
            {
                Debug.LogWarning("Warning: Package reporter is null.");
                return false;
            }

            if (Reporter.Packages.ContainsKey(packageKey))
            {
                return IsDownloading(Reporter.Packages[packageKey]);
            }

            return false;
        }

        public bool IsDownloading(IPackage p)
        {
            return ActiveRequests.ContainsKey(p.Name);
        }

        public float PackageDownloadProgress(string packageKey)
        {
            if (Reporter == null)
            {
                Debug.LogWarning("Warning: Package reporter is null.");
                return 0f;
            }

            if (Reporter.Packages.ContainsKey(packageKey))
            {
                return PackageDownloadProgress(Reporter.Packages[packageKey]);
            }

            return 0f;
        }

        /// <summary>
        /// The share of bundles the asset manager has finished. For example, 3 of 4 finished gives
        /// 0.75. Returns 0 until the manager is ready.
        /// </summary>
        public float PackageDownloadProgress(IPackage package)
        {
            if (!IsReady())
            {
                return 0f;
            }

            if (package.Bundles.IsEmpty())
            {
                return 1f;    // if the package has no bundles, then it doesn't need to be downloaded, so it counts as downloaded
            }

            var assetManager = Singleton<AssetManager>.Instance;
            var completedDownloads = 0;

            for (var i = 0; i < package.Bundles.Count; i++)
            {
                var bundle = package.Bundles[i];
                if (assetManager.IsLoaderFinishedDownloading(bundle))
                {
                    completedDownloads++;
                }
            }

            return (float)completedDownloads / package.Bundles.Count;
        }

        /// <summary>
        /// Unlike the queries above, this has no reporter null check, so call it only after
        /// RegisterPackageReporter.
        /// </summary>
        public bool PackageExists(string packageName)
        {
            return Reporter.Packages.ContainsKey(packageName);
        }

        /// <summary>
        /// Scans every pack and returns the key of the first pack whose bundle list holds the name,
        /// in dictionary order. Returns null if no pack holds it.
        /// </summary>
        public string PackageForAssetBundle(string assetBundleName)
        {
            var packages = Reporter.Packages;
            foreach (var package in packages)
            {
                for (var i = 0; i < package.Value.Bundles.Count; i++)
                {
                    if (package.Value.Bundles[i].Equals(assetBundleName))
                    {
                        return package.Key;
                    }
                }
            }

            return null;
        }

        #endregion

        private IEnumerator DownloadPackages()
        {
            // A snapshot. Packs made eligible after this point are not in this run.
            IList<IPackage> packagesToDownload = Reporter.PackagesEligibleForDownload.Values.ToList();
            if (Assistant != null)
            {
                packagesToDownload = Assistant.PrioritizePackages(packagesToDownload);
            }

            // The total includes packs already downloaded, which the loop counts as complete right
            // away.
            TotalPackagesDownloading = packagesToDownload.Count;
            CompletedDownloadedPackages = 0;
            for (var i = 0; i < packagesToDownload.Count; i++)
            {
                var package = packagesToDownload[i];
                if (!IsDownloaded(package))
                {
                    var request = StartDownloadingPackage(package);
                    // Registered before the wait, so IsDownloading(pack) stays true while the
                    // batch runs.
                    ActiveRequests[package.Name] = request;
                    // A failed batch is only logged. The pack still counts as completed, and the
                    // loop moves on to the next pack.
                    yield return CoroutineHelper.StartCoroutine(BatchRequestCoroutineHelper(request));

                    if (request.Error != null)
                    {
                        Debug.LogWarningFormat("Failed package {0} with error {1}", package.Name, request.Error);
                    }
                }

                CompletedDownloadedPackages++;
                ActiveRequests.Remove(package.Name);
            }

            // Resets the counters, so IsDownloading() becomes false and Progress returns 1.
            StopDownloading();
        }

        /// <summary>
        /// Steps the batch once per frame until MoveNext reports that it is finished.
        /// </summary>
        private IEnumerator BatchRequestCoroutineHelper(BatchAsyncRequest request)
        {
            while (request.MoveNext())
            {
                yield return null;
            }
        }

        private BatchAsyncRequest StartDownloadingPackage(IPackage package)
        {
            // only download asset bundles that we actually need to download
            var assetManager = Singleton<AssetManager>.Instance;
            var requests = new List<IAsyncRequest>();

            for (var i = 0; i < package.Bundles.Count; i++)
            {
                var bundle = package.Bundles[i];
                // Only bundles the asset manager has not finished get a loader. A null loader is
                // skipped, so the batch can be empty.
                if (!assetManager.IsLoaderFinishedDownloading(bundle))
                {
                    var loader = assetManager.CacheLoader(bundle);
                    if (loader != null)
                    {
                        requests.Add(loader);
                    }
                }
            }

            return new BatchAsyncRequest(requests);
        }

        private void OnServerManifestLoaded()
        {
            StartDownloading();
        }

        /// <summary>
        /// Both helpers must be registered and the AssetManager singleton must exist.
        /// </summary>
        private bool IsReady()
        {
            return Reporter != null && Assistant != null && Singleton<AssetManager>.IsInstantiated();
        }
    }
}
