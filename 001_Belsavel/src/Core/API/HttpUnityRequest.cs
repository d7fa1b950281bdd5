/*
 * Wraps a Unity WWW request for polling: Start creates it, and each MoveNext refreshes Progress
 * and stops on completion or once the timeout passes. Dispose copies the final bytes and error out
 * of WWW before releasing it, so Bytes, ErrorMessage and Progress keep answering after disposal.
 * Before Start, every getter returns an empty or zero value.
 */
using System.IO;

namespace Belsavel.Core.API {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class HttpUnityRequest : IDisposable, IEnumerator, IHttpRequest {
		WWW _request;
		long _startTime;
		bool _isDisposed;

		string _url;
		byte[] _postData;
		Dictionary<string, string> _headers;
		int _timeout;

		float _progress;
		string _errorMessage = string.Empty;
		byte[] _bytes = new byte[0];

		public HttpUnityRequest (string url, byte[] postData = null, Dictionary<string, string> headers = null, int? timeout = null) {
			_url = url;
			_postData = postData ?? new byte[0];
			_headers = headers ?? new Dictionary<string, string>();
			// The timeout defaults to 20 and is compared against differences of TimeUtils.Now, in
			// that clock's units.
			_timeout = timeout.HasValue ? timeout.Value : 20;
		}

		public string ErrorMessage
		{
			get
			{
				if (_request == null) {
					return string.Empty;
				}

				return _isDisposed ? _errorMessage : _request.error;
			}
		}

		public byte[] Bytes
		{
			get
			{
				if (_request == null) {
					return new byte[0];
				}

				return _isDisposed ? _bytes : _request.bytes;
			}
		}

		public MemoryStream ByteStream
		{
			get { return null; }
		}

		public int StatusCode
		{
			get { return 0; }
		}

		public bool HasError {
			get { return !string.IsNullOrEmpty(ErrorMessage); }
		}

		public float Progress
		{
			get
			{
				if (_request == null) {
					return 0f;
				}

				return _isDisposed ? _progress : _request.progress;
			}
		}

		public void Start () {
			_request = new WWW (_url, _postData, _headers);
			_startTime = TimeUtils.Now;
		}

		#region IEnumerator implementation

		public bool MoveNext () {
			UpdateProgress();

			// Past the deadline the request is disposed either way. It counts as timed out only if
			// WWW had not finished, so a request that is done exactly at the deadline keeps its
			// own error and bytes.
			if (TimeUtils.Now - _startTime > _timeout) {
				bool completed = _isDisposed || _request.isDone;
				Dispose ();
				if (!completed) {
					_errorMessage = "Request timed out";
				}
				return false;
			}

			if (_request.isDone) {
				Dispose ();
				return false;
			}

			return !_isDisposed;
		}

		public void Reset () { }

		public object Current { get { return null; } }

		#endregion

		#region IDisposable implementation

		public void Dispose () {
			// Repeat calls are ignored, so MoveNext may reach Dispose more than once.
			if (_isDisposed) {
				return;
			}

			if (_request.isDone) {
				// store any final bytes with the instance since the request object will go away
				_bytes = _request.bytes;
			}

			_errorMessage = _request.error;

			_request.Dispose ();
			_isDisposed = true;
		}

		#endregion

		void UpdateProgress () {
			if (_isDisposed) {
				return;
			}
			_progress = _request.progress;
		}
	}
}
