/*
 * Typed view over a shared Download that forwards error, progress and finish state and reads the
 * asset as T, so several requests can share one download when URLs repeat. MoveNext mirrors the
 * download, so the request can be yielded in a coroutine until it is done.
 */
using UnityEngine;

using System;
using System.Collections;

namespace Belsavel.Core {
    public class DownloadRequest<T> : IEnumerator, IAsyncRequest where T : class {
        private Download _download;

        public DownloadRequest(Download download) {
            _download = download;
        }

        public virtual string Error {
            get {
                return _download.Error;
            }
        }

        /// <summary>
        /// Null until the download finishes, and again once the container disposes it a frame after
        /// completion.
        /// </summary>
        public virtual T DownloadAsset {
            get {
                return _download.GetAsset<T>();
            }
        }

        public virtual bool IsFinished {
            get {
                return _download.IsFinished;
            }
        }

        public virtual float Progress {
            get {
                return _download.Progress;
            }
        }

        public object Current {
            get {
                return null;
            }
        }

        public virtual bool MoveNext() {
            return _download.MoveNext();
        }

        public void Reset() {
        }
    }
}
