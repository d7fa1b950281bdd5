/*
 * Performs the same POST over an HttpRequestState as HttpAsynchronousRequest does, but blocks
 * inside Start. It writes the body, reads the whole response into ByteStream in buffer-sized
 * chunks, then records the status. Because Start returns only when finished, IsCompleted is
 * already true afterwards, and MoveNext returns false on its first call.
 */
namespace Belsavel.Core.API {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;

	public class HttpSynchronousRequest : IDisposable, IEnumerator, IHttpRequest {
		private HttpRequestState _requestState;

		public HttpSynchronousRequest (string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout) {
			_requestState = new HttpRequestState(url, host, data, headers, connectionTimeout, streamTimeout);
		}

		public void Start() {
			try {
				// A timeout of 0 seconds leaves the HttpWebRequest defaults in place.
				if (_requestState.ConnectionTimeout != 0) {
					_requestState.Request.Timeout = _requestState.ConnectionTimeout;
				}
				if (_requestState.StreamTimeout != 0) {
					_requestState.Request.ReadWriteTimeout = _requestState.StreamTimeout;
				}
				using (Stream stream = _requestState.Request.GetRequestStream()) {
					stream.Write(_requestState.RequestData, 0, _requestState.RequestData.Length);
				}
				using (HttpWebResponse response = _requestState.Request.GetResponse() as HttpWebResponse) {
					using (Stream responseStream = response.GetResponseStream()) {
						int totalRead = 0;
						// Reads until Read returns 0; the last pass writes 0 bytes, which adds
						// nothing.
						do {
							totalRead = responseStream.Read(_requestState.ResponseBuffer, 0, _requestState.ResponseBuffer.Length);
							_requestState.ByteStream.Write(_requestState.ResponseBuffer, 0, totalRead);
						} while (totalRead > 0);
					}
					_requestState.ExceptionStatus = WebExceptionStatus.Success;
					_requestState.StatusCode = response.StatusCode;
				}
			} catch (WebException webException) {
				_requestState.HandleWebException(webException);
			} catch (IOException ioException) {
				// Any IOException, whether from writing or reading, is recorded as SendFailure.
				_requestState.HandleIOException(ioException, true);
			} finally {
				// Set on every path, including the exception paths that already set it.
				_requestState.IsCompleted = true;
			}
		}

		public MemoryStream ByteStream {
			get { return _requestState.ByteStream; }
		}

		public byte[] Bytes {
			// Always null; use ByteStream.
			get { return null; }
		}

		public int StatusCode {
			get { return (int)_requestState.StatusCode; }
		}

		public string ErrorMessage {
			get { return _requestState.ExceptionStatus.ToString(); }
		}

		public bool HasError {
			get { return _requestState.HasError(); }
		}

		public float Progress {
			get { return _requestState.IsCompleted ? 1.0f : 0.0f; }
		}

		#region  IEnumerator implementation

		public object Current {
			get { return null; }
		}

		public bool MoveNext () {
			return !_requestState.IsCompleted;
		}

		public void Reset () {
		}

		#endregion

		#region IDisposable implementation

		public void Dispose () {
			_requestState.ByteStream.Close();
		}

		#endregion
	}
}
