/*
 * Runs downloads as coroutines on a MonoBehaviour, using a URL map that merges duplicate requests,
 * a FIFO queue of waiting downloads and a set of running ones capped by MaxActiveDownloads.
 * QueueDownload registers a download and either starts it or queues it. Each finished coroutine
 * frees its slot, drops the URL and pulls more from the queue.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core.AssetManagement
{
    public class DownloadsContainer : MonoBehaviour
    {
        Queue<Download> _pendingDownloads = new Queue<Download>();
        HashSet<Download> _activeDownloads = new HashSet<Download>();
        Dictionary<string, Download> _downloads = new Dictionary<string, Download>();

        public int MaxActiveDownloads { get; set; }

        public DownloadRequest<T> QueueDownload<T>(Download download, bool startImmediately) where T : class {
            // A URL already queued or running gets a new request over the existing download, and
            // the download passed in is never started.
            if (_downloads.ContainsKey(download.Url)) {
                return new DownloadRequest<T>(_downloads[download.Url]);
            }

            _downloads[download.Url] = download;
            // Immediate starts skip the queue and the cap, so the running count can exceed
            // MaxActiveDownloads.
            if (startImmediately) {
                StartCoroutine(ProcessDownload(download));
            } else {
                _pendingDownloads.Enqueue(download);
            }

            return new DownloadRequest<T>(download);
        }

        /// <returns>true if a new download was started</returns>
        public bool StartNextDownload() {
            bool startedNewDownload = false;
            while (_activeDownloads.Count < MaxActiveDownloads && _pendingDownloads.Count > 0) {
                Download activeDownload = _pendingDownloads.Dequeue();
                StartCoroutine(ProcessDownload(activeDownload));
                startedNewDownload = true;
            }
            return startedNewDownload;
        }
        
        IEnumerator ProcessDownload(Download download) {
            _activeDownloads.Add(download);
            download.StartRequest();

            while (download.MoveNext()) {
                yield return null;
            }

            if (download.Error != null) {
                Debug.LogWarningFormat("Download {0} failed:\n{1}", download.Url, download.Error);
            }

            _activeDownloads.Remove(download);
            // The URL is dropped on completion, so a later request for it creates a fresh
            // download.
            _downloads.Remove(download.Url);
            StartNextDownload();

            yield return 0; // let Request be processed this frame
            download.Dispose(); // release connection
        }
    }
}
