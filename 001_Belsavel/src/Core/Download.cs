/*
 * Wraps one WWW request for a URL so it can be started, polled, canceled and released, and yielded
 * in a coroutine, since MoveNext stays true until it finishes. StartRequest builds the request
 * through the overridable CreateRequest and marks it started, and GetAsset reads the result by
 * requested type. Dispose releases the WWW and nulls it. After that a download that was not
 * canceled no longer reads as finished, so results must be read before disposal.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Belsavel.Core {

    public class Download : IDisposable, IEnumerator {
        const string kCanceledError = "This request was canceled";
        const string kDisposedError = "This request has been disposed, and should not be accessed.";

        /// <summary>
        /// Bit flags in _requestStateMask: a download that was started and then canceled holds 3.
        /// </summary>
        const int kCanceledBit = 1 << 0;
        const int kStartedBit = 1 << 1;

        bool _disposed;
        int _requestStateMask;

        string _url;
        WWW _request;

        public Download(string url) {
            _url = url;
            _disposed = false;
        }

        public string Url {
            get {
                return _url;
            }
        }

        public WWW Request {
            get {
                return _request;
            }
        }

        public float Progress {
            get {
                if (Request != null) {
                    return Request.progress;
                }

                // A canceled download has had its request disposed and nulled, so this check
                // reports it complete at 1.0, while an unstarted one reports 0.
                if (IsCanceled) {
                    return 1.0f;
                }

                return 0;
            }
        }

        public bool IsFinished {
            get {
                return IsCanceled || (Request != null && Request.isDone);
            }
        }

        public bool IsStarted {
            get {
                return (_requestStateMask & kStartedBit) != 0;
            }
        }

        public bool IsCanceled {
            get {
                return (_requestStateMask & kCanceledBit) != 0;
            }
        }

        public string Error {
            get {
                // Cancel is reported ahead of any network error, and the disposed message appears
                // only when neither applies.
                if (IsCanceled) {
                    return kCanceledError;
                }

                if (Request != null && Request.error != null) {
                    return string.Format("{0}\n{1}", Request.url, Request.error);
                }

                if (_disposed) {
                    return kDisposedError;
                }

                return null;
            }
        }

        public void StartRequest() {
            if (!_disposed) {
                _request = CreateRequest(Url);
                _requestStateMask = _requestStateMask | kStartedBit;
            } else {
                Debug.LogWarningFormat("Trying to start a disposed download request: {0}", Url);
            }
        }

        /// <summary>
        /// Disposes before setting the bit. A download canceled while still queued later makes
        /// StartRequest log a warning instead of creating a request, and IsFinished is already
        /// true, so its coroutine ends at once.
        /// </summary>
        public void CancelRequest() {
            Dispose();
            _requestStateMask = _requestStateMask | kCanceledBit;
        }

        //
        // Testing/Override methods
        //
        protected virtual WWW CreateRequest(string url) {
            return new WWW(url);
        }

        public T GetAsset<T>() where T : class
        {
            // Covers unstarted, running, canceled and failed downloads as well as disposed ones,
            // whose null Request makes IsFinished false.
            if (!IsFinished || IsCanceled || Error != null)
            {
                return null;
            }

            // Only exact type matches are served: AssetBundle, byte[], Texture2D as a non-readable
            // texture, or AudioClip. Any other T gets null.
            System.Type type = typeof(T);
            if(type.Equals(typeof(AssetBundle)))
            {
                return Request.assetBundle as T;
            }
            else if(type.Equals(typeof(byte[])))
            {
                return Request.bytes as T;
            }
            else if (type.Equals(typeof(Texture2D)))
            {
                return Request.textureNonReadable as T;
            }
            else if (type.Equals(typeof(AudioClip)))
            {
                return Request.audioClip as T;
            }

            return null;
        }

        //
        // IEnumerator implementation
        //

        public object Current
        {
            get
            {
                return null;
            }
        }

        public bool MoveNext()
        {
            return !IsFinished;
        }

        public void Reset()
        {
        }

        //
        // IDisposable implementation
        //

        public void Dispose() {
            if (Request != null) {
                Request.Dispose();
                _request = null;
            }
            _disposed = true;
        }
    }

}
